/*
 * A reply carrying an error code, a winning number and a long win amount, converted to and from a
 * binary stream after the optional message ID. GetLength must sum the same fields Save writes, in
 * the same order, or the reported length will disagree with the bytes written.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Spin_Roulette_Ans : IMessage
{
	public const int nMsgID = 267536426;
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public int nWinNumber;
	public long llWinMoney;
	
	public Cmd_HorseRace_Spin_Roulette_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Spin_Roulette_Ans";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		nLen += Serializer.GetIntLength(nWinNumber);
		// llWinMoney is a long, so its length comes from GetLongLength; it is written with
		// SaveLong and read with LoadLong to match.
		nLen += Serializer.GetLongLength(llWinMoney);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		} 
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveInt(stream, nWinNumber);
		Serializer.SaveLong(stream, llWinMoney);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_Spin_Roulette_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = Serializer.LoadInt(stream);
		nWinNumber = Serializer.LoadInt(stream);
		llWinMoney = Serializer.LoadLong(stream);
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
