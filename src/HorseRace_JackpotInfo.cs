/*
 * Serializes a jackpot result record of ints, longs and one string to and from a binary stream as
 * an XDR.IMessage. Save and Load visit the seven fields in one fixed order and GetLength sums the
 * same fields, so all three must change together. The message ID header precedes the fields only
 * when the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_JackpotInfo : XDR.IMessage
{
	public HorseRace_JackpotInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_JackpotInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nRaceSeason);
		nLength += Serializer.GetIntLength(nRaceOrder);
		nLength += Serializer.GetLongLength(llRaceDate);
		nLength += Serializer.GetIntLength(nWinningNumber);
		// The same string.Empty argument is given to GetStringLength, SaveString and LoadString;
		// keeping these three calls alike keeps the computed length in step with the bytes written
		// and read.
		nLength += Serializer.GetStringLength(strWinningUserNick, string.Empty);
		nLength += Serializer.GetLongLength(llTotalJackpotMoney);
		nLength += Serializer.GetLongLength(llWinningMoney);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nRaceSeason);
		Serializer.SaveInt(stream, nRaceOrder);
		Serializer.SaveLong(stream, llRaceDate);
		Serializer.SaveInt(stream, nWinningNumber);
		Serializer.SaveString(stream, strWinningUserNick, string.Empty);
		Serializer.SaveLong(stream, llTotalJackpotMoney);
		Serializer.SaveLong(stream, llWinningMoney);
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
		        throw new XDRException("HorseRace_JackpotInfo.Load() - Invalid message identifier");
		    }
		}
		nRaceSeason = Serializer.LoadInt(stream);
		nRaceOrder = Serializer.LoadInt(stream);
		llRaceDate = Serializer.LoadLong(stream);
		nWinningNumber = Serializer.LoadInt(stream);
		// The string sits between the int and the two longs, so Load must read it in this exact
		// position to stay aligned with the bytes Save produced.
		strWinningUserNick = Serializer.LoadString(stream, string.Empty);
		llTotalJackpotMoney = Serializer.LoadLong(stream);
		llWinningMoney = Serializer.LoadLong(stream);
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
	
	public const int nMsgID = 95232394; //0x5AD218A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nRaceSeason;
	public int nRaceOrder;
	public long llRaceDate;
	public int nWinningNumber;
	public string strWinningUserNick;
	public long llTotalJackpotMoney;
	public long llWinningMoney;
}
