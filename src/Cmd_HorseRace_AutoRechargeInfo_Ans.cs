/*
 * Carries the server's answer about automatic ticket recharge: an error code, then remaining time,
 * maximum time, remaining ticket count and ticket cap, each a 32-bit integer. GetLength sizes the
 * payload, Save writes it and Load reads it back in the same fixed order. All three check the
 * sub-message flag to decide whether a leading message identifier is present.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 자동충전기능관련정보 응답 ( 시간, 티켓 )
/// </summary>
public sealed class Cmd_HorseRace_AutoRechargeInfo_Ans : IMessage
{
	/// <summary>
	/// Written big-endian ahead of the fields and compared on Load, so a stream whose first int
	/// differs is rejected.
	/// </summary>
	public const int nMsgID = 44698874;
	
	/// <summary>
	/// When true, GetLength, Save and Load all skip the identifier header, so both ends must set
	/// the flag the same way before serializing.
	/// </summary>
	private bool bSubMessageFlag;
	
	// 오류코드( 사용자정보가 없는 경우, 경마장 서비스가 없는 서버인경우)
	public int nErrorCode;
	// 자동충전이 남은 시간
	public int nAutoRechargeRemainTime;
	// 자동충전 최대 시간
	public int nAutoRechargeMaxTime;
	// 자동충전이 남은 티켓수
	public int nAutoRechargeTicketCount;
	// 한계자동충전 티켓수량
	public int nMaxAutoRechargeTicketCount;
	
	
	public Cmd_HorseRace_AutoRechargeInfo_Ans()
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
		return "Cmd_HorseRace_AutoRechargeInfo_Ans";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetIntLength( nErrorCode );
		
		nLength += Serializer.GetIntLength( nAutoRechargeRemainTime );
		
		nLength += Serializer.GetIntLength( nAutoRechargeMaxTime );
		
		nLength += Serializer.GetIntLength( nAutoRechargeTicketCount );
		
		nLength += Serializer.GetIntLength( nMaxAutoRechargeTicketCount );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		// HostToNetworkOrder byte-swaps on little-endian hosts, so the identifier goes out
		// big-endian even though BinaryWriter itself writes little-endian.
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nErrorCode);
		
		Serializer.SaveInt(stream, nAutoRechargeRemainTime);
		
		Serializer.SaveInt(stream, nAutoRechargeMaxTime);
		
		Serializer.SaveInt(stream, nAutoRechargeTicketCount);
		
		Serializer.SaveInt(stream, nMaxAutoRechargeTicketCount);
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_AutoRechargeInfo_Ans.nMsgID)
				throw new XDRException("Cmd_HorseRace_AutoRechargeInfo_Ans.Load() - Invalid message identifier");
		}
		
		// Fields are read in exactly the order Save writes them; reordering either side shifts
		// every later value.
		nErrorCode = Serializer.LoadInt(stream);
		
		nAutoRechargeRemainTime = Serializer.LoadInt(stream);
		
		nAutoRechargeMaxTime = Serializer.LoadInt(stream);
		
		nAutoRechargeTicketCount = Serializer.LoadInt(stream);
		
		nMaxAutoRechargeTicketCount = Serializer.LoadInt(stream);
		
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
