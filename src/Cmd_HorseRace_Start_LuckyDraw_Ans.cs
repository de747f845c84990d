/*
 * Answers the start of a lucky draw with three integers (error code, carrot count, free ticket
 * count) and two integer lists, item types and item values. Each list goes on the wire as a count
 * followed by its elements. The count is written directly in network byte order, and the elements
 * go through the serializer. GetLength, Save and Load walk the same sequence after the optional
 * message ID, and Load clears both lists before refilling them. Nothing ties the two lists'
 * lengths together, because each list carries its own count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;


public sealed class Cmd_HorseRace_Start_LuckyDraw_Ans : XDR.IMessage
{
	public const Int32 nMsgID = 247145418;
	private bool bSubMessageFlag = false;
	public Int32 nErrorCode;
	public Int32 nCarrot;
	public Int32 nFreeLuckyTicket;
	public List<Int32> vecItemTypeList = new List<Int32>();
	public List<Int32> vecItemValueList = new List<Int32>();
	public Cmd_HorseRace_Start_LuckyDraw_Ans()
	{
	}
	public override Int32 GetID() { return nMsgID; }
	public override String GetName() { return "Cmd_HorseRace_Start_LuckyDraw_Ans"; }

	public override Int32 GetLength()
    {
        Int32 nLength = 0;
		if(this.bSubMessageFlag == false)
		{
			nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}
		nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);
		nLength += XDR.Translator.Serializer.GetIntLength(nCarrot);
		nLength += XDR.Translator.Serializer.GetIntLength(nFreeLuckyTicket);
		// This adds four bytes for the item-type count prefix, matching the raw Int32 that Save
		// writes. For example, with three types and two values the total is the optional ID, three
		// integer fields, two 4-byte counts and five element lengths.
		nLength += sizeof(Int32);
        foreach( Int32 n in vecItemTypeList)
        {
             nLength += XDR.Translator.Serializer.GetIntLength(n);
        }
		nLength += sizeof(Int32);
        foreach( Int32 n in vecItemValueList)
        {
             nLength += XDR.Translator.Serializer.GetIntLength(n);
        }
        return nLength;
    }
 
    public override void Save(BinaryWriter stream)
    {
		if(this.bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		XDR.Translator.Serializer.SaveInt(stream, nErrorCode);
		XDR.Translator.Serializer.SaveInt(stream, nCarrot);
		XDR.Translator.Serializer.SaveInt(stream, nFreeLuckyTicket);
        // The count precedes the elements so Load knows how many to read; it is converted to
        // big-endian like the message ID.
        stream.Write(IPAddress.HostToNetworkOrder(vecItemTypeList.Count));
        foreach( Int32 n in vecItemTypeList)
        {
             XDR.Translator.Serializer.SaveInt(stream, n);
        }
        stream.Write(IPAddress.HostToNetworkOrder(vecItemValueList.Count));
        foreach( Int32 n in vecItemValueList)
        {
             XDR.Translator.Serializer.SaveInt(stream, n);
        }
    }
 
    public override void Load(BinaryReader stream)
    {
		if(this.bSubMessageFlag == false)
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
	            throw new XDR.XDRException("Cmd_HorseRace_Start_LuckyDraw_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = XDR.Translator.Serializer.LoadInt(stream);
		nCarrot = XDR.Translator.Serializer.LoadInt(stream);
		nFreeLuckyTicket = XDR.Translator.Serializer.LoadInt(stream);
		// Clearing first keeps elements from an earlier Load from piling up in front of the new
		// ones.
		vecItemTypeList.Clear();
		Int32 nvecItemTypeListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A zero or negative count reads no elements and leaves the list empty.
		for (Int32 i = 0; i < nvecItemTypeListCount; ++i)
		{
			Int32 _vecItemTypeList = XDR.Translator.Serializer.LoadInt(stream);		
			vecItemTypeList.Add(_vecItemTypeList);
		}
		vecItemValueList.Clear();
		Int32 nvecItemValueListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (Int32 i = 0; i < nvecItemValueListCount; ++i)
		{
			Int32 _vecItemValueList = XDR.Translator.Serializer.LoadInt(stream);		
			vecItemValueList.Add(_vecItemValueList);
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
