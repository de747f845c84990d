/*
 * Serialises a request with no payload. The only bytes are the big-endian message identifier,
 * which Save writes and Load verifies, and setting the sub-message flag removes even that.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_JoinChatChannel_Req : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 236182986;


	public Cmd_HorseRace_JoinChatChannel_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_JoinChatChannel_Req";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		// The result is either the identifier's length or zero, depending only on the sub-message
		// flag.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// An unexpected identifier ends Load with an XDRException.
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_JoinChatChannel_Req.Load() - Invalid message identifier");
			}
		}
	}

	public override void SetSubMessageFlag(Boolean bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override Boolean GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
