/*
 * Encodes and decodes a purchase response: an int result code, then a counted list of
 * HorseRace_ItemPurchaseRewardInfo entries, then llMoney, llTicket, nGem and nCarrot. The list
 * sits between the result and the balances. Load must therefore read the count and every item
 * before it reaches the long fields. GetLength, Save and Load all follow this order.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class Cmd_HorseRace_PurchaseInGameItem_Ans : XDR.IMessage
{
	public const int	nMsgID = 182257370;
	public int nResult;
	/// <summary>
	/// Created here and used without null checks by all three methods, so it must stay non-null.
	/// </summary>
	public List<HorseRace_ItemPurchaseRewardInfo> vecRewardInfo = new List<HorseRace_ItemPurchaseRewardInfo>();
	public long llMoney;
	public long llTicket;
	public int nGem;
	public int nCarrot;

	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier, leaving only the result, the
	/// list and the balances.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseInGameItem_Ans()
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
		return "Cmd_HorseRace_PurchaseInGameItem_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		nSize += XDR.Translator.Serializer.GetIntLength( nResult);
		// Adds 4 for the Int32 list count. Example: a result plus three reward items gives
		// GetIntLength(nResult) + 4 + the three item lengths, before the balance fields are added.
		nSize += 4;
		foreach ( XDR.IMessage item in vecRewardInfo)
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item);
		}
		nSize += XDR.Translator.Serializer.GetLongLength( llMoney);
		nSize += XDR.Translator.Serializer.GetLongLength( llTicket);
		nSize += XDR.Translator.Serializer.GetIntLength( nGem);
		nSize += XDR.Translator.Serializer.GetIntLength( nCarrot);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		XDR.Translator.Serializer.SaveInt( stream, nResult);
		// The count is written directly with BinaryWriter in big-endian order rather than through
		// SaveInt. Load reads it back with ReadInt32 and NetworkToHostOrder.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder((Int32)vecRewardInfo.Count));
		foreach ( XDR.IMessage item in vecRewardInfo)
		{
			XDR.Translator.Serializer.SaveMessage( stream, item);
		}
		XDR.Translator.Serializer.SaveLong( stream, llMoney);
		XDR.Translator.Serializer.SaveLong( stream, llTicket);
		XDR.Translator.Serializer.SaveInt( stream, nGem);
		XDR.Translator.Serializer.SaveInt( stream, nCarrot);
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseInGameItem_Ans.Load() - Invalid message identifier");
			}
		}

		
		nResult = XDR.Translator.Serializer.LoadInt( stream);
		{
			// Emptying the list first keeps a reused instance from holding rewards from an earlier
			// Load.
			vecRewardInfo.Clear();
			Int32 nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A count of zero or a negative count gives an empty list, and Load goes straight on
			// to llMoney.
			for(Int32 i = 0; i < nCount; ++i)
			{
				HorseRace_ItemPurchaseRewardInfo tempValue = new HorseRace_ItemPurchaseRewardInfo();
				XDR.Translator.Serializer.LoadMessage( stream, tempValue );
				vecRewardInfo.Add( tempValue );
			}
		}
		// These reads line up only if each reward item above consumed exactly the bytes its Save
		// wrote.
		llMoney = XDR.Translator.Serializer.LoadLong( stream);
		llTicket = XDR.Translator.Serializer.LoadLong( stream);
		nGem = XDR.Translator.Serializer.LoadInt( stream);
		nCarrot = XDR.Translator.Serializer.LoadInt( stream);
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
