/*
 * Serialises a race result: a race number, a race order, three money totals and seven nested
 * prize-info records. GetLength, Save and Load walk the same fields in the same order, so the byte
 * count, the written bytes and the parsed bytes stay in step. Changing the order in one method but
 * not the others breaks the wire format. The identifier header is written and checked only when
 * the sub-message flag is false.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_BettingResult_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 17710058;
	public Int64 llRaceNo;
	public Int32 nRaceOrder;
	public Int64 llTotalMoney;
	public Int64 llTotalEarnMoney;
	public Int64 llPaybackMoney;
	/// <summary>
	/// The seven prize-info records are created up front because Load fills existing instances in
	/// place through LoadMessage rather than creating new ones, and Save writes whatever instance
	/// each field holds.
	/// </summary>
	public HorseRace_PrizeInfo ResultInfoW = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoP1 = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoP2 = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoP3 = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoQ = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoOE = new HorseRace_PrizeInfo();
	public HorseRace_PrizeInfo ResultInfoHL = new HorseRace_PrizeInfo();

	public Cmd_HorseRace_BettingResult_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_BettingResult_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Fields after the header are counted whether or not the sub-message flag is set; only the
		// identifier depends on it.
		nLength += Serializer.GetLongLength(llRaceNo);
		nLength += Serializer.GetIntLength(nRaceOrder);
		nLength += Serializer.GetLongLength(llTotalMoney);
		nLength += Serializer.GetLongLength(llTotalEarnMoney);
		nLength += Serializer.GetLongLength(llPaybackMoney);
		nLength += Serializer.GetMessageLength(ResultInfoW);
		nLength += Serializer.GetMessageLength(ResultInfoP1);
		nLength += Serializer.GetMessageLength(ResultInfoP2);
		nLength += Serializer.GetMessageLength(ResultInfoP3);
		nLength += Serializer.GetMessageLength(ResultInfoQ);
		nLength += Serializer.GetMessageLength(ResultInfoOE);
		nLength += Serializer.GetMessageLength(ResultInfoHL);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llRaceNo);
		Serializer.SaveInt(stream, nRaceOrder);
		Serializer.SaveLong(stream, llTotalMoney);
		Serializer.SaveLong(stream, llTotalEarnMoney);
		Serializer.SaveLong(stream, llPaybackMoney);
		// Nested records are written in field order W, P1, P2, P3, Q, OE, HL, which is the same
		// order Load reads them in.
		Serializer.SaveMessage(stream, ResultInfoW);
		Serializer.SaveMessage(stream, ResultInfoP1);
		Serializer.SaveMessage(stream, ResultInfoP2);
		Serializer.SaveMessage(stream, ResultInfoP3);
		Serializer.SaveMessage(stream, ResultInfoQ);
		Serializer.SaveMessage(stream, ResultInfoOE);
		Serializer.SaveMessage(stream, ResultInfoHL);

	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_BettingResult_Sig.Load() - Invalid message identifier");
			}
		}
		// Fields are read only after the identifier check passes, so a rejected stream leaves
		// every field unchanged.
		llRaceNo = Serializer.LoadLong(stream);
		nRaceOrder = Serializer.LoadInt(stream);
		llTotalMoney = Serializer.LoadLong(stream);
		llTotalEarnMoney = Serializer.LoadLong(stream);
		llPaybackMoney = Serializer.LoadLong(stream);
		Serializer.LoadMessage(stream, ResultInfoW);
		Serializer.LoadMessage(stream, ResultInfoP1);
		Serializer.LoadMessage(stream, ResultInfoP2);
		Serializer.LoadMessage(stream, ResultInfoP3);
		Serializer.LoadMessage(stream, ResultInfoQ);
		Serializer.LoadMessage(stream, ResultInfoOE);
		Serializer.LoadMessage(stream, ResultInfoHL);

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
