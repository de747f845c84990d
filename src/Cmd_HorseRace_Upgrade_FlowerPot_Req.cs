/*
 * Asks to upgrade a flower pot identified by a 64-bit number, sent after the message ID unless the
 * sub-message flag is set. GetLength, Save and Load all handle that single long field.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Upgrade_FlowerPot_Req : XDR.IMessage
{
	public const Int32 nMsgID = 266462746;
	private bool bSubMessageFlag = false;
	public Int64 llFlowerPotNo;
	public Cmd_HorseRace_Upgrade_FlowerPot_Req()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Upgrade_FlowerPot_Req"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The pot number is an Int64, so its length comes from GetLongLength rather than from the
		// integer helper.
		nLength += XDR.Translator.Serializer.GetLongLength(llFlowerPotNo);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveLong(stream, llFlowerPotNo);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Upgrade_FlowerPot_Req.Load() - Invalid message identifier");
			}
		}
		// LoadLong pairs with SaveLong; reading the value as an Int32 would leave bytes unconsumed
		// for whatever follows.
		llFlowerPotNo = XDR.Translator.Serializer.LoadLong(stream);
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
