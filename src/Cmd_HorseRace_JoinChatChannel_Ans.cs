/*
 * Serialises an answer to a join request: error code, error message, channel category, channel
 * number and a list of user-info records. The list is encoded as a 4-byte big-endian element count
 * followed by the records in list order, and Load rebuilds the list from that count. GetLength,
 * Save and Load must therefore keep the same field order.
 */
using System;
using System.IO;
using System.Net;

using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_JoinChatChannel_Ans : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 41868922;

	public Int32 nErrorCode;
	public String strErrorMessage;
	public Int32 nChatChannelCategory;
	public Int32 nChatChannelNo;
	public List<HorseRace_UserInfo> vecUserList = new List<HorseRace_UserInfo>();

	public Cmd_HorseRace_JoinChatChannel_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_JoinChatChannel_Ans";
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
		// Accounts for the Int32 element count that Save writes before the records. For two users,
		// the list part is 4 plus the length of each of the two records.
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
		// The count is taken from the list itself, so it matches the number of records the loop
		// writes after it.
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
				throw new XDRException("Cmd_HorseRace_JoinChatChannel_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, String.Empty);
		nChatChannelCategory = Serializer.LoadInt(stream);
		nChatChannelNo = Serializer.LoadInt(stream);
		Int32 nUserListCount;
		nUserListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// Load clears the list before refilling it, so loading into a reused instance yields only
		// the entries from the stream. A non-positive count leaves the list empty.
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
