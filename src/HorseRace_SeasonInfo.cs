/*
 * Carries a season number with a start and an end value, both longs, through a binary stream as an
 * XDR.IMessage. GetLength, Save and Load take the int and the two longs in the same order, and the
 * 4-byte big-endian message ID leads the data only when the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_SeasonInfo : XDR.IMessage
{
	public HorseRace_SeasonInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_SeasonInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nSeasonNo);
		nLength += Serializer.GetLongLength(llStartDate);
		nLength += Serializer.GetLongLength(llEndDate);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nSeasonNo);
		// Start is written before end, and Load reads them in that order; nothing here checks that
		// start precedes end.
		Serializer.SaveLong(stream, llStartDate);
		Serializer.SaveLong(stream, llEndDate);
		//end write message
	}
	
	public override void Load(BinaryReader stream)
	{
		//begin read message
		if(!this.bSubMessageFlag)
		{
		    // The ID is read and checked first, so a stream holding a different message fails
		    // before any field changes.
		    int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read message id
		    if(nCheckID != nMsgID)
		    {
		        throw new XDRException("HorseRace_SeasonInfo.Load() - Invalid message identifier");
		    }
		}
		nSeasonNo = Serializer.LoadInt(stream);
		llStartDate = Serializer.LoadLong(stream);
		llEndDate = Serializer.LoadLong(stream);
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
	
	public const int nMsgID = 13459322; //0xCD5F7A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nSeasonNo;
	public long llStartDate;
	public long llEndDate;
}
