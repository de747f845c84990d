/*
 * Defines a request and answer pair of XDR wire messages that carry reward data: the request holds
 * three int fields, and the answer holds two ints followed by two longs. Each class writes an
 * optional message-ID header and then its fields through Serializer. GetLength totals the same
 * items, and Load reads them back in the same order after checking the ID. The private sub-message
 * flag, set through SetSubMessageFlag, decides whether the header appears at all, so the writer
 * and the reader must agree on it.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_SNSEventReward_Req : XDR.IMessage
{
	public const int nMsgID = 125918026;
	private bool bSubMessageFlag;
	public int nSNSType;
	public int nRewardType;
	public int nRewardValue;
	
	public Cmd_HorseRace_SNSEventReward_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_SNSEventReward_Req";
	}
	
	/// <summary>
	/// Sums the Serializer lengths of exactly what Save writes, and counts the ID header only when
	/// the flag is clear. A field added to Save but not here makes the reported size disagree with
	/// the bytes actually written.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nSNSType);
		nSize += Serializer.GetIntLength(nRewardType);
		nSize += Serializer.GetIntLength(nRewardValue);
		return nSize;
	}
	
	/// <summary>
	/// The ID is converted to network byte order before it is written, and Load undoes this with
	/// NetworkToHostOrder. The three fields then follow in the same order that Load reads them.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nSNSType);
		Serializer.SaveInt(stream, nRewardType);
		Serializer.SaveInt(stream, nRewardValue);
	}
	
	/// <summary>
	/// A wrong ID throws XDRException before any field is read, so a message of another type leaves
	/// these fields unchanged. With the flag set, no ID is read and the first four bytes are taken
	/// as nSNSType.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_SNSEventReward_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_SNSEventReward_Req.Load() - Invalid message identifier");
			}
		}
		nSNSType = Serializer.LoadInt(stream);
		nRewardType = Serializer.LoadInt(stream);
		nRewardValue = Serializer.LoadInt(stream);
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
/// <summary>
/// The answer's layout differs from the request's: nRewardType and nRewardValue as ints, then the
/// two totals as longs. Save, Load and GetLength must all keep this order.
/// </summary>
public sealed class Cmd_HorseRace_SNSEventReward_Ans : XDR.IMessage
{
	public const int nMsgID = 7863706;
	private bool bSubMessageFlag;
	public int nRewardType;
	public int nRewardValue;
	public long llTotalHorseTicket;
	public long llTotalMoney;
	
	public Cmd_HorseRace_SNSEventReward_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_SNSEventReward_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nRewardType);
		nSize += Serializer.GetIntLength(nRewardValue);
		nSize += Serializer.GetLongLength(llTotalHorseTicket);
		nSize += Serializer.GetLongLength(llTotalMoney);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nRewardType);
		Serializer.SaveInt(stream, nRewardValue);
		Serializer.SaveLong(stream, llTotalHorseTicket);
		Serializer.SaveLong(stream, llTotalMoney);
	}
	
	/// <summary>
	/// The ID check comes before the longs are read, so a mismatched header fails fast instead of
	/// filling the totals with bytes from another message.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_SNSEventReward_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_SNSEventReward_Ans.Load() - Invalid message identifier");
			}
		}
		nRewardType = Serializer.LoadInt(stream);
		nRewardValue = Serializer.LoadInt(stream);
		llTotalHorseTicket = Serializer.LoadLong(stream);
		llTotalMoney = Serializer.LoadLong(stream);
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
