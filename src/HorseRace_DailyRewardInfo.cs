/*
 * Carries a reward type and a count as one wire message, made of two ints in a fixed order.
 * GetLength sizes the message, Save writes it and Load reads it back, and all three must visit the
 * same fields in the same order for a peer to decode it. The private sub-message flag is false
 * after construction and is changed through SetSubMessageFlag before a call; it decides whether
 * the leading message ID is part of the bytes.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_DailyRewardInfo : XDR.IMessage
{
	#region Constructor
	public HorseRace_DailyRewardInfo()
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
		return "HorseRace_DailyRewardInfo";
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
			// When the flag is false, Load reads 4 bytes as a big-endian int and throws
			// XDRException if they differ from nMsgID, so a stream positioned at another message
			// type fails before any field changes.
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_DailyRewardInfo.Load() - Invalid message identifier");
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
	public const int nMsgID = 124970586;
	private bool bSubMessageFlag;

	public int nRewardType;
	public int nCount;	
	#endregion
}
