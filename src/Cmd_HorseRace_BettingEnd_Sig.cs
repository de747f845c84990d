/*
 * Carries a message with no payload: its whole wire form is the 4-byte big-endian identifier,
 * which Save writes and Load checks. When the sub-message flag is set even that is dropped,
 * leaving nothing to write or read.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_BettingEnd_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 127028394;


	public Cmd_HorseRace_BettingEnd_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_BettingEnd_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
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
			// A wrong identifier stops Load with an XDRException, so a stream holding another
			// message is rejected rather than misread.
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_BettingEnd_Sig.Load() - Invalid message identifier");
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
