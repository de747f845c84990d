/*
 * Builds and reads a request whose whole encoded form is the 4-byte big-endian message identifier.
 * When the sub-message flag is set, that identifier is dropped too, so GetLength is 0 and Save and
 * Load touch no bytes.
 */
using System;
using System.IO;

public sealed class Cmd_HorseRace_MyCollection_Req : XDR.IMessage
{
	public const int	nMsgID = 231425034;

	/// <summary>
	/// This flag controls whether the identifier is counted, written and checked. Both sides of a
	/// transfer need the same value.
	/// </summary>
	private bool	bSubMessageFlag;

	public Cmd_HorseRace_MyCollection_Req()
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
		return "Cmd_HorseRace_MyCollection_Req";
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
		
		// The check runs only when the identifier is expected on the stream.
		if ( false == this.bSubMessageFlag ) 
		{
			Int32 nTempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			
			// A wrong identifier throws XDRException. Its four bytes have been consumed by then.
			if ( nTempMsgID != nMsgID )
			{
				throw new XDR.XDRException("Cmd_HorseRace_MyCollection_Req.Load() - Invalid message identifier");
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
