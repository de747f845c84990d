/*
 * Serialises a signal carrying two 64-bit counts, llRefundTicketCount and llTotalHorseTicket,
 * after an optional big-endian identifier.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_RefundBettingHorseTicket_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 81497178;
	public Int64 llRefundTicketCount;
	public Int64 llTotalHorseTicket;

	public Cmd_HorseRace_RefundBettingHorseTicket_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_RefundBettingHorseTicket_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Both counts are 64-bit, so each uses the long-length helper. With the sub-message flag
		// set, the total is just these two lengths.
		nLength += Serializer.GetLongLength(llRefundTicketCount);
		nLength += Serializer.GetLongLength(llTotalHorseTicket);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// Save writes the refund count before the total, and Load reads them back in the same
		// order.
		Serializer.SaveLong(stream, llRefundTicketCount);
		Serializer.SaveLong(stream, llTotalHorseTicket);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched identifier throws before either count is read, leaving both fields at
			// their previous values.
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_RefundBettingHorseTicket_Sig.Load() - Invalid message identifier");
			}
		}
		llRefundTicketCount = Serializer.LoadLong(stream);
		llTotalHorseTicket = Serializer.LoadLong(stream);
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
