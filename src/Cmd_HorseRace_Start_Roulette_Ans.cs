/*
 * A reply with an error code, the vecLast10Record list of ints, the last chip type, carrot and
 * money values, and a list of setting entries that are nested messages. Each list is framed by its
 * own 4-byte network-order count followed by its elements. GetLength, Save and Load all walk these
 * fields in one fixed order after the optional message ID, so they must be changed together.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Start_Roulette_Ans : IMessage
{
	public const int nMsgID = 119527098;
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public List<int> vecLast10Record = new List<int>();
	public int nLastChipType;
	public int nCarrot;
	public long llMoney;
	public List<HorseRace_SettingInfo> vecSettingInfo = new List<HorseRace_SettingInfo>();
	
	public Cmd_HorseRace_Start_Roulette_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Start_Roulette_Ans";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		// This is the first count prefix, for vecLast10Record; a second one follows for
		// vecSettingInfo, so the two lists add 8 bytes of counts even when both are empty.
		nLen += sizeof(int);
		foreach(int item in vecLast10Record)
		{
			nLen += Serializer.GetIntLength(item);
		} 
		nLen += Serializer.GetIntLength(nLastChipType);
		nLen += Serializer.GetIntLength(nCarrot);
		nLen += Serializer.GetLongLength(llMoney);
		nLen += sizeof(int);
		foreach (IMessage item in vecSettingInfo)
		{
			nLen += Serializer.GetMessageLength(item);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		} 
		Serializer.SaveInt(stream, nErrorCode);
		stream.Write(IPAddress.HostToNetworkOrder(vecLast10Record.Count));
		foreach(int item in vecLast10Record)
		{
			Serializer.SaveInt(stream, item);
		} 
		Serializer.SaveInt(stream, nLastChipType);
		Serializer.SaveInt(stream, nCarrot);
		Serializer.SaveLong(stream, llMoney);
		// The setting count is written after money rather than beside the other list, and Load
		// reads it at the same point.
		stream.Write(IPAddress.HostToNetworkOrder(vecSettingInfo.Count));
		foreach (IMessage item in vecSettingInfo)
		{
			Serializer.SaveMessage(stream, item);
		}
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_Start_Roulette_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = Serializer.LoadInt(stream);
		// Each list is cleared just before its own count is read, so a reload replaces entries
		// rather than appending to them; a count of zero or below yields an empty list.
		vecLast10Record.Clear();
		int last10RecordSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < last10RecordSize; ++i)
		{
			int temp = Serializer.LoadInt(stream);
			vecLast10Record.Add(temp);
		}
		nLastChipType = Serializer.LoadInt(stream);
		nCarrot = Serializer.LoadInt(stream);
		llMoney = Serializer.LoadLong(stream);
		vecSettingInfo.Clear();
		int settingInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < settingInfoSize; ++i)
		{
			HorseRace_SettingInfo temp = new HorseRace_SettingInfo();
			Serializer.LoadMessage(stream, temp);
			vecSettingInfo.Add(temp);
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
