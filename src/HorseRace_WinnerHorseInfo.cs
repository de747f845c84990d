/*
 * Serializes a finishing-horse record, two ints for lane number and rank followed by two floats,
 * fRecord and fDiffDist, as an XDR.IMessage. GetLength, Save and Load use that order, int, int,
 * float, float, and include the message ID header only when the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_WinnerHorseInfo : XDR.IMessage
{
	public HorseRace_WinnerHorseInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_WinnerHorseInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nLaneNumber);
		nLength += Serializer.GetIntLength(nRank);
		// The float fields go through GetFloatLength, SaveFloat and LoadFloat; changing their type
		// means changing the matching call in all three methods together.
		nLength += Serializer.GetFloatLength(fRecord);
		nLength += Serializer.GetFloatLength(fDiffDist);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nLaneNumber);
		Serializer.SaveInt(stream, nRank);
		Serializer.SaveFloat(stream, fRecord);
		Serializer.SaveFloat(stream, fDiffDist);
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
		        throw new XDRException("HorseRace_WinnerHorseInfo.Load() - Invalid message identifier");
		    }
		}
		nLaneNumber = Serializer.LoadInt(stream);
		nRank = Serializer.LoadInt(stream);
		// Loading into an existing instance overwrites all four fields; nothing is merged.
		fRecord = Serializer.LoadFloat(stream);
		fDiffDist = Serializer.LoadFloat(stream);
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
	
	public const int nMsgID = 182110730; //0xADACA0A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nLaneNumber;
	public int nRank;
	public float fRecord;
	public float fDiffDist;
}
