/*
 * Encodes and decodes a response made of an int result code, two long values (llMoney, llTicket)
 * and two int values (nGem, nCarrot), all through XDR.Translator.Serializer. Save and Load handle
 * the fields in the same order, and GetLength sums the same fields. All three must change
 * together. With the sub-message flag set, all three skip the leading identifier.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_PurchaseInGameItemForPresent_Ans : XDR.IMessage
{
	public const int	nMsgID = 261688314;
	public int nResult;
	public long llMoney;
	public long llTicket;
	public int nGem;
	public int nCarrot;

	/// <summary>
	/// When true, the message is encoded without its identifier, and Load does not look for one.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseInGameItemForPresent_Ans()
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
		return "Cmd_HorseRace_PurchaseInGameItemForPresent_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		// Sizes are added in the same order Save writes the fields. The long fields use
		// GetLongLength and the int fields GetIntLength, so changing a field's type needs a
		// matching change here.
		nSize += XDR.Translator.Serializer.GetIntLength( nResult);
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

	
		// This sequence is the wire layout. Load reads nResult, llMoney, llTicket, nGem and
		// nCarrot in exactly this order.
		XDR.Translator.Serializer.SaveInt( stream, nResult);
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
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseInGameItemForPresent_Ans.Load() - Invalid message identifier");
			}
		}

		
		// The decoded values are stored as read, with no range check.
		nResult = XDR.Translator.Serializer.LoadInt( stream);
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
