/*
 * Encodes and decodes a request carrying one long, llRecvMemberNo, after the optional 4-byte
 * big-endian message identifier. GetLength counts the same two parts that Save writes and Load
 * reads.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_PurchaseItemForPresent_Req : XDR.IMessage
{
	public const int	nMsgID = 20655978;
	/// <summary>
	/// This field is the whole body and is encoded with the Serializer's long helpers in all three
	/// methods.
	/// </summary>
	public long llRecvMemberNo;

	/// <summary>
	/// When true, the identifier is omitted, leaving only the long on the wire.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseItemForPresent_Req()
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
		return "Cmd_HorseRace_PurchaseItemForPresent_Req";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		

		// Uses GetLongLength to match the SaveLong call in Save and the LoadLong call in Load.
		nSize += XDR.Translator.Serializer.GetLongLength( llRecvMemberNo);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
		XDR.Translator.Serializer.SaveLong( stream, llRecvMemberNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			if ( nTempMsgID != nMsgID )
			{
				// A wrong identifier stops Load with XDRException before the long is read.
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseItemForPresent_Req.Load() - Invalid message identifier");
			}
		}

		
		llRecvMemberNo = XDR.Translator.Serializer.LoadLong( stream);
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
