/*
 * Requests one page of a user's betting history, identified by a 64-bit user number and a page
 * start number. GetLength, Save and Load handle the long and then the int, after the optional
 * identifier and in that fixed order.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 유저의 최근 배팅로그 리스트 요청
/// </summary>
public sealed class Cmd_HorseRace_UserBettingHistory_Req : IMessage
{
	public const int nMsgID = 162463242;
	
	private bool bSubMessageFlag;
	
	// 유저번호
	public long llUserNo;
	
	// 페지별 시작번호
	public int nPageStartNo;
	
	
	public Cmd_HorseRace_UserBettingHistory_Req()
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
		return "Cmd_HorseRace_UserBettingHistory_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		// The user number is a long and the page start an int, so the length sums GetLongLength
		// and GetIntLength to match.
		nLength += Serializer.GetLongLength( llUserNo );
		
		nLength += Serializer.GetIntLength( nPageStartNo );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// The write order, long then int, must match Load below and the peer's reader.
		Serializer.SaveLong(stream, llUserNo );
		
		Serializer.SaveInt(stream, nPageStartNo);
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// On a wrong identifier the throw happens before llUserNo or nPageStartNo are touched.
			if (nMsgID != Cmd_HorseRace_UserBettingHistory_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_UserBettingHistory_Req.Load() - Invalid message identifier");
		}
		
		llUserNo = Serializer.LoadLong(stream);
		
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
