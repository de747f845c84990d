/*
 * Serializes a value type plus a list of HorseRace_SettingValueInfo messages, nesting each element
 * inside this one. Save writes the list count as a 4-byte big-endian int and hands each element to
 * Serializer.SaveMessage; Load reads the count, builds a fresh HorseRace_SettingValueInfo per
 * entry and fills it with Serializer.LoadMessage. GetLength adds sizeof(int) for the count and
 * Serializer.GetMessageLength for each element.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_SettingInfo : XDR.IMessage
{
	public HorseRace_SettingInfo()
	{
		bSubMessageFlag = false;
		this.vecSettingValueInfo = new List<HorseRace_SettingValueInfo>();
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_SettingInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nValueType);
		nLength += sizeof(int); //vector size indicator
		// Element sizes come from Serializer.GetMessageLength, not from each element's own
		// GetLength, matching the Serializer.SaveMessage call in Save.
		foreach(IMessage msg in vecSettingValueInfo)
		{
		    nLength += Serializer.GetMessageLength(msg);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nValueType);
		stream.Write(IPAddress.HostToNetworkOrder(vecSettingValueInfo.Count)); //write vector size
		foreach(IMessage msg in vecSettingValueInfo)
		{
		    Serializer.SaveMessage(stream, msg);
		}
		//end write message
	}
	
	public override void Load(BinaryReader stream)
	{
		//begin read message
		if(!this.bSubMessageFlag)
		{
		    int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read message id
		    if(nCheckID != nMsgID)
		    {
		        throw new XDRException("HorseRace_SettingInfo.Load() - Invalid message identifier");
		    }
		}
		nValueType = Serializer.LoadInt(stream);
		// The list is cleared before reading, so repeated Load calls replace the elements rather
		// than accumulate them.
		vecSettingValueInfo.Clear();
		int nSettingValueInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read vector size
		for(int i = 0; i < nSettingValueInfoSize; ++i)
		{
		    //read vector message element
		    HorseRace_SettingValueInfo itemmsg = new HorseRace_SettingValueInfo();
		    // Each pass creates a new element before loading it, so no two list entries share an
		    // instance.
		    Serializer.LoadMessage(stream, itemmsg);
		    vecSettingValueInfo.Add(itemmsg);
		}
		//end read message
	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
	    this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
	    return this.bSubMessageFlag;
	}
	
	public const int nMsgID = 144127546; //0x897363A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nValueType;
	public List<HorseRace_SettingValueInfo> vecSettingValueInfo;
}
