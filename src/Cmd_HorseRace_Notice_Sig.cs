/*
 * Carries a list of HorseRace_Notice entries as a count followed by each entry. Save writes the
 * count as a four-byte network-order int and then writes every message. Load reads the count,
 * empties the list and appends a newly created notice for each entry, so a loaded object holds
 * only what the stream contained.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Notice_Sig : IMessage
{
	public Cmd_HorseRace_Notice_Sig()
	{
		bSubMessageFlag = false;
	}

// override IMessage
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Notice_Sig";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		
		// The count is written with BinaryWriter.Write(int), which always takes four bytes, so it
		// is added here as a literal rather than through Serializer.
		nLength += 4; //listSize

		foreach (IMessage message in listNoticeInfo)
		{
			nLength += Serializer.GetMessageLength(message);
		}
		

	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		
		stream.Write( IPAddress.HostToNetworkOrder(listNoticeInfo.Count) );
		
		//Save Objects	
		foreach (IMessage message in listNoticeInfo)
		{
			Serializer.SaveMessage(stream, message);
		}
		

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Notice_Sig.Load() - Invalid message identifier");
			}
		}

		
		// A zero or negative count leaves the list empty, because the loop below runs only while i
		// is below the count.
		int nListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		listNoticeInfo.Clear();
			
		//Load Objects	
		for (int i=0 ; i<nListCount ; i++)
		{
		    HorseRace_Notice NoticeInfo = new HorseRace_Notice();			
			Serializer.LoadMessage(stream, NoticeInfo);
			listNoticeInfo.AddLast(NoticeInfo);
		}
		

	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

// my property	
	private bool bSubMessageFlag;
    public const int nMsgID = 36634778;
    public LinkedList<HorseRace_Notice> listNoticeInfo = new LinkedList<HorseRace_Notice>();
}
