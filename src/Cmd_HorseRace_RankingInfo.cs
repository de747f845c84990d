/*
 * Holds the ranking request and answer messages plus a reward-info signal, each a sealed IMessage
 * that turns its public fields into a byte stream and back. Every class uses the same layout:
 * unless the sub-message flag is set, a four-byte big-endian message identifier comes first, then
 * the fields in declaration order through Serializer. Each list is written as a four-byte
 * big-endian count followed by its elements saved as nested messages. GetLength, Save and Load
 * must walk the fields in the same order, because the reader finds each field only by its position
 * in the stream. Load clears each list before refilling it, so reusing an instance replaces
 * earlier contents rather than appending to them.
 */
using System;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;

public sealed class Cmd_HorseRace_MyRankingInfo_Req : IMessage
{
	/// <summary>
	/// Written ahead of the body when the message is sent on its own; Load rejects any other value
	/// with XDRException.
	/// </summary>
	public const int nMsgID = 143998890;
	/// <summary>
	/// When true, the message sits inside another message and neither writes nor expects its
	/// identifier, so sender and receiver must set it the same way.
	/// </summary>
	private bool bSubMessageFlag;


	/// <summary>
	/// Starts as a standalone message, so the identifier is written and checked unless
	/// SetSubMessageFlag(true) is called before GetLength, Save or Load.
	/// </summary>
	public
	Cmd_HorseRace_MyRankingInfo_Req()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_MyRankingInfo_Req";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		// With no fields, the size is just the identifier's length, or zero when the flag is set.
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// BinaryReader.ReadInt32 reads little-endian, so NetworkToHostOrder converts back from
			// the big-endian order Save used; a stream shorter than four bytes throws
			// EndOfStreamException here.
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_MyRankingInfo_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_MyRankingInfo_Req.Load() - Invalid message identifier");
			}
		}
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Must be called before GetLength, Save or Load, since all three branch on this flag.
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class Cmd_HorseRace_MyRankingInfo_Ans : IMessage
{
	public const int nMsgID = 55862282;
	private bool bSubMessageFlag;

	/// <summary>
	/// Read and written before the ranking list, so it always comes first after the identifier.
	/// </summary>
	public int nResult;
	/// <summary>
	/// Initialized here so GetLength and Save see an empty list rather than null; Load clears and
	/// refills this same list instance.
	/// </summary>
	public List<HorseRace_MyRankingInfo> vecMyRankingInfo = new List<HorseRace_MyRankingInfo>();

	public
	Cmd_HorseRace_MyRankingInfo_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_MyRankingInfo_Ans";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nResult);
		nSize += sizeof(int);	// vecMyRankingInfo의 개수
		foreach (IMessage MyRankingInfo in vecMyRankingInfo)
		{
			// Each entry adds its own serialized length, so with an empty list this section is
			// only the four-byte count.
			nSize += Serializer.GetMessageLength(MyRankingInfo);
		}
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nResult);
		// The count is written directly as a big-endian Int32 rather than through Serializer,
		// which is why GetLength counts a fixed sizeof(int) and Load reads it with a raw
		// ReadInt32.
		stream.Write(IPAddress.HostToNetworkOrder(vecMyRankingInfo.Count));
		foreach (IMessage MyRankingInfo in vecMyRankingInfo)
		{
			Serializer.SaveMessage(stream, MyRankingInfo);
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_MyRankingInfo_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_MyRankingInfo_Ans.Load() - Invalid message identifier");
			}
		}
		nResult = Serializer.LoadInt(stream);
		// Clearing first makes Load replace any entries left from earlier use of this instance
		// instead of appending to them.
		vecMyRankingInfo.Clear();
		// A zero or negative count makes the loop skip, leaving the list empty.
		int vecMyRankingInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecMyRankingInfoCount; i++)
		{
			// Each entry gets a fresh object that LoadMessage fills from the stream, so no two
			// list elements share an instance.
			HorseRace_MyRankingInfo temp = new HorseRace_MyRankingInfo();
			Serializer.LoadMessage(stream, temp);
			vecMyRankingInfo.Add(temp);
		}
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class Cmd_HorseRace_UserRankingList_Req : IMessage
{
	public const int nMsgID = 138923338;
	private bool bSubMessageFlag;

	/// <summary>
	/// The four request parameters go on the wire in this order, and nothing in the stream names
	/// them, so Save and Load must keep the same sequence.
	/// </summary>
	public int nRankingType;
	public int nRankingSubType;
	public int nStartRank;
	public int nCount;

	public
	Cmd_HorseRace_UserRankingList_Req()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_UserRankingList_Req";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nRankingType);
		nSize += Serializer.GetIntLength(nRankingSubType);
		nSize += Serializer.GetIntLength(nStartRank);
		nSize += Serializer.GetIntLength(nCount);
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nRankingType);
		Serializer.SaveInt(stream, nRankingSubType);
		Serializer.SaveInt(stream, nStartRank);
		Serializer.SaveInt(stream, nCount);
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_UserRankingList_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserRankingList_Req.Load() - Invalid message identifier");
			}
		}
		nRankingType = Serializer.LoadInt(stream);
		nRankingSubType = Serializer.LoadInt(stream);
		nStartRank = Serializer.LoadInt(stream);
		nCount = Serializer.LoadInt(stream);
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class Cmd_HorseRace_UserRankingList_Ans : IMessage
{
	public const int nMsgID = 30176394;
	private bool bSubMessageFlag;

	public int nResult;
	/// <summary>
	/// Carries ranking type, sub-type and start rank under the same names as the request's fields,
	/// all written after nResult and before the list.
	/// </summary>
	public int nRankingType;
	public int nRankingSubType;
	public int nStartRank;
	public List<HorseRace_RankingInfo> vecRankingInfo = new List<HorseRace_RankingInfo>();

	public
	Cmd_HorseRace_UserRankingList_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_UserRankingList_Ans";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nResult);
		nSize += Serializer.GetIntLength(nRankingType);
		nSize += Serializer.GetIntLength(nRankingSubType);
		nSize += Serializer.GetIntLength(nStartRank);
		nSize += sizeof(int);	// vecRankingInfo의 개수
		foreach (IMessage RankingInfo in vecRankingInfo)
		{
			nSize += Serializer.GetMessageLength(RankingInfo);
		}
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nResult);
		Serializer.SaveInt(stream, nRankingType);
		Serializer.SaveInt(stream, nRankingSubType);
		Serializer.SaveInt(stream, nStartRank);
		// Raw big-endian count, matching the sizeof(int) in GetLength and the ReadInt32 in Load.
		stream.Write(IPAddress.HostToNetworkOrder(vecRankingInfo.Count));
		foreach (IMessage RankingInfo in vecRankingInfo)
		{
			Serializer.SaveMessage(stream, RankingInfo);
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_UserRankingList_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserRankingList_Ans.Load() - Invalid message identifier");
			}
		}
		nResult = Serializer.LoadInt(stream);
		nRankingType = Serializer.LoadInt(stream);
		nRankingSubType = Serializer.LoadInt(stream);
		nStartRank = Serializer.LoadInt(stream);
		// Cleared only after the four ints are read, so an exception in those reads leaves the old
		// entries in place.
		vecRankingInfo.Clear();
		int vecRankingInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecRankingInfoCount; i++)
		{
			HorseRace_RankingInfo temp = new HorseRace_RankingInfo();
			Serializer.LoadMessage(stream, temp);
			vecRankingInfo.Add(temp);
		}
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class Cmd_HorseRace_RankingReward_Req : IMessage
{
	public const int nMsgID = 98057002;
	private bool bSubMessageFlag;

	/// <summary>
	/// The only field, so a standalone request is just the identifier followed by this int.
	/// </summary>
	public int nRankingType;

	public
	Cmd_HorseRace_RankingReward_Req()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_RankingReward_Req";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nRankingType);
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nRankingType);
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_RankingReward_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_RankingReward_Req.Load() - Invalid message identifier");
			}
		}
		nRankingType = Serializer.LoadInt(stream);
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class Cmd_HorseRace_RankingReward_Ans : IMessage
{
	public const int nMsgID = 67795562;
	private bool bSubMessageFlag;

	/// <summary>
	/// First field after the identifier; this answer uses nErrorNo where the other answers here use
	/// nResult.
	/// </summary>
	public int nErrorNo;
	public int nRankingType;
	/// <summary>
	/// Allocated up front because Load fills this existing object in place rather than creating a
	/// new one, and GetLength and Save use it without a null check.
	/// </summary>
	public HorseRace_RankingRewardInfo clRewardInfo = new HorseRace_RankingRewardInfo();
	/// <summary>
	/// A 64-bit field, sized with GetLongLength and written with SaveLong, and the last item in the
	/// stream.
	/// </summary>
	public long nOverCount;

	public
	Cmd_HorseRace_RankingReward_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_RankingReward_Ans";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nErrorNo);
		nSize += Serializer.GetIntLength(nRankingType);
		// The nested reward info reports its own length, so this message's size varies with that
		// object's contents.
		nSize += Serializer.GetMessageLength(clRewardInfo);
		nSize += Serializer.GetLongLength(nOverCount);
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nErrorNo);
		Serializer.SaveInt(stream, nRankingType);
		Serializer.SaveMessage(stream, clRewardInfo);
		Serializer.SaveLong(stream, nOverCount);
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_RankingReward_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_RankingReward_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorNo = Serializer.LoadInt(stream);
		nRankingType = Serializer.LoadInt(stream);
		// Loads into the current clRewardInfo instance, so any reference held to it elsewhere sees
		// the new values.
		Serializer.LoadMessage(stream, clRewardInfo);
		nOverCount = Serializer.LoadLong(stream);
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};

