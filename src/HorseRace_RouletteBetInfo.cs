/*
 * Serializes a roulette bet, three ints followed by a variable-length list of ints, as an
 * XDR.IMessage. The list goes out as a 4-byte big-endian count and then each element through
 * Serializer.SaveInt; Load reads the count and then that many ints, and GetLength adds sizeof(int)
 * for the count plus each element's length.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_RouletteBetInfo : XDR.IMessage
{
	public HorseRace_RouletteBetInfo()
	{
		bSubMessageFlag = false;
		// The list is created once and reused; GetLength, Save and Load all use it directly, so it
		// must not be set to null.
		this.vecNumList = new List<int>();
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "HorseRace_RouletteBetInfo";
	}
	
	public override int GetLength()
	{
		int nLength = 0;
		if(!this.bSubMessageFlag)
		{
		    nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nBetPosition);
		nLength += Serializer.GetIntLength(nBetAssetType);
		nLength += Serializer.GetIntLength(nBetChipType);
		nLength += sizeof(int); //vector size indicator
		foreach(int num in vecNumList)
		{
		    nLength += Serializer.GetIntLength(num);
		}
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		//begin write message
		if(!this.bSubMessageFlag)
		{
		    stream.Write(IPAddress.HostToNetworkOrder(nMsgID)); //write messageid
		}
		Serializer.SaveInt(stream, nBetPosition);
		Serializer.SaveInt(stream, nBetAssetType);
		Serializer.SaveInt(stream, nBetChipType);
		stream.Write(IPAddress.HostToNetworkOrder(vecNumList.Count)); //write vector size
		foreach(int num in vecNumList)
		{
		    Serializer.SaveInt(stream, num);
		}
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
		        throw new XDRException("HorseRace_RouletteBetInfo.Load() - Invalid message identifier");
		    }
		}
		nBetPosition = Serializer.LoadInt(stream);
		nBetAssetType = Serializer.LoadInt(stream);
		nBetChipType = Serializer.LoadInt(stream);
		// Clearing first makes Load replace the list rather than append: a stored count of 2
		// followed by 5 and 9 yields exactly {5, 9}, even on a reused instance.
		vecNumList.Clear();
		int nNumListSize = IPAddress.NetworkToHostOrder(stream.ReadInt32()); //read vector size
		// A count of zero or a negative count leaves the list empty.
		for(int i = 0; i < nNumListSize; ++i)
		{
		    int item = Serializer.LoadInt(stream);
		    vecNumList.Add(item);
		}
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
	
	public const int nMsgID = 131994874; //0x7DE14FA message identifier
	private bool bSubMessageFlag; //submessage indicator
	public int nBetPosition;
	public int nBetAssetType;
	public int nBetChipType;
	public List<int> vecNumList;
}
