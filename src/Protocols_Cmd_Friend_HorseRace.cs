/*
 * Defines binary messages that carry friend actions, friend lists, carrot exchanges and a tutorial
 * entry as fixed sequences of fields on a stream. Each class follows the same cycle: GetLength
 * adds up the size of its fields, Save writes a 4-byte message ID in network byte order and then
 * the fields, and Load reads that ID back, checks it against the class constant and then reads the
 * fields in the same order. The private sub-message flag is the one piece of per-instance state
 * that changes the layout: when it is set, the ID is left out of all three steps. Answers start
 * with an error code and an error message, and lists are written as a count followed by that many
 * nested messages.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Answer that returns an error code, an error message and one nested friend record; its field
/// order matches the delete and search answers below.
/// </summary>
public sealed class Cmd_HorseRace_Unblock_Friend_Ans : IMessage
{
	public Cmd_HorseRace_Unblock_Friend_Ans()
	{
		// The flag starts false, so a new instance counts, writes and expects its own ID header
		// unless SetSubMessageFlag changes that first.
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Unblock_Friend_Ans";
	}

	public override int GetLength()
	{
		// The total has to match what Save writes byte for byte, because callers can size or frame
		// the message from this value; adding a field to Save without adding it here breaks that
		// match.
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			// The ID header is counted only for a message that stands on its own, which is the
			// same condition Save and Load use.
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, "");
		// The nested record's size comes from its own length logic, so any change to that type
		// changes this total as well.
		nLength += Serializer.GetMessageLength(FriendInfo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			// HostToNetworkOrder turns the constant into big-endian form before BinaryWriter
			// writes its 4 bytes, so the ID has the same byte order on every host; Load undoes
			// this with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// Fields are written in declaration order: error code, message, then friend record; Load
		// depends on exactly this order.
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, "");
		Serializer.SaveMessage(stream, FriendInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// ReadInt32 moves the stream forward 4 bytes, and the value is converted back to host
			// order before the comparison.
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Unblock_Friend_Ans.nMsgID)
			{
				// The exception is thrown before any field is read, so a mismatched ID leaves
				// every field with its previous value.
				throw new XDRException("Cmd_HorseRace_Unblock_Friend_Ans.Load() - Invalid message identifier");
			}
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, "");
		// The return value is not assigned, so the loaded data ends up in the FriendInfo instance
		// this object already holds, and any other reference to that instance sees the new values.
		Serializer.LoadMessage(stream, FriendInfo);
	}

	/// <summary>
	/// Must be set to the same value on both the writing and the reading side, and before
	/// GetLength, Save or Load are called; a mismatch shifts every field by the 4-byte header.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	/// <summary>
	/// Compared against the first int of the stream in Load to reject a message of a different
	/// type.
	/// </summary>
	public const int nMsgID = 245750026;

	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	/// <summary>
	/// Created at construction so that Save and Load always have an instance to write from or fill.
	/// </summary>
	public HorseRace_FriendInfo FriendInfo = new HorseRace_FriendInfo();
}

/// <summary>
/// Request with one long and one string, written in that order.
/// </summary>
public sealed class Cmd_HorseRace_Delete_Friend_Req : IMessage
{
	public Cmd_HorseRace_Delete_Friend_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Delete_Friend_Req";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// The long is counted before the nickname, in the same order Save writes them and Load
		// reads them.
		nLength += Serializer.GetLongLength(llDeleteUserNo);
		nLength += Serializer.GetStringLength(strDeleteNickName, "");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, llDeleteUserNo);
		Serializer.SaveString(stream, strDeleteNickName, "");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Delete_Friend_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Delete_Friend_Req.Load() - Invalid message identifier");
			}
		}

		// Read order follows Save: the long user number, then the nickname.
		llDeleteUserNo = Serializer.LoadLong(stream);
		strDeleteNickName = Serializer.LoadString(stream, "");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 2767626;

	private bool bSubMessageFlag;
	public long llDeleteUserNo;
	public string strDeleteNickName;
}

/// <summary>
/// Answer with the same layout as the unblock answer: error code, error message, nested friend
/// record.
/// </summary>
public sealed class Cmd_HorseRace_Delete_Friend_Ans : IMessage
{
	public Cmd_HorseRace_Delete_Friend_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Delete_Friend_Ans";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, "");
		nLength += Serializer.GetMessageLength(FriendInfo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// With the flag set, the error code is the first thing on the stream.
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, "");
		Serializer.SaveMessage(stream, FriendInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Delete_Friend_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Delete_Friend_Ans.Load() - Invalid message identifier");
			}
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, "");
		// Like the other answers with one record, this fills the existing FriendInfo object
		// instead of creating a new one.
		Serializer.LoadMessage(stream, FriendInfo);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 32608282;

	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public HorseRace_FriendInfo FriendInfo = new HorseRace_FriendInfo();
}

/// <summary>
/// Request with no body: the ID header is its whole content.
/// </summary>
public sealed class Cmd_HorseRace_Recommend_FriendList_Req : IMessage
{
	public Cmd_HorseRace_Recommend_FriendList_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Recommend_FriendList_Req";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// With the sub-message flag set this returns 0, and Save writes nothing.
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

	}

	/// <summary>
	/// Only the ID check happens here; in sub-message mode Load reads nothing and cannot fail.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Recommend_FriendList_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Recommend_FriendList_Req.Load() - Invalid message identifier");
			}
		}

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 111991370;

	private bool bSubMessageFlag;
}

/// <summary>
/// Answer that carries a variable number of friend records after the error code and message.
/// </summary>
public sealed class Cmd_HorseRace_Recommend_FriendList_Ans : IMessage
{
	public Cmd_HorseRace_Recommend_FriendList_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Recommend_FriendList_Ans";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, "");
		// Counts the 4-byte count prefix that Save writes with BinaryWriter.Write(int) instead of
		// through Serializer.
		nLength += 4;
		// For example, with three entries the total is the header, error code and message sizes,
		// plus 4, plus the three nested lengths; an empty list adds only the 4.
		foreach (IMessage loopmessage in vecFriendInfo)
		{
			nLength += Serializer.GetMessageLength(loopmessage);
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
		Serializer.SaveString(stream, strErrorMessage, "");
		// The list count goes out in network byte order ahead of the entries, so the reader knows
		// how many nested records follow.
		stream.Write(IPAddress.HostToNetworkOrder(vecFriendInfo.Count));
		foreach (IMessage loopvecFriendInfo in vecFriendInfo)
		{
			// Entries are written in list order, and Load adds them back in that same order.
			Serializer.SaveMessage(stream, loopvecFriendInfo);
		}
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Recommend_FriendList_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Recommend_FriendList_Ans.Load() - Invalid message identifier");
			}
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, "");
		// Clearing first means a repeated Load replaces the list contents instead of adding to
		// them.
		vecFriendInfo.Clear();
		// The count is converted back from network order; a zero or negative value skips the loop
		// and leaves the list empty.
		int nvecFriendInfoLen = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nvecFriendInfoLen; ++i)
		{
			// Each entry gets its own new instance, so the records in the list never share an
			// object.
			HorseRace_FriendInfo loopAddValue = new HorseRace_FriendInfo();
			Serializer.LoadMessage(stream, loopAddValue);
			vecFriendInfo.Add(loopAddValue);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 109984202;

	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	/// <summary>
	/// Created empty at construction, so saving a new instance writes a count of 0 and no entries.
	/// </summary>
	public List<HorseRace_FriendInfo> vecFriendInfo = new List<HorseRace_FriendInfo>();
}

/// <summary>
/// Request whose body is a single string.
/// </summary>
public sealed class Cmd_HorseRace_Search_Friend_Req : IMessage
{
	public Cmd_HorseRace_Search_Friend_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Search_Friend_Req";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetStringLength(strSearchNickname, "");

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveString(stream, strSearchNickname, "");
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Search_Friend_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Search_Friend_Req.Load() - Invalid message identifier");
			}
		}

		// The only body field; in sub-message mode this string is the first thing read.
		strSearchNickname = Serializer.LoadString(stream, "");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 152786026;

	private bool bSubMessageFlag;
	public string strSearchNickname;
}

/// <summary>
/// Search answer with the same three-field layout as the delete and unblock answers.
/// </summary>
public sealed class Cmd_HorseRace_Search_Friend_Ans : IMessage
{
	public Cmd_HorseRace_Search_Friend_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Search_Friend_Ans";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, "");
		nLength += Serializer.GetMessageLength(FriendInfo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, "");
		Serializer.SaveMessage(stream, FriendInfo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Search_Friend_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Search_Friend_Ans.Load() - Invalid message identifier");
			}
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, "");
		// The nested record is read last, after the error code and message.
		Serializer.LoadMessage(stream, FriendInfo);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 129854442;

	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public HorseRace_FriendInfo FriendInfo = new HorseRace_FriendInfo();
}

/// <summary>
/// Request whose body is one long, the target user number.
/// </summary>
public sealed class Cmd_HorseRace_Send_Carrot_Req : IMessage
{
	public Cmd_HorseRace_Send_Carrot_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Send_Carrot_Req";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(llTargetUserNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, llTargetUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Send_Carrot_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Send_Carrot_Req.Load() - Invalid message identifier");
			}
		}

		// Reads the same single long that Save writes after the optional header.
		llTargetUserNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 2669482;

	private bool bSubMessageFlag;
	public long llTargetUserNo;
}

/// <summary>
/// Answer that returns the target user number and three long values after the error code and
/// message.
/// </summary>
public sealed class Cmd_HorseRace_Send_Carrot_Ans : IMessage
{
	public Cmd_HorseRace_Send_Carrot_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Send_Carrot_Ans";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, "");
		// The four longs are counted in the same order Save writes them: target user number, then
		// the receive, send and take values.
		nLength += Serializer.GetLongLength(llTargetUserNo);
		nLength += Serializer.GetLongLength(llRecvCarrotDate);
		nLength += Serializer.GetLongLength(llSendCarrotDate);
		nLength += Serializer.GetLongLength(llTakeCarrotDate);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, "");
		Serializer.SaveLong(stream, llTargetUserNo);
		Serializer.SaveLong(stream, llRecvCarrotDate);
		Serializer.SaveLong(stream, llSendCarrotDate);
		// The last of four consecutive longs; swapping any two of them here or in Load would
		// silently swap their values on the other side.
		Serializer.SaveLong(stream, llTakeCarrotDate);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Send_Carrot_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Send_Carrot_Ans.Load() - Invalid message identifier");
			}
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, "");
		llTargetUserNo = Serializer.LoadLong(stream);
		llRecvCarrotDate = Serializer.LoadLong(stream);
		llSendCarrotDate = Serializer.LoadLong(stream);
		llTakeCarrotDate = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 199569786;

	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public long llTargetUserNo;
	public long llRecvCarrotDate;
	public long llSendCarrotDate;
	public long llTakeCarrotDate;
}

/// <summary>
/// Request whose body is one long, the sender's user number.
/// </summary>
public sealed class Cmd_HorseRace_Recv_Carrot_Req : IMessage
{
	public Cmd_HorseRace_Recv_Carrot_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Recv_Carrot_Req";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(llSendUserNo);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, llSendUserNo);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Recv_Carrot_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Recv_Carrot_Req.Load() - Invalid message identifier");
			}
		}

		// Reads the single long body field in the order Save writes it.
		llSendUserNo = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 254284186;

	private bool bSubMessageFlag;
	public long llSendUserNo;
}

/// <summary>
/// Answer that places an int count between the error message and its four longs.
/// </summary>
public sealed class Cmd_HorseRace_Recv_Carrot_Ans : IMessage
{
	public Cmd_HorseRace_Recv_Carrot_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Recv_Carrot_Ans";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetStringLength(strErrorMessage, "");
		// The int comes before the longs, and Save and Load keep that same position.
		nLength += Serializer.GetIntLength(nCarrotCount);
		nLength += Serializer.GetLongLength(llSendUserNo);
		nLength += Serializer.GetLongLength(llRecvCarrotDate);
		nLength += Serializer.GetLongLength(llSendCarrotDate);
		nLength += Serializer.GetLongLength(llTakeCarrotDate);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, "");
		// Written straight after the error message, ahead of the user number and the three longs.
		Serializer.SaveInt(stream, nCarrotCount);
		Serializer.SaveLong(stream, llSendUserNo);
		Serializer.SaveLong(stream, llRecvCarrotDate);
		Serializer.SaveLong(stream, llSendCarrotDate);
		Serializer.SaveLong(stream, llTakeCarrotDate);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Recv_Carrot_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Recv_Carrot_Ans.Load() - Invalid message identifier");
			}
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, "");
		// Read in the same position Save wrote it, after the message and before the longs.
		nCarrotCount = Serializer.LoadInt(stream);
		llSendUserNo = Serializer.LoadLong(stream);
		llRecvCarrotDate = Serializer.LoadLong(stream);
		llSendCarrotDate = Serializer.LoadLong(stream);
		llTakeCarrotDate = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 224382154;

	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public int nCarrotCount;
	public long llSendUserNo;
	public long llRecvCarrotDate;
	public long llSendCarrotDate;
	public long llTakeCarrotDate;
}

/// <summary>
/// Signal with no error code or message: its body starts directly with the sender's user number,
/// followed by three longs.
/// </summary>
public sealed class Cmd_HorseRace_Arrive_Carrot_Sig : IMessage
{
	public Cmd_HorseRace_Arrive_Carrot_Sig()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Arrive_Carrot_Sig";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// The total is the optional header plus four longs in the order Save writes them.
		nLength += Serializer.GetLongLength(llSendCarrotUserNo);
		nLength += Serializer.GetLongLength(llRecvCarrotDate);
		nLength += Serializer.GetLongLength(llSendCarrotDate);
		nLength += Serializer.GetLongLength(llTakeCarrotDate);

		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, llSendCarrotUserNo);
		Serializer.SaveLong(stream, llRecvCarrotDate);
		Serializer.SaveLong(stream, llSendCarrotDate);
		Serializer.SaveLong(stream, llTakeCarrotDate);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Arrive_Carrot_Sig.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Arrive_Carrot_Sig.Load() - Invalid message identifier");
			}
		}

		// With the sub-message flag set, this long is the first value on the stream.
		llSendCarrotUserNo = Serializer.LoadLong(stream);
		llRecvCarrotDate = Serializer.LoadLong(stream);
		llSendCarrotDate = Serializer.LoadLong(stream);
		llTakeCarrotDate = Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	public const int nMsgID = 5828538;

	private bool bSubMessageFlag;
	public long llSendCarrotUserNo;
	public long llRecvCarrotDate;
	public long llSendCarrotDate;
	public long llTakeCarrotDate;
}

/// <summary>
/// Request with no body; like the friend-list request, it consists only of the optional ID header.
/// </summary>
public sealed class Cmd_HorseRace_Enter_Tutorial1_Req : IMessage
{
	public Cmd_HorseRace_Enter_Tutorial1_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "Cmd_HorseRace_Enter_Tutorial1_Req";
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// Returns 0 in sub-message mode because there is no field to count.
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

	}

	/// <summary>
	/// Only checks the ID; with the flag set nothing is read from the stream.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nRetMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRetMsgID != Cmd_HorseRace_Enter_Tutorial1_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Enter_Tutorial1_Req.Load() - Invalid message identifier");
			}
		}

	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

	/// <summary>
	/// Identifies this type on the stream; Load rejects any other value in the header position.
	/// </summary>
	public const int nMsgID = 235269658;

	private bool bSubMessageFlag;
}
