/*
 * Serializes a reward type and a count, both ints, for sending and rebuilds them on receipt. Its
 * body layout matches HorseRace_DailyRewardInfo field for field, so only the leading message ID
 * tells the two apart. When the sub-message flag is set, that ID is neither written nor checked,
 * and the bytes of the two types are interchangeable. GetLength, Save and Load must keep the two
 * fields in one order.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_MissionRewardInfo : XDR.IMessage
{
	#region Constructor
	public HorseRace_MissionRewardInfo()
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
		return "HorseRace_MissionRewardInfo";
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
		nLength += XDR.Translator.Serializer.GetIntLength(nRewardType);	// nRewardType
		nLength += XDR.Translator.Serializer.GetIntLength(nCount);	// nCount
		
		//--------------------//
		// Return total bytes //
		//--------------------//
		return nLength;
	}
	
	/// <summary>
	/// Save writes the ID with BinaryWriter.Write after swapping it to network byte order by hand,
	/// while body values go through the Serializer, so the header is 4 bytes big-endian on any
	/// host.
	/// </summary>
	public override void Save(BinaryWriter stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		//--------------//
		// Message Body //
		//--------------//
		XDR.Translator.Serializer.SaveInt(stream, nRewardType);	// nRewardType
		XDR.Translator.Serializer.SaveInt(stream, nCount);	// nCount
	}
	
	public override void Load(BinaryReader stream)
	{
		//-------------//
		// Header Size //
		//-------------//
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_MissionRewardInfo.Load() - Invalid message identifier");
		}
		
		//--------------//
		// Message Body //
		//--------------//
		nRewardType = XDR.Translator.Serializer.LoadInt(stream);	// nRewardType
		nCount = XDR.Translator.Serializer.LoadInt(stream);	// nCount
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
	public const int nMsgID = 57522410;
	private bool bSubMessageFlag;

	public int nRewardType;
	public int nCount;	
	#endregion
}
