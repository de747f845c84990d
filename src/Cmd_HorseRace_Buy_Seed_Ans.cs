/*
 * Carries the reply to a seed purchase as a fixed sequence of fields: an error code, a 64-bit
 * money value and four per-tier seed counts. GetLength sizes the payload, Save writes it and Load
 * reads it back, and all three walk the fields in the same order. A field added to one method must
 * therefore be added at the same position in the other two. The private sub-message flag, set
 * through SetSubMessageFlag, decides whether the message ID leads the payload, so sender and
 * receiver must agree on it.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Buy_Seed_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 168700586;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	public Int64 llMoney;
	public Int32 nNormalSeedCount;
	public Int32 nOrganicSeedCount;
	public Int32 nRareSeedCount;
	public Int32 nLegendSeedCount;
	public Cmd_HorseRace_Buy_Seed_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Buy_Seed_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		// With the flag false the ID prefix is counted; a nested message skips it, so the length
		// then covers only the fields.
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		nLength += XDR.Translator.Serializer.GetLongLength(llMoney);
		nLength += XDR.Translator.Serializer.GetIntLength(nNormalSeedCount);
		nLength += XDR.Translator.Serializer.GetIntLength(nOrganicSeedCount);
		nLength += XDR.Translator.Serializer.GetIntLength(nRareSeedCount);
		nLength += XDR.Translator.Serializer.GetIntLength(nLegendSeedCount);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			// The ID is written through HostToNetworkOrder, so its bytes are big-endian whatever
			// the host's byte order.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveLong(stream, llMoney);
		XDR.Translator.Serializer.SaveInt(stream, nNormalSeedCount);
		XDR.Translator.Serializer.SaveInt(stream, nOrganicSeedCount);
		XDR.Translator.Serializer.SaveInt(stream, nRareSeedCount);
		XDR.Translator.Serializer.SaveInt(stream, nLegendSeedCount);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			// Reading the ID consumes it from the stream before the fields; a mismatch throws
			// before any field is overwritten.
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Buy_Seed_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		llMoney = XDR.Translator.Serializer.LoadLong(stream);
		nNormalSeedCount = XDR.Translator.Serializer.LoadInt(stream);
		nOrganicSeedCount = XDR.Translator.Serializer.LoadInt(stream);
		nRareSeedCount = XDR.Translator.Serializer.LoadInt(stream);
		nLegendSeedCount = XDR.Translator.Serializer.LoadInt(stream);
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
