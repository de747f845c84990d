/*
 * Returns a list of HorseRace_WorldInfo entries and nothing else, encoded as a big-endian count
 * followed by each entry through the Serializer message helpers. GetLength counts 4 bytes for the
 * prefix plus each entry's length. Save writes the count and then the entries, and Load clears the
 * list before rebuilding it from the count.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마월드정보응답
/// </summary>
public sealed class Cmd_HorseRace_WorldInfo_Ans : IMessage
{
	public const int nMsgID = 129339626;
	
	private bool bSubMessageFlag;
	
	public List<HorseRace_WorldInfo> vecWorldInfo = new List<HorseRace_WorldInfo>();
	
	/// <summary>
	/// The nWorldState of each HorseRace_WorldInfo.
	/// </summary>
	public enum OnlineState
	{
		/// <summary>
		/// Values are numbered implicitly from 0 in declaration order (Online 0, CongestionBusy 1,
		/// Offline 2, PresentEvent 3), so inserting or reordering members changes what each number
		/// means.
		/// </summary>
		Online,
		CongestionBusy,
		Offline,
		PresentEvent,
	}
	
	
	public Cmd_HorseRace_WorldInfo_Ans()
	{
		this.bSubMessageFlag = false;
	}
	
	public
	override int GetID()
	{
		return nMsgID;
	}
	
	public
	override string GetName()
	{
		return "Cmd_HorseRace_WorldInfo_Ans";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += 4;
		foreach (IMessage m in vecWorldInfo)
			nLength += Serializer.GetMessageLength(m);
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// An empty list is sent as a lone zero count.
		stream.Write(IPAddress.HostToNetworkOrder(vecWorldInfo.Count));
		foreach (IMessage m in vecWorldInfo)
			Serializer.SaveMessage(stream, m);
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_WorldInfo_Ans.nMsgID)
				throw new XDRException("Cmd_HorseRace_WorldInfo_Ans.Load() - Invalid message identifier");
		}
		
		vecWorldInfo.Clear();
	// A count of zero or less reads as an empty list; otherwise exactly that many entries are
	// consumed from the stream.
	int nvecWorldInfoCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	for (int i = 0; i < nvecWorldInfoCount; ++i)
	{
		HorseRace_WorldInfo m = new HorseRace_WorldInfo();
		Serializer.LoadMessage(stream, m);
		vecWorldInfo.Add(m);
	}
		
	}
	
	public
	override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public
	override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
