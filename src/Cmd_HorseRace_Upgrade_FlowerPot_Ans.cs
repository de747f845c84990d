/*
 * Replies to a flower pot upgrade with an error code, a gem total, a gem increase and a nested
 * HorseRace_FlowerPot record. The three integers go first and the nested record last, in the same
 * order in GetLength, Save and Load. The message ID leads all of them unless the sub-message flag
 * is set.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Upgrade_FlowerPot_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 2729210;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	public Int32 nGem;
	public Int32 nIncreasedGemCount;
	/// <summary>
	/// Initialized up front so a fresh message has a record to serialize; LoadMessage fills this
	/// same instance in place.
	/// </summary>
	public HorseRace_FlowerPot	FlowerPotInfo = new HorseRace_FlowerPot();
	public Cmd_HorseRace_Upgrade_FlowerPot_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Upgrade_FlowerPot_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		nLength += XDR.Translator.Serializer.GetIntLength(nGem);
		nLength += XDR.Translator.Serializer.GetIntLength(nIncreasedGemCount);
		// The nested record's size comes from the serializer; only this message's own ID prefix
		// depends on bSubMessageFlag.
		nLength += XDR.Translator.Serializer.GetMessageLength(FlowerPotInfo);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveInt(stream, nGem);
		XDR.Translator.Serializer.SaveInt(stream, nIncreasedGemCount);
		XDR.Translator.Serializer.SaveMessage(stream, FlowerPotInfo);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Upgrade_FlowerPot_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		nGem = XDR.Translator.Serializer.LoadInt(stream);
		// nIncreasedGemCount sits between nGem and the nested record, so moving it would shift
		// where the record's bytes are read from.
		nIncreasedGemCount = XDR.Translator.Serializer.LoadInt(stream);
		XDR.Translator.Serializer.LoadMessage(stream, FlowerPotInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
