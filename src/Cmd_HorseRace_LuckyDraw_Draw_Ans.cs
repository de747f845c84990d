/*
 * Result of a lucky draw as three integers: error code, item type and item value, in that order on
 * the wire after the optional message ID. GetLength, Save and Load each handle the same three
 * fields in the same sequence. The sub-message flag toggles the ID prefix in all three methods.
 */
using System;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_LuckyDraw_Draw_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 5206458;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	public Int32 nItemType;
	public Int32 nItemValue;
	public Cmd_HorseRace_LuckyDraw_Draw_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_LuckyDraw_Draw_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		// Three Int32 fields follow the optional ID; a new field must be counted here as well as
		// handled in Save and Load.
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		nLength += XDR.Translator.Serializer.GetIntLength(nItemType);
		nLength += XDR.Translator.Serializer.GetIntLength(nItemValue);
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveInt(stream, nItemType);
		XDR.Translator.Serializer.SaveInt(stream, nItemValue);
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_LuckyDraw_Draw_Ans.Load() - Invalid message identifier");
			}
		}
		// The ID has already been consumed, so the next bytes are the error code, followed by type
		// and value.
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		nItemType = XDR.Translator.Serializer.LoadInt(stream);
		nItemValue = XDR.Translator.Serializer.LoadInt(stream);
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
