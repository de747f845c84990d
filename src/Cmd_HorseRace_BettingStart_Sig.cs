/*
 * Serialises a message carrying two 64-bit time values, llTotalTm and llElapsedTm, after an
 * optional big-endian identifier header that is omitted when the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_BettingStart_Sig : IMessage
{
	private bool bSubMessageFlag;

	public const Int32 nMsgID = 6275002;
	public Int64 llTotalTm;
	public Int64 llElapsedTm;

	public Cmd_HorseRace_BettingStart_Sig()
	{
		bSubMessageFlag = false;
	}

	public override Int32 GetID()
	{
		return nMsgID;
	}

	public override String GetName()
	{
		return "Cmd_HorseRace_BettingStart_Sig";
	}

	public override Int32 GetLength()
	{
		Int32 nLength = 0;
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(llTotalTm);
		nLength += Serializer.GetLongLength(llElapsedTm);
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		// The total is written first and the elapsed value second, and Load reads them in that
		// order, so swapping them on one side swaps their meanings on the receiving end.
		Serializer.SaveLong(stream, llTotalTm);
		Serializer.SaveLong(stream, llElapsedTm);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// The identifier is converted from network order before the comparison, matching the
			// HostToNetworkOrder used in Save.
			Int32 nMsgIDRead = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgIDRead != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_BettingStart_Sig.Load() - Invalid message identifier");
			}
		}
		llTotalTm = Serializer.LoadLong(stream);
		llElapsedTm = Serializer.LoadLong(stream);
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
