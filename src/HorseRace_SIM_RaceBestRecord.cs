/*
 * Describes one best-record entry: a long date, an int weather value, four floats for water
 * content, the record, fS1F and fG3F, and an int race order. GetLength, Save and Load handle these
 * seven fields in that order. The ID header in front of them is present only while the sub-message
 * flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_SIM_RaceBestRecord : XDR.IMessage
{
	#region Constructor
	public HorseRace_SIM_RaceBestRecord()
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
		return "HorseRace_SIM_RaceBestRecord";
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
		nLength += XDR.Translator.Serializer.GetLongLength(llDate);	// llDate
		// The long date comes first, then an int, four floats and a closing int; each size added
		// here must follow the type Save uses for that field, or GetLength reports a size
		// different from what Save writes.
		nLength += XDR.Translator.Serializer.GetIntLength(nWeather);	// nWeather
		nLength += XDR.Translator.Serializer.GetFloatLength(fWaterContentRatio);	// fWaterContentRatio
		nLength += XDR.Translator.Serializer.GetFloatLength(fRecord);	// fRecord
		nLength += XDR.Translator.Serializer.GetFloatLength(fS1F);	// fS1F
		nLength += XDR.Translator.Serializer.GetFloatLength(fG3F);	// fG3F
		nLength += XDR.Translator.Serializer.GetIntLength(nRaceOrder);	// nRaceOrder
		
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
		XDR.Translator.Serializer.SaveLong(stream, llDate);	// llDate
		XDR.Translator.Serializer.SaveInt(stream, nWeather);	// nWeather
		// The four floats run one after another, so swapping two of them here or in Load would not
		// fail but would exchange their values.
		XDR.Translator.Serializer.SaveFloat(stream, fWaterContentRatio);	// fWaterContentRatio
		XDR.Translator.Serializer.SaveFloat(stream, fRecord);	// fRecord
		XDR.Translator.Serializer.SaveFloat(stream, fS1F);	// fS1F
		XDR.Translator.Serializer.SaveFloat(stream, fG3F);	// fG3F
		XDR.Translator.Serializer.SaveInt(stream, nRaceOrder);	// nRaceOrder
	}
	
	public override void Load(BinaryReader stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The check runs only while the flag is false; with the flag set, Load starts straight
			// at llDate and cannot detect that the bytes belong to another type.
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_SIM_RaceBestRecord.Load() - Invalid message identifier");
		}
		
		//--------------//
		// Message Body //
		//--------------//
		llDate = XDR.Translator.Serializer.LoadLong(stream);	// llDate
		nWeather = XDR.Translator.Serializer.LoadInt(stream);	// nWeather
		fWaterContentRatio = XDR.Translator.Serializer.LoadFloat(stream);	// fWaterContentRatio
		fRecord = XDR.Translator.Serializer.LoadFloat(stream);	// fRecord
		fS1F = XDR.Translator.Serializer.LoadFloat(stream);	// fS1F
		fG3F = XDR.Translator.Serializer.LoadFloat(stream);	// fG3F
		// nRaceOrder is read last, after the four floats; each earlier field is assigned as soon
		// as it is read, so a read that fails here leaves those fields already overwritten.
		nRaceOrder = XDR.Translator.Serializer.LoadInt(stream);	// nRaceOrder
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
	public const int nMsgID = 200407882;
	private bool bSubMessageFlag;

	public long llDate;
	public int nWeather;
	public float fWaterContentRatio;
	public float fRecord;
	public float fS1F;
	public float fG3F;
	public int nRaceOrder;
	#endregion
}
