/*
 * Builds and reads a request that has no fields of its own, so its encoded form is just the 4-byte
 * big-endian message identifier. When the sub-message flag is set, GetLength returns 0 and Save
 * and Load do nothing.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_PurchaseItem_Req : XDR.IMessage
{
	public const int	nMsgID = 5930122;

	/// <summary>
	/// Governs whether the identifier is counted, written and checked. Both sides of a transfer
	/// must agree on it.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_PurchaseItem_Req()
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
		return "Cmd_HorseRace_PurchaseItem_Req";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
	
		if ( false == this.bSubMessageFlag )
		{
			nSize += XDR.Translator.Serializer.GetIntLength( nMsgID);
		}
		
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		
		if ( false == this.bSubMessageFlag )
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}

	
	}
	
	public override void Load(BinaryReader stream)
	{
		
		if ( false == this.bSubMessageFlag ) 
		{
			// The four bytes are converted from network byte order before the comparison.
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			// A mismatch throws XDRException with the class name in the message text.
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_PurchaseItem_Req.Load() - Invalid message identifier");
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
