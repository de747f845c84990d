/*
 * Defines two request and answer pairs for mission messages: each request carries only
 * nMissionType, and each answer carries nMissionType plus a list of
 * HorseRace_UserMissionRewardAllNodeInfo entries. Serialization follows one pattern: an optional
 * four-byte big-endian identifier, skipped when the sub-message flag is set, then
 * Serializer-encoded ints, then the list as a raw big-endian count followed by its entries as
 * nested messages. Load checks the identifier, throws XDRException on a mismatch, and rebuilds the
 * list from scratch. The two answer classes share the same layout and element type and differ only
 * in their identifiers, so that check is what tells their streams apart.
 */
using System;
using System.Net;
using XDR;
using XDR.Translator;
using System.Collections.Generic;

public sealed class Cmd_HorseRace_UserMissionRewardAll_Req : IMessage
{
	/// <summary>
	/// Load compares this value with the first four bytes of a standalone stream.
	/// </summary>
	public const int nMsgID = 135960874;
	private bool bSubMessageFlag;

	/// <summary>
	/// The only field, so a standalone request is the identifier followed by this value.
	/// </summary>
	public int nMissionType;

	public
	Cmd_HorseRace_UserMissionRewardAll_Req()
	{
		// Starts as a standalone message; a containing message must call SetSubMessageFlag(true)
		// before Save or Load to drop the identifier.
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
		return "Cmd_HorseRace_UserMissionRewardAll_Req";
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
		nSize += Serializer.GetIntLength(nMissionType);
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
		Serializer.SaveInt(stream, nMissionType);
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_UserMissionRewardAll_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserMissionRewardAll_Req.Load() - Invalid message identifier");
			}
		}
		nMissionType = Serializer.LoadInt(stream);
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

public sealed class Cmd_HorseRace_UserMissionRewardAll_Ans : IMessage
{
	/// <summary>
	/// A stream carrying the other answer's identifier fails here, even though the body layout is
	/// the same.
	/// </summary>
	public const int nMsgID = 648458;
	private bool bSubMessageFlag;

	public int nMissionType;
	/// <summary>
	/// Created with the object, so an answer with no entries still serializes as a zero count.
	/// </summary>
	public List<HorseRace_UserMissionRewardAllNodeInfo> vecMissionInfo = new List<HorseRace_UserMissionRewardAllNodeInfo>();

	public
	Cmd_HorseRace_UserMissionRewardAll_Ans()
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
		return "Cmd_HorseRace_UserMissionRewardAll_Ans";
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
		nSize += Serializer.GetIntLength(nMissionType);
		nSize += sizeof(int);	// vecMissionInfo의 개수
		foreach (IMessage MissionInfo in vecMissionInfo)
		{
			nSize += Serializer.GetMessageLength(MissionInfo);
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
		Serializer.SaveInt(stream, nMissionType);
		// Raw big-endian Int32 count, matching the fixed sizeof(int) in GetLength and the
		// ReadInt32 in Load.
		stream.Write(IPAddress.HostToNetworkOrder(vecMissionInfo.Count));
		foreach (IMessage MissionInfo in vecMissionInfo)
		{
			Serializer.SaveMessage(stream, MissionInfo);
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_UserMissionRewardAll_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserMissionRewardAll_Ans.Load() - Invalid message identifier");
			}
		}
		nMissionType = Serializer.LoadInt(stream);
		// Clearing before the count is read means a second Load on the same instance replaces the
		// entries instead of adding to them.
		vecMissionInfo.Clear();
		// A zero or negative count leaves the list empty, because the loop does not run.
		int nMissionInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nMissionInfoCount; i++)
		{
			// A new node per entry, filled in place by LoadMessage before it is added.
			HorseRace_UserMissionRewardAllNodeInfo temp = new HorseRace_UserMissionRewardAllNodeInfo();
			Serializer.LoadMessage(stream, temp);
			vecMissionInfo.Add(temp);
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


public sealed class Cmd_HorseRace_UserNoRewardMissionClear_Req : IMessage
{
	public const int nMsgID = 69015706;
	private bool bSubMessageFlag;

	/// <summary>
	/// Same single field as Cmd_HorseRace_UserMissionRewardAll_Req, so on the wire the two requests
	/// differ only by identifier.
	/// </summary>
	public int nMissionType;

	public
	Cmd_HorseRace_UserNoRewardMissionClear_Req()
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
		return "Cmd_HorseRace_UserNoRewardMissionClear_Req";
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
		nSize += Serializer.GetIntLength(nMissionType);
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
		Serializer.SaveInt(stream, nMissionType);
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_UserNoRewardMissionClear_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserNoRewardMissionClear_Req.Load() - Invalid message identifier");
			}
		}
		nMissionType = Serializer.LoadInt(stream);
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

public sealed class Cmd_HorseRace_UserNoRewardMissionClear_Ans : IMessage
{
	public const int nMsgID = 234625418;
	private bool bSubMessageFlag;

	public int nMissionType;
	/// <summary>
	/// Same element type as the reward-all answer, so entries are loaded by the same nested-message
	/// path.
	/// </summary>
	public List<HorseRace_UserMissionRewardAllNodeInfo> vecMissionInfo = new List<HorseRace_UserMissionRewardAllNodeInfo>();

	public
	Cmd_HorseRace_UserNoRewardMissionClear_Ans()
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
		return "Cmd_HorseRace_UserNoRewardMissionClear_Ans";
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
		nSize += Serializer.GetIntLength(nMissionType);
		nSize += sizeof(int);	// vecMissionInfo의 개수
		foreach (IMessage MissionInfo in vecMissionInfo)
		{
			nSize += Serializer.GetMessageLength(MissionInfo);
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
		Serializer.SaveInt(stream, nMissionType);
		// Count first, then each entry, the same order Load reads them in.
		stream.Write(IPAddress.HostToNetworkOrder(vecMissionInfo.Count));
		foreach (IMessage MissionInfo in vecMissionInfo)
		{
			Serializer.SaveMessage(stream, MissionInfo);
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_UserNoRewardMissionClear_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserNoRewardMissionClear_Ans.Load() - Invalid message identifier");
			}
		}
		nMissionType = Serializer.LoadInt(stream);
		vecMissionInfo.Clear();
		// A zero or negative count yields an empty list.
		int nMissionInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nMissionInfoCount; i++)
		{
			HorseRace_UserMissionRewardAllNodeInfo temp = new HorseRace_UserMissionRewardAllNodeInfo();
			Serializer.LoadMessage(stream, temp);
			vecMissionInfo.Add(temp);
		}
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		// Must be set the same way on both ends, since it decides whether the identifier is
		// written and checked.
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
