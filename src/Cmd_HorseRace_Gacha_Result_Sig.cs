/*
 * A signal carrying an error code and a list of symbol entries, each written as a nested message
 * through the Serializer. The list is framed by a 4-byte element count in network byte order,
 * followed by each element in turn. GetLength, Save and Load follow that layout after the optional
 * message ID.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Gacha_Result_Sig : IMessage
{
	public const int nMsgID = 244678650;
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public List<HorseRace_Gacha_SymbolInfo> vecSpinResult = new List<HorseRace_Gacha_SymbolInfo>();
	
	public Cmd_HorseRace_Gacha_Result_Sig()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Gacha_Result_Sig";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		// Counts the 4-byte list count that Save writes, even when the list is empty.
		nLen += sizeof(int);
		foreach (IMessage item in vecSpinResult)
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
		stream.Write(IPAddress.HostToNetworkOrder(vecSpinResult.Count));
		foreach (IMessage item in vecSpinResult)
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
				throw new XDRException("Cmd_HorseRace_Gacha_Result_Sig.Load() - Invalid message identifier");
		}

		nErrorCode = Serializer.LoadInt(stream);
		// Clearing first means reloading the same object replaces the old entries rather than
		// appending to them.
		vecSpinResult.Clear();
		int spinResultSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		// A count of zero or below runs no iterations and leaves the list empty; each entry is a
		// fresh object filled by LoadMessage.
		for (int i = 0; i < spinResultSize; ++i)
		{
			HorseRace_Gacha_SymbolInfo temp = new HorseRace_Gacha_SymbolInfo();
			Serializer.LoadMessage(stream, temp);
			vecSpinResult.Add(temp);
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
