/*
 * Returns a page of a user's winning bets: a sort type, a count-prefixed list of
 * HorseRace_WinBettingHistory entries, and the records per page. The sort type precedes the list
 * on the wire, so GetLength, Save and Load all handle it before the count prefix. Entries are
 * written and read through the Serializer message helpers, and Load rebuilds the list from
 * scratch.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 유저의 적중베팅 리스트 응답
/// </summary>
public sealed class Cmd_HorseRace_UserWinBetingHistory_Ans : IMessage
{
	public const int nMsgID = 28218154;
	
	private bool bSubMessageFlag;
	
	// 정렬종류(1-최근순, 2-배당순)
	public int nSortType;
	
	public List<HorseRace_WinBettingHistory> vecBetHistory = new List<HorseRace_WinBettingHistory>();
	
	// 하나의 페지에서 출력할 레코드수
	public int nItemCountPerPage;
	
	
	public Cmd_HorseRace_UserWinBetingHistory_Ans()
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
		return "Cmd_HorseRace_UserWinBetingHistory_Ans";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetIntLength( nSortType );
		
		// A fixed 4 bytes for the entry count written by stream.Write, plus each entry's own
		// length from GetMessageLength.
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
		
		// The sort type is written before the list; its field comment gives 1 for most recent and
		// 2 for highest payout, but this class does not check the value.
		Serializer.SaveInt(stream, nSortType);
		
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
			if (nMsgID != Cmd_HorseRace_UserWinBetingHistory_Ans.nMsgID)
				throw new XDRException("Cmd_HorseRace_UserWinBetingHistory_Ans.Load() - Invalid message identifier");
		}
		
		nSortType = Serializer.LoadInt(stream);
		
		// Cleared before reading so entries from a previous Load do not remain.
		vecBetHistory.Clear();
	int nvecBetHistoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
	for (int i = 0; i < nvecBetHistoryCount; ++i)
	{
		// Each iteration fills a fresh entry with LoadMessage and then adds it, so every list
		// element is a distinct object.
		HorseRace_WinBettingHistory m = new HorseRace_WinBettingHistory();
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
