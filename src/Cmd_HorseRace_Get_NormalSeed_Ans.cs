/*
 * Returns the result of collecting a normal seed: an error code, a 64-bit remaining-time value and
 * the normal seed count. GetLength, Save and Load size, write and read the fields in that order.
 * The message ID leads the fields unless the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Get_NormalSeed_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 203288298;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	/// <summary>
	/// This is a 64-bit field, so it is sized with GetLongLength and moved with SaveLong and
	/// LoadLong rather than with the Int32 helpers.
	/// </summary>
	public Int64 llNormalSeedRemainTime;
	public Int32 nNormalSeedCount;
	public Cmd_HorseRace_Get_NormalSeed_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Get_NormalSeed_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		nLength += XDR.Translator.Serializer.GetLongLength(llNormalSeedRemainTime);
		nLength += XDR.Translator.Serializer.GetIntLength(nNormalSeedCount);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		// The long sits between the two integers; a reader that took it as an Int32 would misalign
		// every later field.
		XDR.Translator.Serializer.SaveLong(stream, llNormalSeedRemainTime);
		XDR.Translator.Serializer.SaveInt(stream, nNormalSeedCount);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Get_NormalSeed_Ans.Load() - Invalid message identifier");
			}
		}
		// Each Load call advances the stream, so these assignments must stay in Save's order.
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		llNormalSeedRemainTime = XDR.Translator.Serializer.LoadLong(stream);
		nNormalSeedCount = XDR.Translator.Serializer.LoadInt(stream);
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
