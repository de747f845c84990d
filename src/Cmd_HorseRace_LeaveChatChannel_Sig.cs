/*
 * Serialises a signal holding a 64-bit user number and a 32-bit channel number, behind a
 * big-endian identifier that is present only when the sub-message flag is false.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_LeaveChatChannel_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 229275738;

	public Int64 llUserNo;
	public Int32 nChatChannelNo;

	public Cmd_HorseRace_LeaveChatChannel_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_LeaveChatChannel_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// The user number is counted with the long-length helper and the channel number with the
		// int-length helper, matching SaveLong and SaveInt in Save.
		nLength += Serializer.GetLongLength(llUserNo);
		nLength += Serializer.GetIntLength(nChatChannelNo);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llUserNo);
		Serializer.SaveInt(stream, nChatChannelNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_LeaveChatChannel_Sig.Load() - Invalid message identifier");
			}
		}
		// Order matters here: the user number comes before the channel number on the wire, and
		// reading them the other way round would misalign every byte that follows.
		llUserNo = Serializer.LoadLong(stream);
		nChatChannelNo = Serializer.LoadInt(stream);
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
