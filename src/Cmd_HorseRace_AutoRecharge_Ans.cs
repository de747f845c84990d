/*
 * Carries the result of an automatic recharge: an error code, a 64-bit ticket balance, the tickets
 * gained, and the same remaining/maximum time and ticket-count figures, with the times annotated
 * as minutes. GetLength, Save and Load walk the fields in one fixed order, with the single long in
 * second place. Each of them checks the sub-message flag to include or omit the leading
 * identifier.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마장 자동충전응답
/// </summary>
public sealed class Cmd_HorseRace_AutoRecharge_Ans : IMessage
{
	public const int nMsgID = 217002602;
	
	private bool bSubMessageFlag;
	
	// 오류코드
	public int nErrorCode;
	// 사용중인 화폐량
	public long llHorseTicket;
	// 획득한 티켓수
	public int nGainedHorseTicket;
	// 자동충전이 남은 시간 ( 분 )
	public int nAutoRechargeRemainTime;
	// 자동충전 최대 시간 ( 분 )
	public int nAutoRechargeMaxTime;
	// 자동충전이 남은 티켓수
	public int nAutoRechargeTicketCount;
	// 한계자동충전 티켓수량
	public int nMaxAutoRechargeTicketCount;
	
	
	public Cmd_HorseRace_AutoRecharge_Ans()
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
		return "Cmd_HorseRace_AutoRecharge_Ans";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetIntLength( nErrorCode );
		
		// The ticket balance is a long, so its length comes from GetLongLength rather than
		// GetIntLength; changing its type means changing this line, the SaveLong call and the
		// LoadLong call together.
		nLength += Serializer.GetLongLength( llHorseTicket );
		
		nLength += Serializer.GetIntLength( nGainedHorseTicket );
		
		nLength += Serializer.GetIntLength( nAutoRechargeRemainTime );
		
		nLength += Serializer.GetIntLength( nAutoRechargeMaxTime );
		
		nLength += Serializer.GetIntLength( nAutoRechargeTicketCount );
		
		nLength += Serializer.GetIntLength( nMaxAutoRechargeTicketCount );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		// Skipped when embedded as a sub-message; otherwise the identifier is byte-swapped to
		// network order before writing.
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nErrorCode);
		
		Serializer.SaveLong(stream, llHorseTicket );
		
		Serializer.SaveInt(stream, nGainedHorseTicket);
		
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
			// A mismatched identifier throws before any field is read, so a failed Load leaves the
			// previous field values untouched.
			if (nMsgID != Cmd_HorseRace_AutoRecharge_Ans.nMsgID)
				throw new XDRException("Cmd_HorseRace_AutoRecharge_Ans.Load() - Invalid message identifier");
		}
		
		nErrorCode = Serializer.LoadInt(stream);
		
		llHorseTicket = Serializer.LoadLong(stream);
		
		nGainedHorseTicket = Serializer.LoadInt(stream);
		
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
