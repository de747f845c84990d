/*
 * Carries five long setting values as an XDR.IMessage, written and read in the order
 * llSettingValue1 to llSettingValue5. It is the element type of the list in HorseRace_SettingInfo,
 * whose Load creates one per entry and fills it through Serializer.LoadMessage. The 4-byte
 * big-endian ID header is present only when the sub-message flag is false, and GetLength counts it
 * under the same condition.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_SettingValueInfo : XDR.IMessage
{
	public HorseRace_SettingValueInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_SettingValueInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(llSettingValue1);
		nLength += Serializer.GetLongLength(llSettingValue2);
		nLength += Serializer.GetLongLength(llSettingValue3);
		nLength += Serializer.GetLongLength(llSettingValue4);
		nLength += Serializer.GetLongLength(llSettingValue5);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		// The five longs are laid out consecutively with no count or separator, and Load reads
		// exactly five back, so adding a sixth value means changing Save, Load and GetLength
		// together.
		Serializer.SaveLong(stream, llSettingValue1);
		Serializer.SaveLong(stream, llSettingValue2);
		Serializer.SaveLong(stream, llSettingValue3);
		Serializer.SaveLong(stream, llSettingValue4);
		Serializer.SaveLong(stream, llSettingValue5);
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
		        throw new XDRException("HorseRace_SettingValueInfo.Load() - Invalid message identifier");
		    }
		}
		llSettingValue1 = Serializer.LoadLong(stream);
		llSettingValue2 = Serializer.LoadLong(stream);
		llSettingValue3 = Serializer.LoadLong(stream);
		llSettingValue4 = Serializer.LoadLong(stream);
		llSettingValue5 = Serializer.LoadLong(stream);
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
	
	public const int nMsgID = 138073738; //0x83AD68A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public long llSettingValue1;
	public long llSettingValue2;
	public long llSettingValue3;
	public long llSettingValue4;
	public long llSettingValue5;
}
