/*
 * Requests a lucky draw with one integer, the ticket type, written after the message ID unless the
 * sub-message flag is set. The three serialization methods share that layout.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_LuckyDraw_Draw_Req : XDR.IMessage
{
	public const Int32 nMsgID = 66543578;
	private bool bSubMessageFlag = false;
	public Int32 nTicketType;
	public Cmd_HorseRace_LuckyDraw_Draw_Req()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_LuckyDraw_Draw_Req"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The payload length is the optional ID plus this one integer.
		nLength += XDR.Translator.Serializer.GetIntLength(nTicketType);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nTicketType);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            // On a mismatched ID the exception fires before nTicketType is read, so the field
	            // keeps its earlier value.
	            throw new XDR.XDRException("Cmd_HorseRace_LuckyDraw_Draw_Req.Load() - Invalid message identifier");
			}
		}
		nTicketType = XDR.Translator.Serializer.LoadInt(stream);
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
