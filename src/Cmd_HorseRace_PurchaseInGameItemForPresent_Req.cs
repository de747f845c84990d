/*
 * Encodes and decodes a request holding an item id string, an int pay type and a long receiver
 * number, in that order after the optional message identifier. The string field uses the same
 * second argument in GetLength, Save and Load, so all three treat it the same way.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_PurchaseInGameItemForPresent_Req : XDR.IMessage
{
	public const int	nMsgID = 215159466;
	/// <summary>
	/// The constructor does not set this field, so it stays null until a caller assigns it or Load
	/// fills it.
	/// </summary>
	public string strItemId;
	public int nPayType;
	public long llReceiverUserNo;

	/// <summary>
	/// When true, the identifier is left out of the length and of the bytes written and read.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseInGameItemForPresent_Req()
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
		return "Cmd_HorseRace_PurchaseInGameItemForPresent_Req";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		// The string's size comes from the Serializer helper rather than a literal, so it depends
		// on the current text.
		nSize += XDR.Translator.Serializer.GetStringLength( strItemId, string.Empty);
		nSize += XDR.Translator.Serializer.GetIntLength( nPayType);
		nSize += XDR.Translator.Serializer.GetLongLength( llReceiverUserNo);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		// The string goes first, so its encoded length decides where the pay type and receiver
		// number start.
		XDR.Translator.Serializer.SaveString( stream, strItemId, string.Empty);
		XDR.Translator.Serializer.SaveInt( stream, nPayType);
		XDR.Translator.Serializer.SaveLong( stream, llReceiverUserNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseInGameItemForPresent_Req.Load() - Invalid message identifier");
			}
		}

		
		// Fields are read in Save's order. A change in how the string is encoded would shift both
		// later fields.
		strItemId = XDR.Translator.Serializer.LoadString( stream, string.Empty);
		nPayType = XDR.Translator.Serializer.LoadInt( stream);
		llReceiverUserNo = XDR.Translator.Serializer.LoadLong( stream);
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
