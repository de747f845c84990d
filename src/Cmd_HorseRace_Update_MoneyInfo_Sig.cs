/*
 * Signals money and horse-ticket figures as four longs: two totals followed by two increases.
 * GetLength, Save and Load keep the order llTotalMoney, llTotalHorseTicket, llIncreaseMoney,
 * llIncreaseHorseTicket after the optional message ID header. Load throws XDRException when that
 * header belongs to another message.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Update_MoneyInfo_Sig : IMessage
{
	public Cmd_HorseRace_Update_MoneyInfo_Sig()
	{
		bSubMessageFlag = false;
	}

// override IMessage
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Update_MoneyInfo_Sig";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

		nLength += Serializer.GetLongLength(llTotalMoney);

		nLength += Serializer.GetLongLength(llTotalHorseTicket);

		// The increase fields follow both totals. Swapping the pairs in one method only would load
		// totals into the increase fields.
		nLength += Serializer.GetLongLength(llIncreaseMoney);

		nLength += Serializer.GetLongLength(llIncreaseHorseTicket);


	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			// The ID is written in network byte order, matching the conversion Load applies before
			// comparing it with nMsgID.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveLong(stream, llTotalMoney);

		Serializer.SaveLong(stream, llTotalHorseTicket);

		Serializer.SaveLong(stream, llIncreaseMoney);

		Serializer.SaveLong(stream, llIncreaseHorseTicket);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Update_MoneyInfo_Sig.Load() - Invalid message identifier");
			}
		}

		

		// The fields are only assigned here; no relation between the totals and the increases is
		// checked on load.
		llTotalMoney = Serializer.LoadLong(stream);

		llTotalHorseTicket = Serializer.LoadLong(stream);

		llIncreaseMoney = Serializer.LoadLong(stream);

		llIncreaseHorseTicket = Serializer.LoadLong(stream);

	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

// my property	
	private bool bSubMessageFlag;
    public const int nMsgID = 214428282;

	public long llTotalMoney;

	public long llTotalHorseTicket;

	public long llIncreaseMoney;

	public long llIncreaseHorseTicket;
}
