/*
 * Replies with a single boolean about a flower pot waiting for harvest, preceded by the message ID
 * unless the instance is flagged as a sub-message. The three serialization methods share this
 * layout, so a change to one must be mirrored in the others.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 215286714;
	private bool bSubMessageFlag = false;
	public Boolean bExistWaitHarvestFlowerPot;
	public Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// The boolean's size is taken from the serializer, from the same helper family that writes
		// it in Save.
		nLength += XDR.Translator.Serializer.GetBooleanLength(bExistWaitHarvestFlowerPot);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveBoolean(stream, bExistWaitHarvestFlowerPot);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            // A wrong ID aborts the load with an XDRException and leaves
	            // bExistWaitHarvestFlowerPot unchanged.
	            throw new XDR.XDRException("Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Ans.Load() - Invalid message identifier");
			}
		}
		bExistWaitHarvestFlowerPot = XDR.Translator.Serializer.LoadBoolean(stream);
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
