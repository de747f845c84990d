/*
 * A request carrying the last chip type and a list of bet entries, each serialized as a nested
 * message. After the optional message ID come the chip type, a 4-byte network-order entry count,
 * and then each entry. Load rebuilds the list by creating one new entry per count and filling it
 * from the stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Spin_Roulette_Req : IMessage
{
	public const int nMsgID = 23095450;
	private bool bSubMessageFlag;
	
	public int nLastChipType;
	public List<HorseRace_RouletteBetInfo> vecBetInfo = new List<HorseRace_RouletteBetInfo>();
	
	public Cmd_HorseRace_Spin_Roulette_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Spin_Roulette_Req";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nLastChipType);
		// The count prefix is 4 bytes whatever the list holds; an empty list adds only these 4.
		nLen += sizeof(int);
		foreach (IMessage item in vecBetInfo)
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
		Serializer.SaveInt(stream, nLastChipType);
		stream.Write(IPAddress.HostToNetworkOrder(vecBetInfo.Count));
		foreach (IMessage item in vecBetInfo)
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
				throw new XDRException("Cmd_HorseRace_Spin_Roulette_Req.Load() - Invalid message identifier");
		}

		nLastChipType = Serializer.LoadInt(stream);
		// Clearing drops any entries left by an earlier Load or by the caller, so after a
		// successful load the list matches the stream exactly.
		vecBetInfo.Clear();
		int betInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < betInfoSize; ++i)
		{
			HorseRace_RouletteBetInfo temp = new HorseRace_RouletteBetInfo();
			Serializer.LoadMessage(stream, temp);
			vecBetInfo.Add(temp);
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
