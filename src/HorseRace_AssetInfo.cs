/*
 * Serializes one asset record, an int type followed by two longs, to and from a binary stream as
 * an XDR.IMessage. GetLength, Save and Load walk the same fields in the same order, so the
 * computed size, the written layout and the read layout stay in step. When the sub-message flag is
 * false, a 4-byte big-endian message ID leads the record and Load rejects any other ID; when it is
 * true, all three methods leave the ID out.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_AssetInfo : XDR.IMessage
{
	public HorseRace_AssetInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_AssetInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nAssetType);
		nLength += Serializer.GetLongLength(llAssetValue);
		nLength += Serializer.GetLongLength(llAdditionalAssetValue);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		// Field order here must match Load and GetLength; reordering one without the others shifts
		// every later field on read.
		Serializer.SaveInt(stream, nAssetType);
		Serializer.SaveLong(stream, llAssetValue);
		Serializer.SaveLong(stream, llAdditionalAssetValue);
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
		        throw new XDRException("HorseRace_AssetInfo.Load() - Invalid message identifier");
		    }
		}
		nAssetType = Serializer.LoadInt(stream);
		llAssetValue = Serializer.LoadLong(stream);
		llAdditionalAssetValue = Serializer.LoadLong(stream);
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
	
	public const int nMsgID = 134018554; //0x7FCF5FA message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nAssetType;
	public long llAssetValue;
	public long llAdditionalAssetValue;
}
