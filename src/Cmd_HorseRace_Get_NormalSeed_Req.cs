/*
 * Asks for a normal seed with no parameters. The serialized message is just the ID, or nothing
 * when the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Get_NormalSeed_Req : XDR.IMessage
{
	public const Int32 nMsgID = 232917594;
	private bool bSubMessageFlag = false;
	public Cmd_HorseRace_Get_NormalSeed_Req()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Get_NormalSeed_Req"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			// Written with BinaryWriter directly in big-endian form; Load reads it back with
			// ReadInt32 and NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			// A stream that holds any other message's ID throws here instead of loading silently.
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Get_NormalSeed_Req.Load() - Invalid message identifier");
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
