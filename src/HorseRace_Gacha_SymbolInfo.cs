/*
 * Carries three int positions through a binary stream as an XDR.IMessage, with GetLength, Save and
 * Load taking n1stPos, n2ndPos and n3rdPos in that order. A top-level instance is framed by its
 * 4-byte big-endian message ID, which Load checks before reading; a sub-message carries the fields
 * only.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_Gacha_SymbolInfo : XDR.IMessage
{
	public HorseRace_Gacha_SymbolInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_Gacha_SymbolInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(n1stPos);
		nLength += Serializer.GetIntLength(n2ndPos);
		nLength += Serializer.GetIntLength(n3rdPos);
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		// The three ints are written back to back with no separators, so Load relies purely on
		// position: swapping two lines here without doing the same in Load swaps the values on
		// read.
		Serializer.SaveInt(stream, n1stPos);
		Serializer.SaveInt(stream, n2ndPos);
		Serializer.SaveInt(stream, n3rdPos);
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
		        throw new XDRException("HorseRace_Gacha_SymbolInfo.Load() - Invalid message identifier");
		    }
		}
		n1stPos = Serializer.LoadInt(stream);
		n2ndPos = Serializer.LoadInt(stream);
		n3rdPos = Serializer.LoadInt(stream);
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
	
	public const int nMsgID = 248561242; //0xED0BE5A message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int n1stPos;
	public int n2ndPos;
	public int n3rdPos;
}
