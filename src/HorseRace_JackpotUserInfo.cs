/*
 * Reads and writes one user's jackpot entry, made of race order, race date, a min and a max
 * number, and a winning amount, as an XDR.IMessage. The fields go int, long, int, int, long in
 * GetLength, Save and Load alike, so the size sum and both stream directions agree. The ID header
 * is written, counted and checked only while the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_JackpotUserInfo : XDR.IMessage
{
	public HorseRace_JackpotUserInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_JackpotUserInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nRaceOrder);
		nLength += Serializer.GetLongLength(llRaceDate);
		nLength += Serializer.GetIntLength(nLuckeyMinNumber);
		nLength += Serializer.GetIntLength(nLuckeyMaxNumber);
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
		Serializer.SaveInt(stream, nRaceOrder);
		Serializer.SaveLong(stream, llRaceDate);
		// Min is written before max, and Load reads them back in the same order; nothing here
		// checks that min is not greater than max.
		Serializer.SaveInt(stream, nLuckeyMinNumber);
		Serializer.SaveInt(stream, nLuckeyMaxNumber);
		Serializer.SaveLong(stream, llWinningMoney);
		//end write message
	}
	
	public override void Load(BinaryReader stream)
	{
		//begin read message
		if(!this.bSubMessageFlag)
		{
		    int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read message id
		    // On a wrong ID, Load throws XDRException with nothing read past the 4-byte ID.
		    if(nCheckID != nMsgID)
		    {
		        throw new XDRException("HorseRace_JackpotUserInfo.Load() - Invalid message identifier");
		    }
		}
		nRaceOrder = Serializer.LoadInt(stream);
		llRaceDate = Serializer.LoadLong(stream);
		nLuckeyMinNumber = Serializer.LoadInt(stream);
		nLuckeyMaxNumber = Serializer.LoadInt(stream);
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
	
	public const int nMsgID = 62110634; //0x3B3BBAA message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nRaceOrder;
	public long llRaceDate;
	public int nLuckeyMinNumber;
	public int nLuckeyMaxNumber;
	public long llWinningMoney;
}
