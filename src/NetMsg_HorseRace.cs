/*
 * Defines the wire messages for friend-list, add-friend, block and unblock exchanges, each
 * implementing XDR.IMessage with the same shape. Every class has a fixed ID constant, and its
 * GetLength, Save and Load walk the same fields in the same order, so the three must be changed
 * together. Save writes the ID first as a big-endian Int32 unless the sub-message flag is set, and
 * Load reads and checks that ID under the same condition before reading the fields back. Lists go
 * out as a big-endian Int32 count followed by each element, and nested HorseRace_FriendInfo values
 * go through Serializer's message helpers.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries three friend lists in one message, serialized back to back in a fixed order: waiting,
/// friends, then blocked.
/// </summary>
public sealed class Cmd_HorseRace_All_FriendList_Ans : XDR.IMessage
{
	/// <summary>
	/// Written as the leading big-endian Int32 by Save and compared by Load; a reader that sees any
	/// other value throws, so this number must match on both ends.
	/// </summary>
	public const Int32 nMsgID = 98216042;
	/// <summary>
	/// When true, the leading message ID is left out of the length, the write and the read alike;
	/// sender and receiver must agree on it, or the receiver will misread the first four bytes.
	/// </summary>
	private bool	bSubMessageFlag;
	
	/// <summary>
	/// Each list starts empty rather than null, so Save and GetLength can enumerate it without a
	/// check.
	/// </summary>
	public List<HorseRace_FriendInfo> vecWaitFriendList = new List<HorseRace_FriendInfo>();
	public List<HorseRace_FriendInfo> vecFriendList = new List<HorseRace_FriendInfo>();
	public List<HorseRace_FriendInfo> vecBlockFriendList = new List<HorseRace_FriendInfo>();
	public Cmd_HorseRace_All_FriendList_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_All_FriendList_Ans";
	}
	
	/// <summary>
	/// Adds up the bytes Save will write: the optional ID, then for each list a 4-byte count plus
	/// the length of every element.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		// The count is written with BinaryWriter.Write(Int32), which is always 4 bytes; with all
		// three lists empty the body is 12 bytes plus the optional ID.
		nSize += 4;
		foreach (IMessage item in vecWaitFriendList)
		{
			nSize += Serializer.GetMessageLength(item);
		}

		nSize += 4;
		foreach (IMessage item in vecFriendList)
		{
			nSize += Serializer.GetMessageLength(item);
		}

		nSize += 4;
		foreach (IMessage item in vecBlockFriendList)
		{
			nSize += Serializer.GetMessageLength(item);
		}


		return	nSize;
	}
	
	/// <summary>
	/// Field order here must mirror Load exactly, since the stream carries no field names or tags.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		// HostToNetworkOrder makes the count big-endian regardless of the machine's byte order;
		// Load reverses it with NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder(vecWaitFriendList.Count));
		foreach (IMessage item in vecWaitFriendList)
		{
		  Serializer.SaveMessage(stream, item);
		}
		
		stream.Write(IPAddress.HostToNetworkOrder(vecFriendList.Count));
		foreach (IMessage item in vecFriendList)
		{
		  Serializer.SaveMessage(stream, item);
		}
		
		stream.Write(IPAddress.HostToNetworkOrder(vecBlockFriendList.Count));
		foreach (IMessage item in vecBlockFriendList)
		{
		  Serializer.SaveMessage(stream, item);
		}
		
		
	}
	
	/// <summary>
	/// Replaces the contents of all three lists with what the stream holds, reading in the same
	/// order Save wrote them.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// This read moves the stream forward by 4 bytes even when the ID turns out wrong and
			// the exception is thrown.
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_All_FriendList_Ans.Load() - Invalid message identifier");
		}

		// Cleared first so a reused instance does not keep entries from an earlier load.
		vecWaitFriendList.Clear();
		// A count of zero reads no elements; a negative count also reads none, because the loop
		// condition fails at once.
		Int32 Count_02 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 k = 0; k < Count_02; k++)
		{
			// A fresh object per element keeps each list entry independent of the others.
			HorseRace_FriendInfo  each_02	=	new HorseRace_FriendInfo();
			XDR.Translator.Serializer.LoadMessage(stream, each_02);
			vecWaitFriendList.Add(each_02);
		}
		
		vecFriendList.Clear();
		Int32 Count_03 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 k = 0; k < Count_03; k++)
		{
			HorseRace_FriendInfo  each_03	=	new HorseRace_FriendInfo();
			XDR.Translator.Serializer.LoadMessage(stream, each_03);
			vecFriendList.Add(each_03);
		}
		
		vecBlockFriendList.Clear();
		Int32 Count_04 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 k = 0; k < Count_04; k++)
		{
			HorseRace_FriendInfo  each_04	=	new HorseRace_FriendInfo();
			XDR.Translator.Serializer.LoadMessage(stream, each_04);
			vecBlockFriendList.Add(each_04);
		}
		
		
	}
	
	/// <summary>
	/// Must be called before GetLength, Save or Load, because all three branch on the flag.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 好友列表请求
public sealed class Cmd_HorseRace_FriendList_Req : XDR.IMessage
{
	/// <summary>
	/// Request for one page of a friend list; the two integers are sent in declaration order after
	/// the optional ID.
	/// </summary>
	public const Int32 nMsgID = 102450858;
	private bool	bSubMessageFlag;
	
	public Int32 nListType;
	public Int32 nPageNum;
	public Cmd_HorseRace_FriendList_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_FriendList_Req";
	}
	
	/// <summary>
	/// The length is the optional ID plus the two integer fields, counted with the same Serializer
	/// helpers that write them.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetIntLength(nListType);
		nSize += Serializer.GetIntLength(nPageNum);

		return	nSize;
	}
	
	/// <summary>
	/// nListType goes out before nPageNum; Load reads them in that order, so swapping either side
	/// corrupts both values.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveInt(stream, nListType);
		XDR.Translator.Serializer.SaveInt(stream, nPageNum);
		
	}
	
	/// <summary>
	/// Any other integer values are accepted as read; nothing here checks list types or page
	/// ranges.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_FriendList_Req.Load() - Invalid message identifier");
		}

		nListType = XDR.Translator.Serializer.LoadInt(stream);
		nPageNum = XDR.Translator.Serializer.LoadInt(stream);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 好友列表响应
public sealed class Cmd_HorseRace_FriendList_Ans : XDR.IMessage
{
	/// <summary>
	/// Answer to the paged friend-list request: the list type, the page of friends, then the page
	/// count, total count and server time.
	/// </summary>
	public const Int32 nMsgID = 55750202;
	private bool	bSubMessageFlag;
	
	public Int32 nListType;
	/// <summary>
	/// Sits between the integer fields on the wire, so its count and elements must be read before
	/// nPageNum.
	/// </summary>
	public List<HorseRace_FriendInfo> vecFriendList = new List<HorseRace_FriendInfo>();
	public Int32 nPageNum;  //需要总的页数
	public Int32 nTotalFriendNum;  //总共的朋友数量
	public Int64 llCurServerTime;  //服务器时间
	public Cmd_HorseRace_FriendList_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_FriendList_Ans";
	}
	
	/// <summary>
	/// Mixes Serializer helper lengths for scalars with a literal 4 for the list count, in the same
	/// order Save writes them.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetIntLength(nListType);
		// Matches the raw BinaryWriter.Write(Int32) that Save uses for the count, not a Serializer
		// helper.
		nSize += 4;
		foreach (IMessage item in vecFriendList)
		{
			nSize += Serializer.GetMessageLength(item);
		}

		nSize += Serializer.GetIntLength(nPageNum);
		nSize += Serializer.GetIntLength(nTotalFriendNum);
		nSize += Serializer.GetLongLength(llCurServerTime);

		return	nSize;
	}
	
	/// <summary>
	/// The count is written directly in network order while scalars go through Serializer.SaveInt
	/// and SaveLong; Load mirrors this mix field by field.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveInt(stream, nListType);
		stream.Write(IPAddress.HostToNetworkOrder(vecFriendList.Count));
		foreach (IMessage item in vecFriendList)
		{
		  Serializer.SaveMessage(stream, item);
		}
		
		XDR.Translator.Serializer.SaveInt(stream, nPageNum);
		XDR.Translator.Serializer.SaveInt(stream, nTotalFriendNum);
		XDR.Translator.Serializer.SaveLong(stream, llCurServerTime);
		
	}
	
	/// <summary>
	/// Reads the scalar before the list and the remaining scalars after it, matching Save.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_FriendList_Ans.Load() - Invalid message identifier");
		}

		nListType = XDR.Translator.Serializer.LoadInt(stream);
		// Cleared so that loading into a reused message replaces the previous page instead of
		// adding to it.
		vecFriendList.Clear();
		Int32 Count_03 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 k = 0; k < Count_03; k++)
		{
			HorseRace_FriendInfo  each_03	=	new HorseRace_FriendInfo();
			XDR.Translator.Serializer.LoadMessage(stream, each_03);
			vecFriendList.Add(each_03);
		}
		
		// These three follow the list elements, so a wrong count above shifts every one of them.
		nPageNum = XDR.Translator.Serializer.LoadInt(stream);
		nTotalFriendNum = XDR.Translator.Serializer.LoadInt(stream);
		llCurServerTime = XDR.Translator.Serializer.LoadLong(stream);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求添加好友
public sealed class Cmd_HorseRace_Add_Friend_Req : XDR.IMessage
{
	/// <summary>
	/// Asks to add a user, naming the target both by number and by nickname.
	/// </summary>
	public const Int32 nMsgID = 97635962;
	private bool	bSubMessageFlag;
	
	public Int64 llTargetUserNo;
	public string strTargetNickName;
	public Cmd_HorseRace_Add_Friend_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Add_Friend_Req";
	}
	
	public override Int32 GetLength()
	{
		// The string length is counted with the same default argument that Save and Load pass, so
		// all three calls treat a missing nickname alike.
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetLongLength(llTargetUserNo);
		nSize += Serializer.GetStringLength(strTargetNickName, string.Empty);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveLong(stream, llTargetUserNo);
		XDR.Translator.Serializer.SaveString(stream, strTargetNickName, string.Empty);
		
	}
	
	/// <summary>
	/// The 64-bit user number is read before the nickname, matching Save.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Add_Friend_Req.Load() - Invalid message identifier");
		}

		llTargetUserNo = XDR.Translator.Serializer.LoadLong(stream);
		strTargetNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求添加好友响应
public sealed class Cmd_HorseRace_Add_Friend_Ans : XDR.IMessage
{
	/// <summary>
	/// Reply to an add-friend request, carrying an error code, a message and the added user's
	/// number.
	/// </summary>
	public const Int32 nMsgID = 133074026;
	private bool	bSubMessageFlag;
	
	public Int32 nErrorCode;
	public string strErrorMessage;
	public Int64 llAddFriendUserNo;  // 添加的好友的角色Id
	public Cmd_HorseRace_Add_Friend_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Add_Friend_Ans";
	}
	
	/// <summary>
	/// Sums the optional ID, the error code, the error string and the 64-bit user number, in the
	/// order Save writes them.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetIntLength(nErrorCode);
		nSize += Serializer.GetStringLength(strErrorMessage, string.Empty);
		nSize += Serializer.GetLongLength(llAddFriendUserNo);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);
		XDR.Translator.Serializer.SaveLong(stream, llAddFriendUserNo);
		
	}
	
	/// <summary>
	/// Reads the error code, the error text, then the user number; the field is filled even when
	/// the error code reports a failure.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Add_Friend_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		llAddFriendUserNo = XDR.Translator.Serializer.LoadLong(stream);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求添加好友信号(玩家A请求服务器添加玩家B为好友，服务器通知玩家B)
public sealed class Cmd_HorseRace_Add_Friend_Confirm_Sig : XDR.IMessage
{
	/// <summary>
	/// Notice sent to the user who is being asked, identifying the requester by number and
	/// nickname.
	/// </summary>
	public const Int32 nMsgID = 73945002;
	private bool	bSubMessageFlag;
	
	public Int64 llSourceUserNo;
	public string strSourceNickName;
	public Cmd_HorseRace_Add_Friend_Confirm_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Add_Friend_Confirm_Sig";
	}
	
	/// <summary>
	/// Sums the optional ID, the requester's 64-bit number and the nickname string, in the order
	/// Save writes them.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetLongLength(llSourceUserNo);
		nSize += Serializer.GetStringLength(strSourceNickName, string.Empty);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveLong(stream, llSourceUserNo);
		XDR.Translator.Serializer.SaveString(stream, strSourceNickName, string.Empty);
		
	}
	
	/// <summary>
	/// Mirrors Save: the 64-bit source number first, then the nickname.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Add_Friend_Confirm_Sig.Load() - Invalid message identifier");
		}

		llSourceUserNo = XDR.Translator.Serializer.LoadLong(stream);
		strSourceNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求添加好友确认
public sealed class Cmd_HorseRace_Add_Friend_Result_Req : XDR.IMessage
{
	/// <summary>
	/// The asked user's reply, sent back with the target's number, nickname and the accept flag.
	/// </summary>
	public const Int32 nMsgID = 56360218;
	private bool	bSubMessageFlag;
	
	public Int64 llTargetUserNo;
	public string strTargetNickName;
	public Int32 nResult;  // 0不同意，1同意
	public Cmd_HorseRace_Add_Friend_Result_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Add_Friend_Result_Req";
	}
	
	/// <summary>
	/// Sums the optional ID, the 64-bit number, the nickname and the result integer, in the same
	/// order as Save.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetLongLength(llTargetUserNo);
		nSize += Serializer.GetStringLength(strTargetNickName, string.Empty);
		nSize += Serializer.GetIntLength(nResult);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveLong(stream, llTargetUserNo);
		XDR.Translator.Serializer.SaveString(stream, strTargetNickName, string.Empty);
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		
	}
	
	/// <summary>
	/// nResult is taken as read; values other than the two documented ones are not rejected here.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Add_Friend_Result_Req.Load() - Invalid message identifier");
		}

		llTargetUserNo = XDR.Translator.Serializer.LoadLong(stream);
		strTargetNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求添加好友确认响应
public sealed class Cmd_HorseRace_Add_Friend_Result_Ans : XDR.IMessage
{
	/// <summary>
	/// Answer to the accept or decline reply, bundling an error code and text, the friend's details
	/// and the echoed result.
	/// </summary>
	public const Int32 nMsgID = 159321082;
	private bool	bSubMessageFlag;
	
	public Int32 nErrorCode;
	public string strErrorMessage;
	/// <summary>
	/// Created at construction so it is never null when GetLength and Save use it; Load fills this
	/// same object instead of replacing it.
	/// </summary>
	public HorseRace_FriendInfo FriendInfo = new HorseRace_FriendInfo();
	public Int32 nResult;  // 0不同意，1同意
	public Cmd_HorseRace_Add_Friend_Result_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Add_Friend_Result_Ans";
	}
	
	/// <summary>
	/// The nested message length comes from Serializer.GetMessageLength, so it follows whatever
	/// HorseRace_FriendInfo itself reports.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetIntLength(nErrorCode);
		nSize += Serializer.GetStringLength(strErrorMessage, string.Empty);
		nSize += Serializer.GetMessageLength(this.FriendInfo);
		nSize += Serializer.GetIntLength(nResult);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);
		
		// The friend record is written between the error text and nResult; Load must read it at
		// the same point.
		Serializer.SaveMessage(stream, this.FriendInfo);
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		
	}
	
	/// <summary>
	/// Reads into the existing FriendInfo object, so any outside reference to it sees the new
	/// values after the load.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Add_Friend_Result_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		XDR.Translator.Serializer.LoadMessage(stream, this.FriendInfo);
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求添加好友信号
public sealed class Cmd_HorseRace_Add_Friend_Result_Sig : XDR.IMessage
{
	/// <summary>
	/// Pushes the outcome of an add-friend exchange as a friend record plus the result flag, with
	/// no error fields.
	/// </summary>
	public const Int32 nMsgID = 214692538;
	private bool	bSubMessageFlag;
	
	public HorseRace_FriendInfo FriendInfo = new HorseRace_FriendInfo();
	public Int32 nResult;  // 0不同意，1同意
	public Cmd_HorseRace_Add_Friend_Result_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Add_Friend_Result_Sig";
	}
	
	/// <summary>
	/// Sums the optional ID, the nested friend record's length and the result integer, matching the
	/// write order.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetMessageLength(this.FriendInfo);
		nSize += Serializer.GetIntLength(nResult);

		return	nSize;
	}
	
	/// <summary>
	/// The friend record comes first, straight after the optional ID, followed by the result
	/// integer.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveMessage(stream, this.FriendInfo);
		XDR.Translator.Serializer.SaveInt(stream, nResult);
		
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Add_Friend_Result_Sig.Load() - Invalid message identifier");
		}

		// Fills the existing FriendInfo in place, then reads nResult from the bytes that follow
		// the nested message.
		XDR.Translator.Serializer.LoadMessage(stream, this.FriendInfo);
		nResult = XDR.Translator.Serializer.LoadInt(stream);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求屏蔽好友
public sealed class Cmd_HorseRace_Block_Friend_Req : XDR.IMessage
{
	/// <summary>
	/// Asks to block a user, naming them by number and nickname in the same layout as the add
	/// request.
	/// </summary>
	public const Int32 nMsgID = 154937770;
	private bool	bSubMessageFlag;
	
	public Int64 llBlockUserNo;
	public string strBlockNickName;
	public Cmd_HorseRace_Block_Friend_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Block_Friend_Req";
	}
	
	/// <summary>
	/// Sums the optional ID, the 64-bit user number and the nickname string, in the order Save
	/// writes them.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetLongLength(llBlockUserNo);
		nSize += Serializer.GetStringLength(strBlockNickName, string.Empty);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveLong(stream, llBlockUserNo);
		XDR.Translator.Serializer.SaveString(stream, strBlockNickName, string.Empty);
		
	}
	
	/// <summary>
	/// Reads the 64-bit number and then the nickname, mirroring Save.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Block_Friend_Req.Load() - Invalid message identifier");
		}

		llBlockUserNo = XDR.Translator.Serializer.LoadLong(stream);
		strBlockNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求屏蔽好友响应
public sealed class Cmd_HorseRace_Block_Friend_Ans : XDR.IMessage
{
	/// <summary>
	/// Answer to a block request with error code, error text and the blocked user's record.
	/// </summary>
	public const Int32 nMsgID = 172646378;
	private bool	bSubMessageFlag;
	
	public Int32 nErrorCode;
	public string strErrorMessage;
	/// <summary>
	/// Built at construction so the length and write paths always have an object to measure and
	/// serialize.
	/// </summary>
	public HorseRace_FriendInfo FriendInfo = new HorseRace_FriendInfo();
	public Cmd_HorseRace_Block_Friend_Ans()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Block_Friend_Ans";
	}
	
	/// <summary>
	/// Sums the optional ID, the error code, the error string and the nested friend record, in
	/// write order.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetIntLength(nErrorCode);
		nSize += Serializer.GetStringLength(strErrorMessage, string.Empty);
		nSize += Serializer.GetMessageLength(this.FriendInfo);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);
		
		Serializer.SaveMessage(stream, this.FriendInfo);
		
	}
	
	/// <summary>
	/// Loads the error fields and then overwrites the existing FriendInfo object in place.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Block_Friend_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		XDR.Translator.Serializer.LoadMessage(stream, this.FriendInfo);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}

// 请求解除屏蔽好友
public sealed class Cmd_HorseRace_Unblock_Friend_Req : XDR.IMessage
{
	/// <summary>
	/// Asks to lift a block; same layout as the block request, a 64-bit number followed by a
	/// nickname string.
	/// </summary>
	public const Int32 nMsgID = 58393962;
	private bool	bSubMessageFlag;
	
	public Int64 llUnblockUserNo;
	public string strUnblockNickName;
	public Cmd_HorseRace_Unblock_Friend_Req()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return	nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_Unblock_Friend_Req";
	}
	
	/// <summary>
	/// Sums the optional ID, the 64-bit user number and the nickname string, in the order Save
	/// writes them.
	/// </summary>
	public override Int32 GetLength()
	{
		Int32	nSize = 0;

		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);

		nSize += Serializer.GetLongLength(llUnblockUserNo);
		nSize += Serializer.GetStringLength(strUnblockNickName, string.Empty);

		return	nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		XDR.Translator.Serializer.SaveLong(stream, llUnblockUserNo);
		XDR.Translator.Serializer.SaveString(stream, strUnblockNickName, string.Empty);
		
	}
	
	/// <summary>
	/// Mirrors Save; a mismatched ID throws before any field is assigned, leaving the old values in
	/// place.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (nMsgId != nMsgID)
				throw new	XDRException("Cmd_HorseRace_Unblock_Friend_Req.Load() - Invalid message identifier");
		}

		llUnblockUserNo = XDR.Translator.Serializer.LoadLong(stream);
		strUnblockNickName = XDR.Translator.Serializer.LoadString(stream, string.Empty);
		
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}	 
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}	 
}
