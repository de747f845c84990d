/*
 * Encodes and decodes a coupon response: an int result code followed by a counted list of
 * HorseRace_ItemRewardInfo entries. The list count is a raw 4-byte big-endian Int32 written ahead
 * of the items. GetLength adds that 4 plus each item's message length, matching what Save writes
 * and Load reads.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class Cmd_HorseRace_RegisterCoupon_Ans : XDR.IMessage
{
	public const int	nMsgID = 186528666;
	public int nResult;
	/// <summary>
	/// Created here and used without null checks by all three methods, so it must stay non-null.
	/// </summary>
	public List<HorseRace_ItemRewardInfo> vecRewardInfo = new List<HorseRace_ItemRewardInfo>();

	/// <summary>
	/// When true, the identifier is dropped from the length, from Save and from Load.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_RegisterCoupon_Ans()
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
		return "Cmd_HorseRace_RegisterCoupon_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		nSize += XDR.Translator.Serializer.GetIntLength( nResult);
		// Adds 4 for the count. Example: one reward gives GetIntLength(nResult) + 4 + len(r1),
		// plus the identifier unless the sub-message flag is set.
		nSize += 4;
		foreach ( XDR.IMessage item in vecRewardInfo)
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

	
		XDR.Translator.Serializer.SaveInt( stream, nResult);
		// The count goes in network byte order, to match the NetworkToHostOrder read in Load.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder((Int32)vecRewardInfo.Count));
		foreach ( XDR.IMessage item in vecRewardInfo)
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
				throw new XDR.XDRException("Cmd_HorseRace_RegisterCoupon_Ans.Load() - Invalid message identifier");
			}
		}

		
		nResult = XDR.Translator.Serializer.LoadInt( stream);
		{
			// Clearing first means a reused instance holds only the rewards from this Load.
			vecRewardInfo.Clear();
			Int32 nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A count of zero or a negative count gives an empty list.
			for(Int32 i = 0; i < nCount; ++i)
			{
				// Each item is a fresh instance filled by LoadMessage before it is added.
				HorseRace_ItemRewardInfo tempValue = new HorseRace_ItemRewardInfo();
				XDR.Translator.Serializer.LoadMessage( stream, tempValue );
				vecRewardInfo.Add( tempValue );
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
