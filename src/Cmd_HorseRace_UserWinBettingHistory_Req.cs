/*
 * Requests a page of a user's winning bets, giving the user number, a sort type and the page start
 * number. GetLength, Save and Load process these as a long followed by two ints. The optional
 * identifier ahead of them is governed by the sub-message flag.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 유저 적중베팅 리스트 요청
/// </summary>
public sealed class Cmd_HorseRace_UserWinBettingHistory_Req : IMessage
{
	public const int nMsgID = 177930858;
	
	private bool bSubMessageFlag;
	
	// 유저번호
	public long llUserNo;
	
	// 정렬종류(1-최근순, 2-배당순)
	public int nSortType;
	
	// 페지별 시작번호
	public int nPageStartNo;
	
	
	public Cmd_HorseRace_UserWinBettingHistory_Req()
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
		return "Cmd_HorseRace_UserWinBettingHistory_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetLongLength( llUserNo );
		
		// The sort type sits between the user number and the page start; swapping it with
		// nPageStartNo would still compile, since both are ints, yet the peer would read them
		// reversed.
		nLength += Serializer.GetIntLength( nSortType );
		
		nLength += Serializer.GetIntLength( nPageStartNo );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// Wire order is llUserNo, nSortType, nPageStartNo, read back identically in Load.
		Serializer.SaveLong(stream, llUserNo );
		
		Serializer.SaveInt(stream, nSortType);
		
		Serializer.SaveInt(stream, nPageStartNo);
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// The identifier check must pass before any of the three fields are read.
			if (nMsgID != Cmd_HorseRace_UserWinBettingHistory_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_UserWinBettingHistory_Req.Load() - Invalid message identifier");
		}
		
		llUserNo = Serializer.LoadLong(stream);
		
		nSortType = Serializer.LoadInt(stream);
		
		nPageStartNo = Serializer.LoadInt(stream);
		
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
