/*
 * Requests a seed purchase by sending two integers, a seed type and a buy type, after the message
 * ID unless the sub-message flag is set. GetLength, Save and Load handle the fields in the same
 * order, and the wire layout depends on that order.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Buy_Seed_Req : XDR.IMessage
{
	public const Int32 nMsgID = 230729898;
	private bool bSubMessageFlag = false;
	public Int32 nSeedType;
	public Int32 nBuyType;
	public Cmd_HorseRace_Buy_Seed_Req()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Buy_Seed_Req"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(nSeedType);
		nLength += XDR.Translator.Serializer.GetIntLength(nBuyType);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			// Writing the ID big-endian via HostToNetworkOrder pairs with Load's
			// NetworkToHostOrder on the reading side.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nSeedType);
		XDR.Translator.Serializer.SaveInt(stream, nBuyType);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Buy_Seed_Req.Load() - Invalid message identifier");
			}
		}
		// Fields must be read in the order Save wrote them; swapping these two lines would
		// silently exchange seed type and buy type.
		nSeedType = XDR.Translator.Serializer.LoadInt(stream);
		nBuyType = XDR.Translator.Serializer.LoadInt(stream);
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
