/*
 * Encodes and decodes a request with an item id string followed by an int pay type, after the
 * optional 4-byte identifier. GetLength, Save and Load handle the two fields in the same order
 * with the same Serializer calls, so a change to one method needs the same change in the others.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_PurchaseInGameItem_Req : XDR.IMessage
{
	public const int	nMsgID = 36131658;
	/// <summary>
	/// Unset by the constructor, so it is null until assigned or loaded.
	/// </summary>
	public string strItemId;
	public int nPayType;

	/// <summary>
	/// When true, the identifier is left out of the length, the written bytes and the check in
	/// Load.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseInGameItem_Req()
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
		return "Cmd_HorseRace_PurchaseInGameItem_Req";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		// The string's size is computed by the Serializer from its value, so the total varies with
		// the item id.
		nSize += XDR.Translator.Serializer.GetStringLength( strItemId, string.Empty);
		nSize += XDR.Translator.Serializer.GetIntLength( nPayType);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		// The string is written before the pay type, and Load relies on that order.
		XDR.Translator.Serializer.SaveString( stream, strItemId, string.Empty);
		XDR.Translator.Serializer.SaveInt( stream, nPayType);
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseInGameItem_Req.Load() - Invalid message identifier");
			}
		}

		
		// The pay type is read only after the whole string, so both sides must encode the string
		// the same way.
		strItemId = XDR.Translator.Serializer.LoadString( stream, string.Empty);
		nPayType = XDR.Translator.Serializer.LoadInt( stream);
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
