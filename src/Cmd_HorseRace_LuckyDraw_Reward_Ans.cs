/*
 * A reply carrying an error code, an item type and value, and carrot, free ticket, money and gem
 * values, all as plain numbers. GetLength, Save and Load handle them in one fixed order after the
 * optional network-order message ID, so a field added or moved in one method must be added or
 * moved in the other two.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_LuckyDraw_Reward_Ans : IMessage
{
	public const int nMsgID = 43070970;
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public int nItemType;
	public int nItemValue;
	public int nCarrot;
	public int nFreeTicket;
	public long llMoney;
	public int nGem;
	
	public Cmd_HorseRace_LuckyDraw_Reward_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_LuckyDraw_Reward_Ans";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		nLen += Serializer.GetIntLength(nItemType);
		nLen += Serializer.GetIntLength(nItemValue);
		nLen += Serializer.GetIntLength(nCarrot);
		nLen += Serializer.GetIntLength(nFreeTicket);
		// llMoney is the only long field, so its length comes from GetLongLength rather than
		// GetIntLength. A type change here must be matched by SaveLong and LoadLong.
		nLen += Serializer.GetLongLength(llMoney);
		nLen += Serializer.GetIntLength(nGem);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		} 
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveInt(stream, nItemType);
		Serializer.SaveInt(stream, nItemValue);
		Serializer.SaveInt(stream, nCarrot);
		Serializer.SaveInt(stream, nFreeTicket);
		Serializer.SaveLong(stream, llMoney);
		Serializer.SaveInt(stream, nGem);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_LuckyDraw_Reward_Ans.Load() - Invalid message identifier");
		}

		// Fields are read back strictly in Save's order; with no tags on the wire, swapping two
		// lines would put one value into another field without any error.
		nErrorCode = Serializer.LoadInt(stream);
		nItemType = Serializer.LoadInt(stream);
		nItemValue = Serializer.LoadInt(stream);
		nCarrot = Serializer.LoadInt(stream);
		nFreeTicket = Serializer.LoadInt(stream);
		llMoney = Serializer.LoadLong(stream);
		nGem = Serializer.LoadInt(stream);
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
