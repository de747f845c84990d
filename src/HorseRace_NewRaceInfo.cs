/*
 * Bundles the data for one race into a single wire message: five scalar fields followed by nested
 * race, bet, horse, jockey and best-record messages. The constructor fills each of the three
 * twelve-slot arrays with fresh objects, so every slot holds an object before GetLength, Save or
 * Load passes the array on. GetLength adds up the nested sizes, Save writes the nested messages
 * and Load reads them, all in one fixed order after the scalars. Load hands the existing nested
 * objects to the Serializer and never reassigns these fields. The sub-message flag controls only
 * this object's own ID header.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_NewRaceInfo : XDR.IMessage
{
	#region Constructor
	public HorseRace_NewRaceInfo()
	{
		bSubMessageFlag = false;

		// clHorseInfo Init
		clHorseInfo[0] = new HorseRace_SIM_HorseInfo();
		// Indexes 0 through 11 cover the full length of 12 given in the field initializers;
		// lengthening an array there needs matching lines here, or the extra slots stay null.
		clHorseInfo[1] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[2] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[3] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[4] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[5] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[6] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[7] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[8] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[9] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[10] = new HorseRace_SIM_HorseInfo();
		clHorseInfo[11] = new HorseRace_SIM_HorseInfo();

		// clJockeyInfo Init
		clJockeyInfo[0] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[1] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[2] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[3] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[4] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[5] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[6] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[7] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[8] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[9] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[10] = new HorseRace_SIM_JockeyInfo();
		clJockeyInfo[11] = new HorseRace_SIM_JockeyInfo();

		// clBestRecord Init
		clBestRecord[0] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[1] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[2] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[3] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[4] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[5] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[6] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[7] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[8] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[9] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[10] = new HorseRace_SIM_RaceBestRecord();
		clBestRecord[11] = new HorseRace_SIM_RaceBestRecord();
	}
	#endregion

	#region Public Member Functions (XDR.IMessage)
	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "HorseRace_NewRaceInfo";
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
		nLength += XDR.Translator.Serializer.GetLongLength(llRaceDateTime);	// llRaceDateTime
		nLength += XDR.Translator.Serializer.GetIntLength(nRaceSeason);	// nRaceSeason
		nLength += XDR.Translator.Serializer.GetIntLength(nRaceOrder);	// nRaceOrder
		// nHorseCount is sent as a plain value, and the arrays that follow are passed whole rather
		// than cut to nHorseCount.
		nLength += XDR.Translator.Serializer.GetIntLength(nHorseCount);	// nHorseCount
		nLength += XDR.Translator.Serializer.GetIntLength(nRaceType);	// nRaceType
		// clRaceInfo and clBetInfo come before the arrays here, and Save and Load keep this same
		// order; reordering any one of the three lists shifts every later field for the reader.
		nLength += XDR.Translator.Serializer.GetMessageLength(clRaceInfo);	// clRaceInfo
		nLength += XDR.Translator.Serializer.GetMessageLength(clBetInfo);	// clBetInfo
		nLength += XDR.Translator.Serializer.GetMessageLength(clHorseInfo);	// clHorseInfo
		nLength += XDR.Translator.Serializer.GetMessageLength(clJockeyInfo);	// clJockeyInfo
		nLength += XDR.Translator.Serializer.GetMessageLength(clBestRecord);	// clBestRecord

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
		XDR.Translator.Serializer.SaveLong(stream, llRaceDateTime);	// llRaceDateTime
		XDR.Translator.Serializer.SaveInt(stream, nRaceSeason);	// nRaceSeason
		XDR.Translator.Serializer.SaveInt(stream, nRaceOrder);	// nRaceOrder
		XDR.Translator.Serializer.SaveInt(stream, nHorseCount);	// nHorseCount
		XDR.Translator.Serializer.SaveInt(stream, nRaceType);	// nRaceType
		XDR.Translator.Serializer.SaveMessage(stream, clRaceInfo);	// clRaceInfo
		XDR.Translator.Serializer.SaveMessage(stream, clBetInfo);	// clBetInfo
		XDR.Translator.Serializer.SaveMessage(stream, clHorseInfo);	// clHorseInfo
		XDR.Translator.Serializer.SaveMessage(stream, clJockeyInfo);	// clJockeyInfo
		XDR.Translator.Serializer.SaveMessage(stream, clBestRecord);	// clBestRecord
	}

	public override void Load(BinaryReader stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatch throws before any scalar or nested field is read, which leaves this
			// object's previous race data in place.
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_NewRaceInfo.Load() - Invalid message identifier");
		}

		//--------------//
		// Message Body //
		//--------------//
		llRaceDateTime = XDR.Translator.Serializer.LoadLong(stream);	// llRaceDateTime
		nRaceSeason = XDR.Translator.Serializer.LoadInt(stream);	// nRaceSeason
		nRaceOrder = XDR.Translator.Serializer.LoadInt(stream);	// nRaceOrder
		nHorseCount = XDR.Translator.Serializer.LoadInt(stream);	// nHorseCount
		nRaceType = XDR.Translator.Serializer.LoadInt(stream);	// nRaceType
		// LoadMessage receives the object made by the field initializer and the field is not
		// reassigned, so references to clRaceInfo held elsewhere stay valid across a Load.
		XDR.Translator.Serializer.LoadMessage(stream, clRaceInfo);	// clRaceInfo
		XDR.Translator.Serializer.LoadMessage(stream, clBetInfo);	// clBetInfo
		// The array fields themselves are not reassigned here, so each keeps the length of 12
		// given at construction across every Load.
		XDR.Translator.Serializer.LoadMessage(stream, clHorseInfo);	// clHorseInfo
		XDR.Translator.Serializer.LoadMessage(stream, clJockeyInfo);	// clJockeyInfo
		XDR.Translator.Serializer.LoadMessage(stream, clBestRecord);	// clBestRecord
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
	/// Load checks the first four bytes against this value whenever this message is read at top
	/// level.
	/// </summary>
	public const int nMsgID = 19553754;
	private bool bSubMessageFlag;

	public long llRaceDateTime;
	public int nRaceSeason;
	public int nRaceOrder;
	public int nHorseCount;
	public int nRaceType;
	/// <summary>
	/// Created inline so that Load has an object to read into and Save has one to write, even
	/// before any caller sets a value.
	/// </summary>
	public HorseRace_SIM_RaceInfo clRaceInfo = new HorseRace_SIM_RaceInfo();
	public HorseRace_SIM_BetInfo clBetInfo = new HorseRace_SIM_BetInfo();
	/// <summary>
	/// The length of 12 bounds the horse, jockey and best-record entries, and the constructor fills
	/// every slot.
	/// </summary>
	public HorseRace_SIM_HorseInfo[] clHorseInfo = new HorseRace_SIM_HorseInfo[12];
	public HorseRace_SIM_JockeyInfo[] clJockeyInfo = new HorseRace_SIM_JockeyInfo[12];
	public HorseRace_SIM_RaceBestRecord[] clBestRecord = new HorseRace_SIM_RaceBestRecord[12];
	#endregion
}
