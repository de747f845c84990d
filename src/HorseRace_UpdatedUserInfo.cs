/*
 * Carries an int info type and two longs, llValue and llUpDownValue, through a binary stream as an
 * XDR.IMessage. GetLength, Save and Load take the three fields in that same order; the 4-byte
 * big-endian message ID leads them only when the sub-message flag is false, and Load throws
 * XDRException if it does not match.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_UpdatedUserInfo : XDR.IMessage
{
	public HorseRace_UpdatedUserInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_UpdatedUserInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nInfoType);
		nLength += Serializer.GetLongLength(llValue);
		nLength += Serializer.GetLongLength(llUpDownValue);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nInfoType);
		Serializer.SaveLong(stream, llValue);
		Serializer.SaveLong(stream, llUpDownValue);
		//end write message
	}
	
	public override void Load(BinaryReader stream)
	{
		//begin read message
		if(!this.bSubMessageFlag)
		{
		    // NetworkToHostOrder undoes the HostToNetworkOrder applied in Save, so the comparison
		    // works whatever the machine's byte order.
		    int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read message id
		    if(nCheckID != nMsgID)
		    {
		        throw new XDRException("HorseRace_UpdatedUserInfo.Load() - Invalid message identifier");
		    }
		}
		nInfoType = Serializer.LoadInt(stream);
		llValue = Serializer.LoadLong(stream);
		llUpDownValue = Serializer.LoadLong(stream);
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
	
	public const int nMsgID = 82807642; //0x4EF8B5A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nInfoType;
	public long llValue;
	public long llUpDownValue;
}
