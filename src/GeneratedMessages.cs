/*
 * Serializes horse-race request, answer and signal messages to and from binary streams, with one
 * sealed IMessage class per message. Every class follows one pattern: a constant message ID, a
 * private sub-message flag, public payload fields, and GetLength, Save and Load methods that visit
 * the fields in one fixed order. Save writes the ID in network byte order unless the flag is set,
 * then writes each field through the XDR.Translator.Serializer helpers. Load reads the same
 * sequence back and throws XDRException when the ID differs. List fields go out as a four-byte
 * count followed by each element as a nested message, and the writing and reading sides must set
 * the flag the same way because it decides whether the ID header exists at all.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using XDR;

/// <summary>
/// Carries no payload fields, so its whole encoding is the ID header; with the sub-message flag
/// set, GetLength returns 0 and Save and Load touch no bytes.
/// </summary>
public sealed class Cmd_HorseRace_ChannelJackpotInfo_Req : IMessage
{
	/// <summary>
	/// Load rejects any incoming ID other than this value, so it must match the number the peer
	/// writes for this message; GetID returns the same constant.
	/// </summary>
	public const int nMsgID = 20473594;
	/// <summary>
	/// Starts false in the constructor, so a standalone message carries its ID header; when true,
	/// GetLength, Save and Load all skip the header together, which keeps the three in step.
	/// </summary>
	private bool bSubMessageFlag;
	
	public Cmd_HorseRace_ChannelJackpotInfo_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_ChannelJackpotInfo_Req"; }
	
	/// <summary>
	/// Adds up the same items Save writes, in the same order, so the result tracks the encoding
	/// Save produces; here that is only the header, and 0 when the flag is set.
	/// </summary>
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			// HostToNetworkOrder puts the ID into network byte order before the four-byte write,
			// and Load reverses this with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// The local nMsgID hides the class constant, so the comparison below names the class
			// to reach the constant; if the exception is thrown, four bytes have already been
			// consumed from the stream.
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_ChannelJackpotInfo_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_ChannelJackpotInfo_Req.Load() - Invalid message identifier");
		}
		
	}

	/// <summary>
	/// Set this before calling GetLength, Save or Load, since each method reads the flag at call
	/// time to decide on the header.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


/// <summary>
/// The answer adds one int and three long amounts after the header, in a fixed order shared by
/// GetLength, Save and Load.
/// </summary>
public sealed class Cmd_HorseRace_ChannelJackpotInfo_Ans : IMessage
{
	public const int nMsgID = 201557546;
	private bool bSubMessageFlag;
	public Int32 nChannelLevel;
	public Int64 llAmateurJackpotMoney;
	public Int64 llProJackpotMoney;
	public Int64 llMasterJackpotMoney;

	public Cmd_HorseRace_ChannelJackpotInfo_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_ChannelJackpotInfo_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The field order here is level, amateur, pro, master, matching Save and Load; moving or
		// adding a field in only one of the three methods shifts every later value on the reading
		// side.
		length += XDR.Translator.Serializer.GetIntLength(nChannelLevel);
		length += XDR.Translator.Serializer.GetLongLength(llAmateurJackpotMoney);
		length += XDR.Translator.Serializer.GetLongLength(llProJackpotMoney);
		length += XDR.Translator.Serializer.GetLongLength(llMasterJackpotMoney);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Each value goes through the serializer's int or long helper, and Load must call the Load
		// helper of the same width at the same position.
		XDR.Translator.Serializer.SaveInt(stream, nChannelLevel);
		XDR.Translator.Serializer.SaveLong(stream, llAmateurJackpotMoney);
		XDR.Translator.Serializer.SaveLong(stream, llProJackpotMoney);
		XDR.Translator.Serializer.SaveLong(stream, llMasterJackpotMoney);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID stops the load before any payload field is assigned, so the fields
			// keep whatever values they held before the call.
			if (nMsgID != Cmd_HorseRace_ChannelJackpotInfo_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_ChannelJackpotInfo_Ans.Load() - Invalid message identifier");
		}
		// Fields are assigned one at a time in the order Save wrote them, so if a read throws
		// partway through, the fields before it already hold new values.
		nChannelLevel = XDR.Translator.Serializer.LoadInt(stream);
		llAmateurJackpotMoney = XDR.Translator.Serializer.LoadLong(stream);
		llProJackpotMoney = XDR.Translator.Serializer.LoadLong(stream);
		llMasterJackpotMoney = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 채팅 요청
// CMD_HORSERACE_CHAT_REQ
public sealed class Cmd_HorseRace_Chat_Req : IMessage
{
	/// <summary>
	/// The ID checked by Load for the chat request; the only payload after it is one string.
	/// </summary>
	public const int nMsgID = 81129818;
	private bool bSubMessageFlag;
	public String strChatMsg;

	public Cmd_HorseRace_Chat_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Chat_Req"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// GetStringLength gets the same String.Empty second argument that SaveString and
		// LoadString get, which keeps the measured length in step with what is written and read
		// for this field.
		length += XDR.Translator.Serializer.GetStringLength(strChatMsg, String.Empty);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveString(stream, strChatMsg, String.Empty);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Chat_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_Chat_Req.Load() - Invalid message identifier");
		}
		strChatMsg = XDR.Translator.Serializer.LoadString(stream, String.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 채팅 응답
// CMD_HORSERACE_CHAT_ANS
public sealed class Cmd_HorseRace_Chat_Ans : IMessage
{
	public const int nMsgID = 220543354;
	private bool bSubMessageFlag;
	/// <summary>
	/// The error code comes before the error text on the wire, and Save, Load and GetLength all use
	/// that order.
	/// </summary>
	public Int32 nErrorCode;
	public String strErrorMessage;

	public Cmd_HorseRace_Chat_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Chat_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		length += XDR.Translator.Serializer.GetStringLength(strErrorMessage, String.Empty);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, String.Empty);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// As in every Load here, the header check runs only when the flag is false, so a
			// nested copy of this answer starts directly at the error code.
			if (nMsgID != Cmd_HorseRace_Chat_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_Chat_Ans.Load() - Invalid message identifier");
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, String.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 채팅 활적
// CMD_HORSERACE_CHAT_SIG
public sealed class Cmd_HorseRace_Chat_Sig : IMessage
{
	/// <summary>
	/// The ID for the chat signal, which carries a channel number and then a list of chat entries.
	/// </summary>
	public const int nMsgID = 208273482;
	private bool bSubMessageFlag;
	public Int32 nChatChannelNo;
	/// <summary>
	/// Initialized at its declaration, so the list is not null on a fresh instance; Save's Count
	/// and GetLength's loop depend on that.
	/// </summary>
	public List<HorseRace_ChatMsgInfo > vecChatMsgInfo = new List<HorseRace_ChatMsgInfo>();

	public Cmd_HorseRace_Chat_Sig()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Chat_Sig"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetIntLength(nChatChannelNo);
		// These four bytes cover the element count that Save writes directly below, which no
		// per-element length includes. Example: with the flag false and two entries, the total is
		// the ID length, plus the channel length, plus 4, plus the two element lengths.
		length += sizeof(int); // extra vector<> space
		// Each element is measured as a nested message, so any change to HorseRace_ChatMsgInfo's
		// encoding also changes this total.
		foreach(IMessage msg in vecChatMsgInfo)
			length += XDR.Translator.Serializer.GetMessageLength(msg);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nChatChannelNo);
		// The count is written directly in network order rather than through SaveInt, and Load
		// reads it back the same direct way, so the two must be kept alike.
		stream.Write(IPAddress.HostToNetworkOrder(vecChatMsgInfo.Count));
		foreach(IMessage msg in vecChatMsgInfo)
			XDR.Translator.Serializer.SaveMessage(stream, msg);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Chat_Sig.nMsgID)
			throw new XDRException("Cmd_HorseRace_Chat_Sig.Load() - Invalid message identifier");
		}
		nChatChannelNo = XDR.Translator.Serializer.LoadInt(stream);
		
		{
			// Clearing first makes Load replace the list contents instead of appending to them
			// when an instance is reused.
			vecChatMsgInfo.Clear();
			// A count of zero or a negative value skips the loop and leaves the list empty.
			int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < count; i++)
			{
				// Each iteration creates a new element, fills it in place with LoadMessage and
				// appends it, so entries keep the order in which they were written.
				HorseRace_ChatMsgInfo msg = new HorseRace_ChatMsgInfo();
				XDR.Translator.Serializer.LoadMessage(stream, msg);
				vecChatMsgInfo.Add(msg);
			}
		}
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 채팅 채널 리스트 요청
// CMD_HORSERACE_CHATCHANNELLIST_REQ
public sealed class Cmd_HorseRace_ChatChannelList_Req : IMessage
{
	/// <summary>
	/// A header-only request: as with the jackpot request, nothing follows the ID.
	/// </summary>
	public const int nMsgID = 149801706;
	private bool bSubMessageFlag;
	
	public Cmd_HorseRace_ChatChannelList_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_ChatChannelList_Req"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_ChatChannelList_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_ChatChannelList_Req.Load() - Invalid message identifier");
		}
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 채팅 채널 리스트 응답
// CMD_HORSERACE_CHATCHANNELLIST_ANS
public sealed class Cmd_HorseRace_ChatChannelList_Ans : IMessage
{
	public const int nMsgID = 199943562;
	private bool bSubMessageFlag;
	/// <summary>
	/// Initialized at its declaration, so an answer with no categories still writes a count of 0
	/// and reads back as an empty list.
	/// </summary>
	public List<HorseRace_ChatChannelCategoryInfo > vecChatChannelCategoryList = new List<HorseRace_ChatChannelCategoryInfo>();

	public Cmd_HorseRace_ChatChannelList_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_ChatChannelList_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Accounts for the four-byte category count written in Save; each category's length comes
		// from GetMessageLength on the nested message.
		length += sizeof(int); // extra vector<> space
		foreach(IMessage msg in vecChatChannelCategoryList)
			length += XDR.Translator.Serializer.GetMessageLength(msg);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The count goes first, then each category through SaveMessage; Load reads the count and
		// then creates and loads that many HorseRace_ChatChannelCategoryInfo instances.
		stream.Write(IPAddress.HostToNetworkOrder(vecChatChannelCategoryList.Count));
		foreach(IMessage msg in vecChatChannelCategoryList)
			XDR.Translator.Serializer.SaveMessage(stream, msg);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_ChatChannelList_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_ChatChannelList_Ans.Load() - Invalid message identifier");
		}
		
		{
			// Cleared before reading, so a reused instance holds only the categories from this
			// stream.
			vecChatChannelCategoryList.Clear();
			int count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A count of zero or less leaves the list empty.
			for (int i = 0; i < count; i++)
			{
				HorseRace_ChatChannelCategoryInfo msg = new HorseRace_ChatChannelCategoryInfo();
				XDR.Translator.Serializer.LoadMessage(stream, msg);
				vecChatChannelCategoryList.Add(msg);
			}
		}
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 귓속말 요청
// CMD_HORSERACE_WHISPER_REQ
public sealed class Cmd_HorseRace_Whisper_Req : IMessage
{
	public const int nMsgID = 205795706;
	private bool bSubMessageFlag;
	/// <summary>
	/// The nickname is written before the message text. Both are strings, so swapping their order
	/// in only one method would not fail to parse; it would silently exchange the two values on the
	/// other side.
	/// </summary>
	public String strNickName;
	public String strWhisperMsg;

	public Cmd_HorseRace_Whisper_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Whisper_Req"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The two string lengths are added in the same nickname-then-message order that Save and
		// Load use.
		length += XDR.Translator.Serializer.GetStringLength(strNickName, String.Empty);
		length += XDR.Translator.Serializer.GetStringLength(strWhisperMsg, String.Empty);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveString(stream, strNickName, String.Empty);
		XDR.Translator.Serializer.SaveString(stream, strWhisperMsg, String.Empty);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Whisper_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_Whisper_Req.Load() - Invalid message identifier");
		}
		strNickName = XDR.Translator.Serializer.LoadString(stream, String.Empty);
		strWhisperMsg = XDR.Translator.Serializer.LoadString(stream, String.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 귓속말 응답
// CMD_HORSERACE_WHISPER_ANS
public sealed class Cmd_HorseRace_Whisper_Ans : IMessage
{
	public const int nMsgID = 178264058;
	private bool bSubMessageFlag;
	/// <summary>
	/// Same layout as the chat answer: the error code, then the error text, after the header.
	/// </summary>
	public Int32 nErrorCode;
	public String strErrorMessage;

	public Cmd_HorseRace_Whisper_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Whisper_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		length += XDR.Translator.Serializer.GetStringLength(strErrorMessage, String.Empty);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, String.Empty);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Whisper_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_Whisper_Ans.Load() - Invalid message identifier");
		}
		// The error code is read before the text, mirroring Save; reading the text first would
		// treat the code's bytes as part of the string.
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, String.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 공지 메시지 요청
// CMD_HORSERACE_ANNOUNCEMENT_REQ
public sealed class Cmd_HorseRace_Announcement_Req : IMessage
{
	public const int nMsgID = 50317226;
	private bool bSubMessageFlag;
	/// <summary>
	/// The single string payload follows the header directly.
	/// </summary>
	public String strAnnouncementMsg;

	public Cmd_HorseRace_Announcement_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Announcement_Req"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetStringLength(strAnnouncementMsg, String.Empty);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveString(stream, strAnnouncementMsg, String.Empty);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Announcement_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_Announcement_Req.Load() - Invalid message identifier");
		}
		strAnnouncementMsg = XDR.Translator.Serializer.LoadString(stream, String.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 공지 메시지 응답
// CMD_HORSERACE_ANNOUNCEMENT_ANS
public sealed class Cmd_HorseRace_Announcement_Ans : IMessage
{
	public const int nMsgID = 216809738;
	private bool bSubMessageFlag;
	/// <summary>
	/// The error code and text come first, followed by the two counts.
	/// </summary>
	public Int32 nErrorCode;
	public String strErrorMessage;
	public Int32 nAnnouncementTicketCount;
	public Int32 nWaitMsgCount;

	public Cmd_HorseRace_Announcement_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Announcement_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The order is error code, error text, ticket count, wait count: three ints and one
		// string. With the flag false, the total is the header length plus three int lengths plus
		// one string length.
		length += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		length += XDR.Translator.Serializer.GetStringLength(strErrorMessage, String.Empty);
		length += XDR.Translator.Serializer.GetIntLength(nAnnouncementTicketCount);
		length += XDR.Translator.Serializer.GetIntLength(nWaitMsgCount);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, String.Empty);
		XDR.Translator.Serializer.SaveInt(stream, nAnnouncementTicketCount);
		XDR.Translator.Serializer.SaveInt(stream, nWaitMsgCount);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Announcement_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_Announcement_Ans.Load() - Invalid message identifier");
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, String.Empty);
		// Both counts are ints, so reordering them in only one method would go unnoticed on
		// reading; the values would simply swap.
		nAnnouncementTicketCount = XDR.Translator.Serializer.LoadInt(stream);
		nWaitMsgCount = XDR.Translator.Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 공지 티켓 살래
// CMD_HORSERACE_BUY_ANNOUNCEMENTTICKET_REQ
public sealed class Cmd_HorseRace_Buy_AnnouncementTicket_Req : IMessage
{
	/// <summary>
	/// A header-only request with no payload fields.
	/// </summary>
	public const int nMsgID = 81336762;
	private bool bSubMessageFlag;
	
	public Cmd_HorseRace_Buy_AnnouncementTicket_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Buy_AnnouncementTicket_Req"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		
		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Buy_AnnouncementTicket_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_Buy_AnnouncementTicket_Req.Load() - Invalid message identifier");
		}
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 공지 티켓 살래
// CMD_HORSERACE_BUY_ANNOUNCEMENTTICKET_ANS
public sealed class Cmd_HorseRace_Buy_AnnouncementTicket_Ans : IMessage
{
	public const int nMsgID = 13049114;
	private bool bSubMessageFlag;
	public Int32 nErrorCode;
	public String strErrorMessage;
	/// <summary>
	/// The gem count follows the error fields and comes before the ticket count.
	/// </summary>
	public Int32 nGemCount;
	public Int32 nAnnouncementTicketCount;

	public Cmd_HorseRace_Buy_AnnouncementTicket_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_Buy_AnnouncementTicket_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Two ints follow the error text. Because both are ints, swapping them in only one method
		// would not be detected; the values would just be exchanged.
		length += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		length += XDR.Translator.Serializer.GetStringLength(strErrorMessage, String.Empty);
		length += XDR.Translator.Serializer.GetIntLength(nGemCount);
		length += XDR.Translator.Serializer.GetIntLength(nAnnouncementTicketCount);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, String.Empty);
		XDR.Translator.Serializer.SaveInt(stream, nGemCount);
		XDR.Translator.Serializer.SaveInt(stream, nAnnouncementTicketCount);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Buy_AnnouncementTicket_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_Buy_AnnouncementTicket_Ans.Load() - Invalid message identifier");
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, String.Empty);
		// Read in the same position Save writes it, after the error text and before the ticket
		// count.
		nGemCount = XDR.Translator.Serializer.LoadInt(stream);
		nAnnouncementTicketCount = XDR.Translator.Serializer.LoadInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 비밀 대화 요청
// CMD_HORSERACE_PRIVATECHAT_REQ
public sealed class Cmd_HorseRace_PrivateChat_Req : IMessage
{
	public const int nMsgID = 101533514;
	private bool bSubMessageFlag;
	/// <summary>
	/// A single long payload, measured, written and read with the long helpers rather than the int
	/// ones.
	/// </summary>
	public Int64 llTargetUserNo;

	public Cmd_HorseRace_PrivateChat_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_PrivateChat_Req"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		length += XDR.Translator.Serializer.GetLongLength(llTargetUserNo);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, llTargetUserNo);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_PrivateChat_Req.nMsgID)
			throw new XDRException("Cmd_HorseRace_PrivateChat_Req.Load() - Invalid message identifier");
		}
		llTargetUserNo = XDR.Translator.Serializer.LoadLong(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}


// 비밀 대화 응답
// CMD_HORSERACE_PRIVATECHAT_ANS
public sealed class Cmd_HorseRace_PrivateChat_Ans : IMessage
{
	public const int nMsgID = 145657482;
	private bool bSubMessageFlag;
	/// <summary>
	/// Unlike the other answers in this file, the target user number comes first, before the error
	/// code and text; Save, Load and GetLength all keep that order.
	/// </summary>
	public Int64 llTargetUserNo;
	public Int32 nErrorCode;
	public String strErrorMessage;

	public Cmd_HorseRace_PrivateChat_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int		GetID()		{ return nMsgID; }
	public override string	GetName()	{ return "Cmd_HorseRace_PrivateChat_Ans"; }
	
	public override int GetLength()
	{
		int length = 0;
		
		if (bSubMessageFlag == false)
		{
		length += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The long is measured first here, as in Save, so the total equals the header plus one
		// long, one int and one string length.
		length += XDR.Translator.Serializer.GetLongLength(llTargetUserNo);
		length += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		length += XDR.Translator.Serializer.GetStringLength(strErrorMessage, String.Empty);

		return length;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, llTargetUserNo);
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveString(stream, strErrorMessage, String.Empty);

	}
	
	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_PrivateChat_Ans.nMsgID)
			throw new XDRException("Cmd_HorseRace_PrivateChat_Ans.Load() - Invalid message identifier");
		}
		// The long is read first to match Save; reading the error code first would misalign every
		// value after it.
		llTargetUserNo = XDR.Translator.Serializer.LoadLong(stream);
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		strErrorMessage = XDR.Translator.Serializer.LoadString(stream, String.Empty);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
	public override bool GetSubMessageFlag() { return this.bSubMessageFlag; }
}
