/*
 * Carries three lists of HorseRace_MarketItemInfo entries, in a fixed order: Apple, then Google,
 * then common. Save writes each list as a 4-byte big-endian count followed by each item through
 * XDR.Translator.Serializer.SaveMessage. Load reads the lists back in the same order into fresh
 * item instances. GetLength mirrors Save by adding 4 for each count plus each item's message
 * length, so any change to the order or encoding must be made in all three methods together.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class Cmd_HorseRace_MarketInfo_Ans : XDR.IMessage
{
	public const int	nMsgID = 15126522;
	/// <summary>
	/// The three lists are public and created here. Save, GetLength and Load use them without null
	/// checks, so they must stay non-null.
	/// </summary>
	public List<HorseRace_MarketItemInfo> vecAppleMarketInfo = new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo> vecGoogleMarketInfo = new List<HorseRace_MarketItemInfo>();
	public List<HorseRace_MarketItemInfo> vecCommonMarketInfo = new List<HorseRace_MarketItemInfo>();

	/// <summary>
	/// When true, the 4-byte identifier is skipped by GetLength, Save and Load alike, and only the
	/// three counted lists remain.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_MarketInfo_Ans()
	: base()
	{
		bSubMessageFlag	= false;	
	}
	
	public override int GetID() 
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_MarketInfo_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		// The literal 4 is the size of the Int32 count that Save writes before each list. Example:
		// with two Apple items, no Google items and one common item, the body is 4 + len(a1) +
		// len(a2) + 4 + 4 + len(c1).
		nSize += 4;
		foreach ( XDR.IMessage item in vecAppleMarketInfo)
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item);
		}
		nSize += 4;
		foreach ( XDR.IMessage item in vecGoogleMarketInfo)
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item);
		}
		nSize += 4;
		foreach ( XDR.IMessage item in vecCommonMarketInfo)
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item);
		}
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		// The count is cast to Int32 and put in network byte order before BinaryWriter writes its
		// 4 bytes. Load undoes this with ReadInt32 and NetworkToHostOrder.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder((Int32)vecAppleMarketInfo.Count));
		foreach ( XDR.IMessage item in vecAppleMarketInfo)
		{
			XDR.Translator.Serializer.SaveMessage( stream, item);
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder((Int32)vecGoogleMarketInfo.Count));
		foreach ( XDR.IMessage item in vecGoogleMarketInfo)
		{
			XDR.Translator.Serializer.SaveMessage( stream, item);
		}
		stream.Write(System.Net.IPAddress.HostToNetworkOrder((Int32)vecCommonMarketInfo.Count));
		foreach ( XDR.IMessage item in vecCommonMarketInfo)
		{
			XDR.Translator.Serializer.SaveMessage( stream, item);
		}
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_MarketInfo_Ans.Load() - Invalid message identifier");
			}
		}

		
		{
			// Clearing first means a reused instance gets its contents replaced rather than
			// appended to.
			vecAppleMarketInfo.Clear();
			Int32 nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A count of zero or a negative count leaves the list empty, because the loop body
			// never runs.
			for(Int32 i = 0; i < nCount; ++i)
			{
				// Each entry is a new instance filled by LoadMessage, so no two list elements
				// share an object.
				HorseRace_MarketItemInfo tempValue = new HorseRace_MarketItemInfo();
				XDR.Translator.Serializer.LoadMessage( stream, tempValue );
				vecAppleMarketInfo.Add( tempValue );
			}
		}
		{
			// The Google list is read only after every Apple item has been read, so each item must
			// use exactly the bytes its Save wrote.
			vecGoogleMarketInfo.Clear();
			Int32 nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for(Int32 i = 0; i < nCount; ++i)
			{
				HorseRace_MarketItemInfo tempValue = new HorseRace_MarketItemInfo();
				XDR.Translator.Serializer.LoadMessage( stream, tempValue );
				vecGoogleMarketInfo.Add( tempValue );
			}
		}
		{
			// The common list comes last on the wire, after the other two counted lists.
			vecCommonMarketInfo.Clear();
			Int32 nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for(Int32 i = 0; i < nCount; ++i)
			{
				HorseRace_MarketItemInfo tempValue = new HorseRace_MarketItemInfo();
				XDR.Translator.Serializer.LoadMessage( stream, tempValue );
				vecCommonMarketInfo.Add( tempValue );
			}
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
