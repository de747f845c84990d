/*
 * Serialises a request that names a chat channel by category and number, writing an optional
 * big-endian identifier header and then the two integers in that order.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_ChangeChatChannel_Req : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 161245962;

	public Int32 nChatChannelCategory;
	public Int32 nChatChannelNo;

	public Cmd_HorseRace_ChangeChatChannel_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_ChangeChatChannel_Req";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		// When this message is nested as a sub-message, its identifier is not counted, written or
		// expected, so the flag must be set the same way on the sending and receiving sides.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nChatChannelCategory);
		nLength += Serializer.GetIntLength(nChatChannelNo);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nChatChannelCategory);
		Serializer.SaveInt(stream, nChatChannelNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before any field is read.
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_ChangeChatChannel_Req.Load() - Invalid message identifier");
			}
		}
		// Category is read before number, mirroring Save.
		nChatChannelCategory = Serializer.LoadInt(stream);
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
