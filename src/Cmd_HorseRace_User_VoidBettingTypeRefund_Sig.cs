/*
 * Serialises a refund signal for a race: a race number, a total refund amount and a list of
 * refund-info records. The list is stored as a 4-byte big-endian count followed by each record,
 * the same layout that GetLength measures and Load parses.
 */
using System;
using System.IO;
using System.Net;

using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_User_VoidBettingTypeRefund_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 127957210;

	public Int64 llRaceNo;
	public Int64 llTotalRefundMoney;
	public List<VoidBettingRefundInfo> vecRefundInfo = new List<VoidBettingRefundInfo>();

	public Cmd_HorseRace_User_VoidBettingTypeRefund_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_User_VoidBettingTypeRefund_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(llRaceNo);
		nLength += Serializer.GetLongLength(llTotalRefundMoney);
		// The fixed 4 bytes cover the list count. With the flag set and three records, the length
		// is two long lengths plus 4 plus the three record lengths.
		nLength += sizeof(Int32);
		foreach (IMessage m in vecRefundInfo)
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
		Serializer.SaveLong(stream, llRaceNo);
		Serializer.SaveLong(stream, llTotalRefundMoney);
		stream.Write(IPAddress.HostToNetworkOrder(vecRefundInfo.Count));
		foreach (IMessage m in vecRefundInfo)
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
				throw new XDRException("Cmd_HorseRace_User_VoidBettingTypeRefund_Sig.Load() - Invalid message identifier");
			}
		}
		llRaceNo = Serializer.LoadLong(stream);
		llTotalRefundMoney = Serializer.LoadLong(stream);
		Int32 nRefundInfoCount;
		nRefundInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// The list is emptied before decoding so a reused instance holds exactly the records read.
		// A count of zero or less yields an empty list.
		vecRefundInfo.Clear();
		for (Int32 nIndex = 0; nIndex < nRefundInfoCount; ++nIndex)
		{
			// Each record gets a fresh instance, so the list entries are distinct objects.
			VoidBettingRefundInfo m = new VoidBettingRefundInfo();
			Serializer.LoadMessage(stream, m);
			vecRefundInfo.Add(m);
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
