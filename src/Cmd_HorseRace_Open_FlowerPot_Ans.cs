/*
 * Replies to opening a flower pot with an error code, a gem count and a nested HorseRace_FlowerPot
 * record. After the optional message ID, GetLength, Save and Load take the two integers first and
 * then pass the nested record to the serializer's message helpers. The sub-message flag governs
 * only this message's own ID prefix.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Open_FlowerPot_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 173625130;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	public Int32 nGem;
	/// <summary>
	/// Created together with the message, so a fresh instance already has a record to size and
	/// save. Load fills this existing object rather than assigning a new one.
	/// </summary>
	public HorseRace_FlowerPot	FlowerPotInfo = new HorseRace_FlowerPot();
	public Cmd_HorseRace_Open_FlowerPot_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Open_FlowerPot_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		nLength += XDR.Translator.Serializer.GetIntLength(nGem);
		// The nested record's size is computed by the serializer rather than summed field by field
		// here.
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
		XDR.Translator.Serializer.SaveMessage(stream, FlowerPotInfo);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Open_FlowerPot_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		nGem = XDR.Translator.Serializer.LoadInt(stream);
		// The nested record is read last, matching its position in Save.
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
