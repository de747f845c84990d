/*
 * Encodes and decodes a purchase response with a result code, a purchased item id string, a gift
 * flag, a counted list of HorseRace_ItemPurchaseRewardInfo entries, balance fields and the nClubK
 * pair. Save writes these in declaration order. Load reads them back in the same order, and
 * GetLength adds their sizes in that order too. The list count is a raw 4-byte big-endian Int32,
 * and the other fields go through XDR.Translator.Serializer, so a field added or moved in one
 * method must be mirrored in the other two.
 */
using System;
using System.IO;
using System.Collections.Generic;

public sealed class Cmd_HorseRace_PurchaseItem_Ans : XDR.IMessage
{
	public const int	nMsgID = 78442474;
	public int nResult;
	/// <summary>
	/// Not set by the constructor, so it is null until assigned or loaded.
	/// </summary>
	public string strPurchaseItemId;
	public bool bIsGift;
	/// <summary>
	/// Created here and used without null checks in GetLength, Save and Load, so it must stay
	/// non-null.
	/// </summary>
	public List<HorseRace_ItemPurchaseRewardInfo> vecRewardInfo = new List<HorseRace_ItemPurchaseRewardInfo>();
	public long llMoney;
	public long llTicket;
	public int nGem;
	public int nCarrot;
	public int nClubK;
	/// <summary>
	/// Declared as long, and handled by the long helpers in every method.
	/// </summary>
	public long nClubKExp;

	/// <summary>
	/// When true, the identifier is skipped everywhere, and the body starts at nResult.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseItem_Ans()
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
		return "Cmd_HorseRace_PurchaseItem_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		nSize += XDR.Translator.Serializer.GetIntLength( nResult);
		nSize += XDR.Translator.Serializer.GetStringLength( strPurchaseItemId, string.Empty);
		// The boolean's size comes from GetBooleanLength, to match SaveBoolean and LoadBoolean.
		nSize += XDR.Translator.Serializer.GetBooleanLength( bIsGift);
		// Adds 4 for the Int32 list count. For example, two rewards add 4 + len(r1) + len(r2)
		// between the gift flag and llMoney.
		nSize += 4;
		foreach ( XDR.IMessage item in vecRewardInfo)
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item);
		}
		nSize += XDR.Translator.Serializer.GetLongLength( llMoney);
		nSize += XDR.Translator.Serializer.GetLongLength( llTicket);
		nSize += XDR.Translator.Serializer.GetIntLength( nGem);
		nSize += XDR.Translator.Serializer.GetIntLength( nCarrot);
		nSize += XDR.Translator.Serializer.GetIntLength( nClubK);
		nSize += XDR.Translator.Serializer.GetLongLength( nClubKExp);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		XDR.Translator.Serializer.SaveInt( stream, nResult);
		XDR.Translator.Serializer.SaveString( stream, strPurchaseItemId, string.Empty);
		XDR.Translator.Serializer.SaveBoolean( stream, bIsGift);
		// The list count follows the string and the boolean, so its position depends on how those
		// two were encoded.
		stream.Write(System.Net.IPAddress.HostToNetworkOrder((Int32)vecRewardInfo.Count));
		foreach ( XDR.IMessage item in vecRewardInfo)
		{
			XDR.Translator.Serializer.SaveMessage( stream, item);
		}
		XDR.Translator.Serializer.SaveLong( stream, llMoney);
		XDR.Translator.Serializer.SaveLong( stream, llTicket);
		XDR.Translator.Serializer.SaveInt( stream, nGem);
		XDR.Translator.Serializer.SaveInt( stream, nCarrot);
		XDR.Translator.Serializer.SaveInt( stream, nClubK);
		XDR.Translator.Serializer.SaveLong( stream, nClubKExp);
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseItem_Ans.Load() - Invalid message identifier");
			}
		}

		
		nResult = XDR.Translator.Serializer.LoadInt( stream);
		strPurchaseItemId = XDR.Translator.Serializer.LoadString( stream, string.Empty);
		bIsGift = XDR.Translator.Serializer.LoadBoolean( stream);
		{
			// Clearing first replaces earlier rewards when an instance is reused.
			vecRewardInfo.Clear();
			Int32 nCount = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A count of zero or a negative count leaves the list empty, and the loop is skipped.
			for(Int32 i = 0; i < nCount; ++i)
			{
				HorseRace_ItemPurchaseRewardInfo tempValue = new HorseRace_ItemPurchaseRewardInfo();
				XDR.Translator.Serializer.LoadMessage( stream, tempValue );
				vecRewardInfo.Add( tempValue );
			}
		}
		// The balance reads start only after every reward item has been read in full.
		llMoney = XDR.Translator.Serializer.LoadLong( stream);
		llTicket = XDR.Translator.Serializer.LoadLong( stream);
		nGem = XDR.Translator.Serializer.LoadInt( stream);
		nCarrot = XDR.Translator.Serializer.LoadInt( stream);
		nClubK = XDR.Translator.Serializer.LoadInt( stream);
		// The last field read is a long, matching the SaveLong call that ends Save.
		nClubKExp = XDR.Translator.Serializer.LoadLong( stream);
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
