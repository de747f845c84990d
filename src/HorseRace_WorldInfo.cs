/*
 * Carries three ints, world number, state and user count, through a binary stream as an
 * XDR.IMessage, in that order for GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_WorldInfo : XDR.IMessage
{
	public HorseRace_WorldInfo()
	{
		// A new instance is top-level, so Save writes the ID header and Load expects one. Call
		// SetSubMessageFlag(true) before Save or Load when the record is embedded in another
		// message, and use the same setting on both ends, since a mismatch shifts every field by
		// the ID's 4 bytes.
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_WorldInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nWorldNo);
		nLength += Serializer.GetIntLength(nWorldState);
		nLength += Serializer.GetIntLength(nWorldUserCount);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nWorldNo);
		Serializer.SaveInt(stream, nWorldState);
		Serializer.SaveInt(stream, nWorldUserCount);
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
		        throw new XDRException("HorseRace_WorldInfo.Load() - Invalid message identifier");
		    }
		}
		nWorldNo = Serializer.LoadInt(stream);
		nWorldState = Serializer.LoadInt(stream);
		nWorldUserCount = Serializer.LoadInt(stream);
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
	
	public const int nMsgID = 189909322; //0xB51C94A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nWorldNo;
	public int nWorldState;
	public int nWorldUserCount;
}
