/*
 * Returns a page of a user's recent betting history: a count-prefixed list of
 * HorseRace_BettingHistory entries, then the number of records per page. Save writes the list
 * count as a raw big-endian int and then each entry through Serializer.SaveMessage. Load clears
 * the list, reads the count and builds that many entries with LoadMessage. GetLength mirrors this
 * with a fixed 4 bytes for the count plus each entry's message length.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 유저의 최근 배팅로그 리스트 응답
/// </summary>
public sealed class Cmd_HorseRace_UserBetingHistory_Ans : IMessage
{
	public const int nMsgID = 93181354;
	
	private bool bSubMessageFlag;
	
	public List<HorseRace_BettingHistory> vecBetHistory = new List<HorseRace_BettingHistory>();
	
	// 하나의 페지에서 출력할 레코드수
	public int nItemCountPerPage;
	
	
	public Cmd_HorseRace_UserBetingHistory_Ans()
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
		return "Cmd_HorseRace_UserBetingHistory_Ans";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		// Four bytes for the count prefix, matching the 32-bit int that Save writes directly with
		// stream.Write.
		nLength += 4;
		foreach (IMessage m in vecBetHistory)
			nLength += Serializer.GetMessageLength(m);
		
		nLength += Serializer.GetIntLength( nItemCountPerPage );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// The count goes first so Load knows how many entries to read; an empty list is written as
		// just this zero.
		stream.Write(IPAddress.HostToNetworkOrder(vecBetHistory.Count));
		foreach (IMessage m in vecBetHistory)
			Serializer.SaveMessage(stream, m);
		
		Serializer.SaveInt(stream, nItemCountPerPage);
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_UserBetingHistory_Ans.nMsgID)
				throw new XDRException("Cmd_HorseRace_UserBetingHistory_Ans.Load() - Invalid message identifier");
		}
		
		// Clearing first keeps a reused instance from appending to entries from an earlier Load.
		vecBetHistory.Clear();
	// A count of zero or less leaves the loop unexecuted and the list empty.
	int nvecBetHistoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	for (int i = 0; i < nvecBetHistoryCount; ++i)
	{
		HorseRace_BettingHistory m = new HorseRace_BettingHistory();
		Serializer.LoadMessage(stream, m);
		vecBetHistory.Add(m);
	}
		nItemCountPerPage = Serializer.LoadInt(stream);
		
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
