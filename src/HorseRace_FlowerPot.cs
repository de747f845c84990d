/*
 * Reads and writes a flower pot record, one long identifier followed by eight ints, as an
 * XDR.IMessage. GetLength, Save and Load each take the fields in the same order, the long first
 * and then the eight ints, so the computed size matches what Save writes and what Load expects.
 * The message ID header appears only when the sub-message flag is false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_FlowerPot : XDR.IMessage
{
	public HorseRace_FlowerPot()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_FlowerPot";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		// The ID header counts toward the length only for a top-level message; as a sub-message
		// the length is the fields alone.
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(llFlowerPotNo);
		nLength += Serializer.GetIntLength(nFlowerPotType);
		nLength += Serializer.GetIntLength(nFlowerPotGrade);
		nLength += Serializer.GetIntLength(nFlowerPotState);
		nLength += Serializer.GetIntLength(nFlowerPotPos);
		nLength += Serializer.GetIntLength(nSeedType);
		nLength += Serializer.GetIntLength(nRewardCount);
		nLength += Serializer.GetIntLength(nRemainTime);
		nLength += Serializer.GetIntLength(nTotalReqTime);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    // BinaryWriter.Write(int) emits 4 bytes, and HostToNetworkOrder puts them in
		    // big-endian order, matching the NetworkToHostOrder read in Load.
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveLong(stream, llFlowerPotNo);
		Serializer.SaveInt(stream, nFlowerPotType);
		Serializer.SaveInt(stream, nFlowerPotGrade);
		Serializer.SaveInt(stream, nFlowerPotState);
		Serializer.SaveInt(stream, nFlowerPotPos);
		Serializer.SaveInt(stream, nSeedType);
		Serializer.SaveInt(stream, nRewardCount);
		Serializer.SaveInt(stream, nRemainTime);
		Serializer.SaveInt(stream, nTotalReqTime);
		//end write message
	}
	
	public override void Load(BinaryReader stream)
	{
		//begin read message
		if(!this.bSubMessageFlag)
		{
		    int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read message id
		    // A mismatched ID stops Load before any field is read, so the fields keep their
		    // previous values.
		    if(nCheckID != nMsgID)
		    {
		        throw new XDRException("HorseRace_FlowerPot.Load() - Invalid message identifier");
		    }
		}
		llFlowerPotNo = Serializer.LoadLong(stream);
		nFlowerPotType = Serializer.LoadInt(stream);
		nFlowerPotGrade = Serializer.LoadInt(stream);
		nFlowerPotState = Serializer.LoadInt(stream);
		nFlowerPotPos = Serializer.LoadInt(stream);
		nSeedType = Serializer.LoadInt(stream);
		nRewardCount = Serializer.LoadInt(stream);
		nRemainTime = Serializer.LoadInt(stream);
		nTotalReqTime = Serializer.LoadInt(stream);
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
	
	public const int nMsgID = 71979450; //0x44A51BA message identifier
	private bool bSubMessageFlag; //submessage indicator
	public long llFlowerPotNo;
	public int nFlowerPotType;
	public int nFlowerPotGrade;
	public int nFlowerPotState;
	public int nFlowerPotPos;
	public int nSeedType;
	public int nRewardCount;
	public int nRemainTime;
	public int nTotalReqTime;
}
