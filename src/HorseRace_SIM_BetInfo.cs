/*
 * Holds betting totals and payout ratios for a race: six long bet sums, seven float dividend
 * ratios and a long prize amount, serialized in that order. GetLength, Save and Load list the same
 * fourteen fields, so a new field has to be added at the same position in all three and on the
 * peer. The sub-message flag is false from construction and decides whether the message ID is
 * written before the body and checked on reading.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_SIM_BetInfo : XDR.IMessage
{
	#region Constructor
	public HorseRace_SIM_BetInfo()
	{
		bSubMessageFlag = false;
	}
	#endregion

	#region Public Member Functions (XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_SIM_BetInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;

		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false) nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		
		//--------------//
		// Message Body //
		//--------------//
		nLength += XDR.Translator.Serializer.GetLongLength(i64TotalBetMoney);	// i64TotalBetMoney
		// Each long is sized with GetLongLength and written with SaveLong, and the two must agree
		// for every field, because a receiver learns nothing about widths from the bytes
		// themselves.
		nLength += XDR.Translator.Serializer.GetLongLength(i64WinBetMoney);	// i64WinBetMoney
		nLength += XDR.Translator.Serializer.GetLongLength(i64PlaceBetMoney);	// i64PlaceBetMoney
		nLength += XDR.Translator.Serializer.GetLongLength(i64QuinellaBetMoney);	// i64QuinellaBetMoney
		nLength += XDR.Translator.Serializer.GetLongLength(i64OddEvenBetMoney);	// i64OddEvenBetMoney
		nLength += XDR.Translator.Serializer.GetLongLength(i64HighLowBetMoney);	// i64HighLowBetMoney
		// Seven floats follow the six longs, and the float group ends before i64PrizeMoney, which
		// returns to long width; the type sequence is six longs, seven floats, then one long.
		nLength += XDR.Translator.Serializer.GetFloatLength(fWinDividendRatio);	// fWinDividendRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fPlace1DividendRatio);	// fPlace1DividendRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fPlace2DividendRatio);	// fPlace2DividendRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fPlace3DividendRatio);	// fPlace3DividendRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fQuinellaDividendRatio);	// fQuinellaDividendRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fOddEvenDividendRatio);	// fOddEvenDividendRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fHighLowDividendRatio);	// fHighLowDividendRatio
		// i64PrizeMoney comes last in all three methods even though it is a long like the first
		// six, so it cannot be moved up beside them without changing the wire layout.
		nLength += XDR.Translator.Serializer.GetLongLength(i64PrizeMoney);	// i64PrizeMoney

		//--------------------//
		// Return total bytes //
		//--------------------//
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		//--------------//
		// Message Body //
		//--------------//
		XDR.Translator.Serializer.SaveLong(stream, i64TotalBetMoney);	// i64TotalBetMoney
		// The write order must mirror GetLength, because the peer's Load reads values by position;
		// swapping two longs here would not fail, but would exchange their values on the other
		// side.
		XDR.Translator.Serializer.SaveLong(stream, i64WinBetMoney);	// i64WinBetMoney
		XDR.Translator.Serializer.SaveLong(stream, i64PlaceBetMoney);	// i64PlaceBetMoney
		XDR.Translator.Serializer.SaveLong(stream, i64QuinellaBetMoney);	// i64QuinellaBetMoney
		XDR.Translator.Serializer.SaveLong(stream, i64OddEvenBetMoney);	// i64OddEvenBetMoney
		XDR.Translator.Serializer.SaveLong(stream, i64HighLowBetMoney);	// i64HighLowBetMoney
		XDR.Translator.Serializer.SaveFloat(stream, fWinDividendRatio);	// fWinDividendRatio
		// The three place ratios sit side by side with the same type, so swapping two of them in
		// Save or Load would load without error and hand each value to the wrong field.
		XDR.Translator.Serializer.SaveFloat(stream, fPlace1DividendRatio);	// fPlace1DividendRatio
		XDR.Translator.Serializer.SaveFloat(stream, fPlace2DividendRatio);	// fPlace2DividendRatio
		XDR.Translator.Serializer.SaveFloat(stream, fPlace3DividendRatio);	// fPlace3DividendRatio
		XDR.Translator.Serializer.SaveFloat(stream, fQuinellaDividendRatio);	// fQuinellaDividendRatio
		XDR.Translator.Serializer.SaveFloat(stream, fOddEvenDividendRatio);	// fOddEvenDividendRatio
		XDR.Translator.Serializer.SaveFloat(stream, fHighLowDividendRatio);	// fHighLowDividendRatio
		XDR.Translator.Serializer.SaveLong(stream, i64PrizeMoney);	// i64PrizeMoney
	}
	
	public override void Load(BinaryReader stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// This throws after consuming the four ID bytes and before touching any amount, so a
			// failed Load leaves the previous bet figures unchanged.
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_SIM_BetInfo.Load() - Invalid message identifier");
		}
		
		//--------------//
		// Message Body //
		//--------------//
		i64TotalBetMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64TotalBetMoney
		i64WinBetMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64WinBetMoney
		i64PlaceBetMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64PlaceBetMoney
		i64QuinellaBetMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64QuinellaBetMoney
		i64OddEvenBetMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64OddEvenBetMoney
		i64HighLowBetMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64HighLowBetMoney
		fWinDividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fWinDividendRatio
		fPlace1DividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fPlace1DividendRatio
		fPlace2DividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fPlace2DividendRatio
		fPlace3DividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fPlace3DividendRatio
		fQuinellaDividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fQuinellaDividendRatio
		fOddEvenDividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fOddEvenDividendRatio
		fHighLowDividendRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fHighLowDividendRatio
		// This is the last read of the body; nothing after it is consumed, so the stream is left
		// positioned at whatever follows this message.
		i64PrizeMoney = XDR.Translator.Serializer.LoadLong(stream);	// i64PrizeMoney
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
	#endregion
	
	#region Variables
	/// <summary>
	/// Sent as the header when this object is serialized on its own, and skipped when the
	/// sub-message flag is true.
	/// </summary>
	public const int nMsgID = 17341786;
	private bool bSubMessageFlag;

	public long i64TotalBetMoney;
	public long i64WinBetMoney;
	public long i64PlaceBetMoney;
	public long i64QuinellaBetMoney;
	public long i64OddEvenBetMoney;
	public long i64HighLowBetMoney;
	public float fWinDividendRatio;
	public float fPlace1DividendRatio;
	public float fPlace2DividendRatio;
	public float fPlace3DividendRatio;
	public float fQuinellaDividendRatio;
	public float fOddEvenDividendRatio;
	public float fHighLowDividendRatio;
	public long i64PrizeMoney;
	#endregion
}
