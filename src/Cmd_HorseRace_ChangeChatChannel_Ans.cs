/*
 * Serialises an answer with an error code, error text, a chat channel category and number, and a
 * variable-length list of user-info records. The list goes on the wire as a 4-byte big-endian
 * count followed by each record. GetLength, Save and Load agree on that layout field by field.
 * Load replaces the list contents instead of appending to them.
 */
using System;
using System.IO;
using System.Net;

using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_ChangeChatChannel_Ans : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 253453242;

	public Int32 nErrorCode;
	public String strErrorMessage;
	public Int32 nChatChannelCategory;
	public Int32 nChatChannelNo;
	public List<HorseRace_UserInfo> vecUserList = new List<HorseRace_UserInfo>();

	public Cmd_HorseRace_ChangeChatChannel_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_ChangeChatChannel_Ans";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, String.Empty);
		nLength += Serializer.GetIntLength(nChatChannelCategory);
		nLength += Serializer.GetIntLength(nChatChannelNo);
		// Adds the 4 bytes of the count prefix that Save writes as a raw Int32. An empty list
		// still costs these 4 bytes, so with the flag set and no users the result is the four
		// scalar lengths plus 4.
		nLength += sizeof(Int32);
		foreach (IMessage m in vecUserList)
		{
			nLength += Serializer.GetMessageLength(m);
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, String.Empty);
		Serializer.SaveInt(stream, nChatChannelCategory);
		Serializer.SaveInt(stream, nChatChannelNo);
		stream.Write(IPAddress.HostToNetworkOrder(vecUserList.Count));
		foreach (IMessage m in vecUserList)
		{
			Serializer.SaveMessage(stream, m);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_ChangeChatChannel_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, String.Empty);
		nChatChannelCategory = Serializer.LoadInt(stream);
		nChatChannelNo = Serializer.LoadInt(stream);
		Int32 nUserListCount;
		nUserListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Clearing first keeps a reused instance from mixing old entries with new ones. A count of
		// zero or below skips the loop and leaves the list empty.
		vecUserList.Clear();
		for (Int32 nIndex = 0; nIndex < nUserListCount; ++nIndex)
		{
			HorseRace_UserInfo m = new HorseRace_UserInfo();
			Serializer.LoadMessage(stream, m);
			vecUserList.Add(m);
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
