/*
 * A reply with an error code, the vecLast10Record list of ints, a carrot count and a money amount.
 * The list goes on the wire as a 4-byte network-order count followed by each int. GetLength, Save
 * and Load all walk error code, list, carrot and money in that order after the optional message
 * ID.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Reward_Roulette_Ans : IMessage
{
	public const int nMsgID = 39889866;
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public List<int> vecLast10Record = new List<int>();
	public int nCarrot;
	public long llMoney;
	
	public Cmd_HorseRace_Reward_Roulette_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Reward_Roulette_Ans";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		// Adds the 4-byte count prefix; the length then grows with each entry, so three entries
		// give 4 plus three int lengths.
		nLen += sizeof(int);
		foreach(int item in vecLast10Record)
		{
			nLen += Serializer.GetIntLength(item);
		} 
		nLen += Serializer.GetIntLength(nCarrot);
		nLen += Serializer.GetLongLength(llMoney);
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
		Serializer.SaveInt(stream, nCarrot);
		Serializer.SaveLong(stream, llMoney);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_Reward_Roulette_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = Serializer.LoadInt(stream);
		// The list is cleared before reading so that it holds exactly the entries counted next; a
		// negative count reads no entries.
		vecLast10Record.Clear();
		int last10RecordSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < last10RecordSize; ++i)
		{
			int temp = Serializer.LoadInt(stream);
			vecLast10Record.Add(temp);
		}
		nCarrot = Serializer.LoadInt(stream);
		llMoney = Serializer.LoadLong(stream);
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
