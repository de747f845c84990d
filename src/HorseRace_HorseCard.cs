/*
 * Packs one horse card's number, star count, state, reward flag and experience into a wire message
 * and reads it back. GetLength, Save and Load visit the same five fields in the same order with
 * matching widths: int, int, short, short, int. Any field that is added or retyped has to change
 * in all three. A private flag, false after construction and changed through SetSubMessageFlag,
 * decides whether the message ID goes in front of the body.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_HorseCard : XDR.IMessage
{
	#region Constructor
	public HorseRace_HorseCard()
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
		return "HorseRace_HorseCard";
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
		nLength += XDR.Translator.Serializer.GetIntLength(nHorseUniqueNo);	// nHorseUniqueNo
		nLength += XDR.Translator.Serializer.GetIntLength(nStarCount);	// nStarCount
		// nState and nRewardFlag are shorts, so they are sized with GetShortLength; sizing them as
		// ints here would make GetLength disagree with what Save writes.
		nLength += XDR.Translator.Serializer.GetShortLength(nState);	// nState
		nLength += XDR.Translator.Serializer.GetShortLength(nRewardFlag);	// nRewardFlag
		nLength += XDR.Translator.Serializer.GetIntLength(nExp);	// nExp
		
		//--------------------//
		// Return total bytes //
		//--------------------//
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		// ------------- //
		// Header Size  //
		// ------------- //
		if (bSubMessageFlag == false) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// ------------- //
		// Message Body  //
		// ------------- //
		XDR.Translator.Serializer.SaveInt(stream, nHorseUniqueNo);	// nHorseUniqueNo
		XDR.Translator.Serializer.SaveInt(stream, nStarCount);	// nStarCount
		XDR.Translator.Serializer.SaveShort(stream, nState);	// nState
		XDR.Translator.Serializer.SaveShort(stream, nRewardFlag);	// nRewardFlag
		XDR.Translator.Serializer.SaveInt(stream, nExp);	// nExp
	}
	
	public override void Load(BinaryReader stream)
	{
		// ------------- //
		// Header Size  //
		// ------------- //
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The four ID bytes are already consumed when this throws, and no body field has been
			// assigned yet, so the object keeps its previous values.
			if (nMessageID != nMsgID) throw new XDR.XDRException("HorseRace_HorseCard.Load() - Invalid message identifier");
		}
		
		// ------------- //
		// Message Body  //
		// ------------- //
		nHorseUniqueNo = XDR.Translator.Serializer.LoadInt(stream);	// nHorseUniqueNo
		nStarCount = XDR.Translator.Serializer.LoadInt(stream);	// nStarCount
		nState = XDR.Translator.Serializer.LoadShort(stream);	// nState
		nRewardFlag = XDR.Translator.Serializer.LoadShort(stream);	// nRewardFlag
		nExp = XDR.Translator.Serializer.LoadInt(stream);	// nExp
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
	/// Load compares the header against this value, so a peer must write the same number or every
	/// top-level Load of this type throws.
	/// </summary>
	public const int nMsgID = 110049162;
	private bool bSubMessageFlag;

	public int nHorseUniqueNo;
	public int nStarCount;
	public short nState;
	public short nRewardFlag;
	public int nExp;	
	#endregion
}
