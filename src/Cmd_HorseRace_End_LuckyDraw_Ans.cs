/*
 * Answers the end of a lucky draw with just an error code, sent after the message ID unless the
 * sub-message flag is set. GetLength, Save and Load follow the same order: the optional ID, then
 * the code.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_End_LuckyDraw_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 219696074;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	public Cmd_HorseRace_End_LuckyDraw_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_End_LuckyDraw_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The ID prefix is counted only when Save would also write it, so the two stay in step for
		// either flag value.
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            // Thrown before nErrorCode is read, so a mismatched stream leaves the previous
	            // error code in place.
	            throw new XDR.XDRException("Cmd_HorseRace_End_LuckyDraw_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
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
