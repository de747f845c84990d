/*
 * Signals the end of a lucky draw with no fields. Its serialized form is only the message ID, or
 * it is empty when the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_End_LuckyDraw_Req : XDR.IMessage
{
	public const Int32 nMsgID = 179928586;
	private bool bSubMessageFlag = false;
	public Cmd_HorseRace_End_LuckyDraw_Req()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_End_LuckyDraw_Req"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        // Zero when flagged as a sub-message, since there is then nothing to count.
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			// NetworkToHostOrder undoes Save's big-endian write before the comparison with nMsgID;
			// an ID from another message type throws.
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_End_LuckyDraw_Req.Load() - Invalid message identifier");
			}
		}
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
