/*
 * Serialises a signal that holds a chat channel number and one user-info record, with the record
 * nested after the integer and after an optional identifier header.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_JoinChatChannel_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 86407642;
	public Int32 nChatChannelNo;
	/// <summary>
	/// The record is created at construction so Load can fill it in place with LoadMessage; each
	/// Load overwrites this same instance.
	/// </summary>
	public HorseRace_UserInfo UserInfo = new HorseRace_UserInfo();

	public Cmd_HorseRace_JoinChatChannel_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_JoinChatChannel_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nChatChannelNo);
		// The nested record's length comes from Serializer.GetMessageLength, so a change in the
		// record's size is picked up here without edits to this class.
		nLength += Serializer.GetMessageLength(UserInfo);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nChatChannelNo);
		Serializer.SaveMessage(stream, UserInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_JoinChatChannel_Sig.Load() - Invalid message identifier");
			}
		}
		nChatChannelNo = Serializer.LoadInt(stream);
		Serializer.LoadMessage(stream, UserInfo);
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
