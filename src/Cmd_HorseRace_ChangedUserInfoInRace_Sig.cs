/*
 * Carries a snapshot of a player's money, tickets, gems, carrots, levels, experience, win streaks,
 * reserve-betting flag and a list of ranking entries as one binary message. GetLength, Save and
 * Load walk the fields in the same fixed order, and that order alone defines the wire layout, so a
 * field that is added, removed or moved must change in all three. Unless the instance is marked as
 * a sub-message, the stream starts with the big-endian message ID, and Load checks that ID before
 * it reads any field.
 */
using System;
using System.Net.Sockets;
using System.IO;
using XDR;
using System.Collections.Generic;
using System.Net;

public sealed class Cmd_HorseRace_ChangedUserInfoInRace_Sig : XDR.IMessage
{
	/// <summary>
	/// Written ahead of the fields and compared on Load; a mismatch stops the read with an
	/// XDRException.
	/// </summary>
	public const int nMsgID = 141272666;

	/// <summary>
	/// When true, the ID header is not counted, written or expected, which lets this message sit
	/// inside another one; the sender and the reader must set it the same way.
	/// </summary>
	private bool bSubMessageFlag;
	public  long llMoney;
	public  long llHorseTicket;
	public  int nGem;
	public  int nCarrot;
	public  int nChannelLevel;
	public  int nLimitBettingTicketPerRace;
	public  int nLevel;
	public  long llExp;
	public  int nOEConsecutiveWinCnt;
	public  int nHLConsecutiveWinCnt;
	public  bool bExistReserveBetting;
	/// <summary>
	/// Starts empty so GetLength and Save work on a fresh instance; Load clears and refills this
	/// same list rather than assigning a new one.
	/// </summary>
	public  List<HorseRace_RankingInfo> vecRankingInfo = new List<HorseRace_RankingInfo>();

	public Cmd_HorseRace_ChangedUserInfoInRace_Sig()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "Cmd_HorseRace_ChangedUserInfoInRace_Sig"; }

	public override int GetLength()
	{
		int ret = 0;
		if( !bSubMessageFlag ) ret += XDR.Translator.Serializer.GetIntLength( nMsgID );
		ret += XDR.Translator.Serializer.GetLongLength( llMoney );
		ret += XDR.Translator.Serializer.GetLongLength( llHorseTicket );
		ret += XDR.Translator.Serializer.GetIntLength( nGem );
		ret += XDR.Translator.Serializer.GetIntLength( nCarrot );
		ret += XDR.Translator.Serializer.GetIntLength( nChannelLevel );
		ret += XDR.Translator.Serializer.GetIntLength( nLimitBettingTicketPerRace );
		ret += XDR.Translator.Serializer.GetIntLength( nLevel );
		ret += XDR.Translator.Serializer.GetLongLength( llExp );
		ret += XDR.Translator.Serializer.GetIntLength( nOEConsecutiveWinCnt );
		ret += XDR.Translator.Serializer.GetIntLength( nHLConsecutiveWinCnt );
		ret += XDR.Translator.Serializer.GetBooleanLength( bExistReserveBetting );
		// The fixed 4 matches the count that Save writes with stream.Write on an int, which
		// BinaryWriter always emits as four bytes, so an empty list still adds 4 to the length.
		ret += 4; foreach( IMessage obj in vecRankingInfo ) ret += XDR.Translator.Serializer.GetMessageLength( obj);

		return ret;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		XDR.Translator.Serializer.SaveLong( stream, llMoney );
		XDR.Translator.Serializer.SaveLong( stream, llHorseTicket );
		XDR.Translator.Serializer.SaveInt( stream, nGem );
		XDR.Translator.Serializer.SaveInt( stream, nCarrot );
		XDR.Translator.Serializer.SaveInt( stream, nChannelLevel );
		XDR.Translator.Serializer.SaveInt( stream, nLimitBettingTicketPerRace );
		XDR.Translator.Serializer.SaveInt( stream, nLevel );
		XDR.Translator.Serializer.SaveLong( stream, llExp );
		XDR.Translator.Serializer.SaveInt( stream, nOEConsecutiveWinCnt );
		XDR.Translator.Serializer.SaveInt( stream, nHLConsecutiveWinCnt );
		XDR.Translator.Serializer.SaveBoolean( stream, bExistReserveBetting );
		// The count goes out big-endian through HostToNetworkOrder, followed by each entry in list
		// order.
		stream.Write( IPAddress.HostToNetworkOrder(vecRankingInfo.Count) ); foreach( IMessage obj in vecRankingInfo ) XDR.Translator.Serializer.SaveMessage( stream , obj);
	}

	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag ){
			// If the sender had the sub-message flag set, these four bytes are really the start of
			// llMoney, so the check below throws unless they happen to equal nMsgID.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID ){
				throw new XDR.XDRException( "Cmd_HorseRace_ChangedUserInfoInRace_Sig.Load() - Invalid message identifier" );
			}
		}
		llMoney = XDR.Translator.Serializer.LoadLong( stream );
		llHorseTicket = XDR.Translator.Serializer.LoadLong( stream );
		nGem = XDR.Translator.Serializer.LoadInt( stream );
		nCarrot = XDR.Translator.Serializer.LoadInt( stream );
		nChannelLevel = XDR.Translator.Serializer.LoadInt( stream );
		nLimitBettingTicketPerRace = XDR.Translator.Serializer.LoadInt( stream );
		nLevel = XDR.Translator.Serializer.LoadInt( stream );
		llExp = XDR.Translator.Serializer.LoadLong( stream );
		nOEConsecutiveWinCnt = XDR.Translator.Serializer.LoadInt( stream );
		nHLConsecutiveWinCnt = XDR.Translator.Serializer.LoadInt( stream );
		bExistReserveBetting = XDR.Translator.Serializer.LoadBoolean( stream );
		// Cleared first so that loading into a reused instance does not append to the previous
		// entries.
		vecRankingInfo.Clear();
		// Read as a signed big-endian int; zero or a negative value leaves the list empty because
		// the loop body never runs.
		int nVecRankingInfoCnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		// Each entry is a new HorseRace_RankingInfo, so list members never share an instance.
		for( int cnt=0; cnt<nVecRankingInfoCnt; cnt++ ) { HorseRace_RankingInfo val = new HorseRace_RankingInfo(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecRankingInfo.Add( val ); }
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}
