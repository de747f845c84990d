/*
 * Serializes race data for one race: two int horse numbers, fourteen bool flags in Set1 and Set2
 * forms, a long race sequence, ints for distance, place and weather, a float water ratio, a
 * twelve-int ranking array and an int random seed. GetLength, Save and Load walk these fields in
 * the same order, and the peer decodes them by position. The bool flags must therefore keep their
 * exact order, including the place flags, which are grouped by set rather than alternating. The
 * message ID is written and checked only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_SIM_RaceInfo : XDR.IMessage
{
	#region Constructor
	public HorseRace_SIM_RaceInfo()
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
		return "HorseRace_SIM_RaceInfo";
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
		nLength += XDR.Translator.Serializer.GetIntLength(nOEWinHorseNo);	// nOEWinHorseNo
		nLength += XDR.Translator.Serializer.GetIntLength(nHLWinHorseNo);	// nHLWinHorseNo
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_W);	// bIsCombiWinSet1_W
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_W);	// bIsCombiWinSet2_W
		// All three Set1 place flags come before the three Set2 place flags, unlike the W, Q, OE
		// and HL pairs, which alternate Set1 then Set2; Save and Load repeat this exact sequence.
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_P1);	// bIsCombiWinSet1_P1
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_P2);	// bIsCombiWinSet1_P2
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_P3);	// bIsCombiWinSet1_P3
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_P1);	// bIsCombiWinSet2_P1
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_P2);	// bIsCombiWinSet2_P2
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_P3);	// bIsCombiWinSet2_P3
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_Q);	// bIsCombiWinSet1_Q
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_Q);	// bIsCombiWinSet2_Q
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_OE);	// bIsCombiWinSet1_OE
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_OE);	// bIsCombiWinSet2_OE
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet1_HL);	// bIsCombiWinSet1_HL
		nLength += XDR.Translator.Serializer.GetBooleanLength(bIsCombiWinSet2_HL);	// bIsCombiWinSet2_HL
		// The race sequence is a long, the only 64-bit field, and it sits between the bool block
		// and the int fields.
		nLength += XDR.Translator.Serializer.GetLongLength(i64RaceSeq);	// i64RaceSeq
		nLength += XDR.Translator.Serializer.GetIntLength(nDistance);	// nDistance
		nLength += XDR.Translator.Serializer.GetIntLength(nPlace);	// nPlace
		nLength += XDR.Translator.Serializer.GetIntLength(nWeather);	// nWeather
		nLength += XDR.Translator.Serializer.GetFloatLength(fWaterContentRatio);	// fWaterContentRatio
		// nRanking is an int array, so the int-length call receives the whole array; its length of
		// 12 comes from the field initializer.
		nLength += XDR.Translator.Serializer.GetIntLength(nRanking);	// nRanking
		nLength += XDR.Translator.Serializer.GetIntLength(nRandomSeed);	// nRandomSeed
		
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
		XDR.Translator.Serializer.SaveInt(stream, nOEWinHorseNo);	// nOEWinHorseNo
		XDR.Translator.Serializer.SaveInt(stream, nHLWinHorseNo);	// nHLWinHorseNo
		// Each flag is written by its own SaveBoolean call, so adding a flag means adding a call
		// here, a GetBooleanLength line and a LoadBoolean line at the same position.
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_W);	// bIsCombiWinSet1_W
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_W);	// bIsCombiWinSet2_W
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_P1);	// bIsCombiWinSet1_P1
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_P2);	// bIsCombiWinSet1_P2
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_P3);	// bIsCombiWinSet1_P3
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_P1);	// bIsCombiWinSet2_P1
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_P2);	// bIsCombiWinSet2_P2
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_P3);	// bIsCombiWinSet2_P3
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_Q);	// bIsCombiWinSet1_Q
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_Q);	// bIsCombiWinSet2_Q
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_OE);	// bIsCombiWinSet1_OE
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_OE);	// bIsCombiWinSet2_OE
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet1_HL);	// bIsCombiWinSet1_HL
		XDR.Translator.Serializer.SaveBoolean(stream, bIsCombiWinSet2_HL);	// bIsCombiWinSet2_HL
		XDR.Translator.Serializer.SaveLong(stream, i64RaceSeq);	// i64RaceSeq
		XDR.Translator.Serializer.SaveInt(stream, nDistance);	// nDistance
		XDR.Translator.Serializer.SaveInt(stream, nPlace);	// nPlace
		XDR.Translator.Serializer.SaveInt(stream, nWeather);	// nWeather
		XDR.Translator.Serializer.SaveFloat(stream, fWaterContentRatio);	// fWaterContentRatio
		// The ranking array is written with the same SaveInt name used for single ints, and the
		// whole array of 12 is passed.
		XDR.Translator.Serializer.SaveInt(stream, nRanking);	// nRanking
		XDR.Translator.Serializer.SaveInt(stream, nRandomSeed);	// nRandomSeed
	}
	
	public override void Load(BinaryReader stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong ID throws before any field is read, so all twenty-three fields keep their
			// previous values.
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_SIM_RaceInfo.Load() - Invalid message identifier");
		}
		
		//--------------//
		// Message Body //
		//--------------//
		nOEWinHorseNo = XDR.Translator.Serializer.LoadInt(stream);	// nOEWinHorseNo
		nHLWinHorseNo = XDR.Translator.Serializer.LoadInt(stream);	// nHLWinHorseNo
		bIsCombiWinSet1_W = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_W
		bIsCombiWinSet2_W = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_W
		bIsCombiWinSet1_P1 = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_P1
		bIsCombiWinSet1_P2 = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_P2
		bIsCombiWinSet1_P3 = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_P3
		bIsCombiWinSet2_P1 = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_P1
		bIsCombiWinSet2_P2 = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_P2
		bIsCombiWinSet2_P3 = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_P3
		bIsCombiWinSet1_Q = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_Q
		bIsCombiWinSet2_Q = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_Q
		bIsCombiWinSet1_OE = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_OE
		bIsCombiWinSet2_OE = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_OE
		bIsCombiWinSet1_HL = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet1_HL
		bIsCombiWinSet2_HL = XDR.Translator.Serializer.LoadBoolean(stream);	// bIsCombiWinSet2_HL
		// Each value is assigned as soon as it is read, so a read that fails partway through
		// leaves the fields read so far updated and the rest unchanged.
		i64RaceSeq = XDR.Translator.Serializer.LoadLong(stream);	// i64RaceSeq
		nDistance = XDR.Translator.Serializer.LoadInt(stream);	// nDistance
		nPlace = XDR.Translator.Serializer.LoadInt(stream);	// nPlace
		nWeather = XDR.Translator.Serializer.LoadInt(stream);	// nWeather
		fWaterContentRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fWaterContentRatio
		// Unlike the other fields, nRanking is not assigned here; the existing array from the
		// field initializer is handed to LoadInt, so the reference stays the same object across
		// every Load and keeps its length of 12.
		XDR.Translator.Serializer.LoadInt(stream, nRanking);	// nRanking
		// The seed is read after the ranking array, so the array's encoded size must be exactly
		// what Save wrote for the seed to come from the right position.
		nRandomSeed = XDR.Translator.Serializer.LoadInt(stream);	// nRandomSeed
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
	/// Load compares this value with the first four bytes when the message is read on its own.
	/// </summary>
	public const int nMsgID = 221935386;
	private bool bSubMessageFlag;

	public int nOEWinHorseNo;
	public int nHLWinHorseNo;
	public bool bIsCombiWinSet1_W;
	public bool bIsCombiWinSet2_W;
	public bool bIsCombiWinSet1_P1;
	public bool bIsCombiWinSet1_P2;
	public bool bIsCombiWinSet1_P3;
	public bool bIsCombiWinSet2_P1;
	public bool bIsCombiWinSet2_P2;
	public bool bIsCombiWinSet2_P3;
	public bool bIsCombiWinSet1_Q;
	public bool bIsCombiWinSet2_Q;
	public bool bIsCombiWinSet1_OE;
	public bool bIsCombiWinSet2_OE;
	public bool bIsCombiWinSet1_HL;
	public bool bIsCombiWinSet2_HL;
	public long i64RaceSeq;
	public int nDistance;
	public int nPlace;
	public int nWeather;
	public float fWaterContentRatio;
	/// <summary>
	/// Created with 12 entries at construction and never reassigned by Load, so any reference taken
	/// to it stays the array this object serializes.
	/// </summary>
	public int[] nRanking = new int[12];
	public int nRandomSeed;
	#endregion
}