public sealed class Cmd_HorseRace_RankingRewardInfo_Sig : IMessage
{
	public const int nMsgID = 152391434;
	private bool bSubMessageFlag;

	/// <summary>
	/// Three lists of the same element type, serialized in the order EarnMoney, Money, Carrot, each
	/// with its own count prefix.
	/// </summary>
	public List<HorseRace_RankingRewardInfo> vecRankingRewardInfoEarnMoney = new List<HorseRace_RankingRewardInfo>();
	public List<HorseRace_RankingRewardInfo> vecRankingRewardInfoMoney = new List<HorseRace_RankingRewardInfo>();
	public List<HorseRace_RankingRewardInfo> vecRankingRewardInfoCarrot = new List<HorseRace_RankingRewardInfo>();

	public
	Cmd_HorseRace_RankingRewardInfo_Sig()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_RankingRewardInfo_Sig";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		// For example, with 2, 0 and 1 entries the three counts add 12 bytes, on top of the
		// identifier and the three entries' own lengths.
		nSize += sizeof(int);	// vecRankingRewardInfoEarnMoney의 개수
		foreach (IMessage RankingRewardInfoEarnMoney in vecRankingRewardInfoEarnMoney)
		{
			nSize += Serializer.GetMessageLength(RankingRewardInfoEarnMoney);
		}
		nSize += sizeof(int);	// vecRankingRewardInfoMoney의 개수
		foreach (IMessage RankingRewardInfoMoney in vecRankingRewardInfoMoney)
		{
			nSize += Serializer.GetMessageLength(RankingRewardInfoMoney);
		}
		nSize += sizeof(int);	// vecRankingRewardInfoCarrot의 개수
		foreach (IMessage RankingRewardInfoCarrot in vecRankingRewardInfoCarrot)
		{
			nSize += Serializer.GetMessageLength(RankingRewardInfoCarrot);
		}
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The list order here must match both GetLength and Load, since the three sections look
		// alike in the stream and are told apart only by position.
		stream.Write(IPAddress.HostToNetworkOrder(vecRankingRewardInfoEarnMoney.Count));
		foreach (IMessage RankingRewardInfoEarnMoney in vecRankingRewardInfoEarnMoney)
		{
			Serializer.SaveMessage(stream, RankingRewardInfoEarnMoney);
		}
		stream.Write(IPAddress.HostToNetworkOrder(vecRankingRewardInfoMoney.Count));
		foreach (IMessage RankingRewardInfoMoney in vecRankingRewardInfoMoney)
		{
			Serializer.SaveMessage(stream, RankingRewardInfoMoney);
		}
		stream.Write(IPAddress.HostToNetworkOrder(vecRankingRewardInfoCarrot.Count));
		foreach (IMessage RankingRewardInfoCarrot in vecRankingRewardInfoCarrot)
		{
			Serializer.SaveMessage(stream, RankingRewardInfoCarrot);
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_RankingRewardInfo_Sig.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_RankingRewardInfo_Sig.Load() - Invalid message identifier");
			}
		}
		// Each list is cleared just before its own count is read, so an exception partway through
		// leaves earlier lists refilled and later ones unchanged.
		vecRankingRewardInfoEarnMoney.Clear();
		int vecRankingRewardInfoEarnMoneyCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecRankingRewardInfoEarnMoneyCount; i++)
		{
			HorseRace_RankingRewardInfo temp = new HorseRace_RankingRewardInfo();
			Serializer.LoadMessage(stream, temp);
			vecRankingRewardInfoEarnMoney.Add(temp);
		}
		vecRankingRewardInfoMoney.Clear();
		int vecRankingRewardInfoMoneyCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecRankingRewardInfoMoneyCount; i++)
		{
			HorseRace_RankingRewardInfo temp = new HorseRace_RankingRewardInfo();
			Serializer.LoadMessage(stream, temp);
			vecRankingRewardInfoMoney.Add(temp);
		}
		vecRankingRewardInfoCarrot.Clear();
		int vecRankingRewardInfoCarrotCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < vecRankingRewardInfoCarrotCount; i++)
		{
			HorseRace_RankingRewardInfo temp = new HorseRace_RankingRewardInfo();
			Serializer.LoadMessage(stream, temp);
			vecRankingRewardInfoCarrot.Add(temp);
		}
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
