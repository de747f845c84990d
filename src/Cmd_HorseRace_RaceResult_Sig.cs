/*
 * Describes the outcome of one race: race number, order and state, a fixed block of twelve
 * winner-horse entries, totals, the player's rank values, a nested record and seven lists of
 * top-win entries. GetLength, Save and Load process these in one shared order, which is the wire
 * format. Each of the seven lists is written as a big-endian count followed by its entries, in the
 * order W, P1, P2, P3, Q, OE, HL. The optional message ID comes first unless the instance is
 * flagged as a sub-message.
 */
using System;
using System.Net.Sockets;
using System.IO;
using XDR;
using System.Collections.Generic;
using System.Net;

public sealed class Cmd_HorseRace_RaceResult_Sig : XDR.IMessage
{
	public const int nMsgID = 262671338;

	private bool bSubMessageFlag;
	public  long llRaceNo;
	public  int nRaceOrder;
	public  int nState;
	/// <summary>
	/// Fixed at twelve slots; the constructor fills every slot, so the array holds no nulls when it
	/// is measured, saved or loaded.
	/// </summary>
	public  HorseRace_WinnerHorseInfo[] WinnerHorseInfo = new HorseRace_WinnerHorseInfo[ 12 ];
	public  long llTotalTm;
	public  long llTotalMoney;
	public  int nRankWinRatio;
	public  int nRankBetType;
	public  int nRank;
	/// <summary>
	/// Created up front; Load passes this instance to LoadMessage instead of assigning a new one.
	/// </summary>
	public  HorseRace_AdditionalSyncInfo clAddRatioInfo = new HorseRace_AdditionalSyncInfo();
	/// <summary>
	/// All seven lists share one element type and are encoded the same way, so only their position
	/// in the stream tells them apart.
	/// </summary>
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoW = new List<HorseRace_TopWinInfoNickName>();
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoP1 = new List<HorseRace_TopWinInfoNickName>();
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoP2 = new List<HorseRace_TopWinInfoNickName>();
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoP3 = new List<HorseRace_TopWinInfoNickName>();
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoQ = new List<HorseRace_TopWinInfoNickName>();
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoOE = new List<HorseRace_TopWinInfoNickName>();
	public  List<HorseRace_TopWinInfoNickName> vecTopWinInfoHL = new List<HorseRace_TopWinInfoNickName>();

	public Cmd_HorseRace_RaceResult_Sig()
	{
		bSubMessageFlag = false;
		// Without this loop every slot would be null when GetLength, Save or Load hand the array
		// to the serializer.
		for( int i0=0; i0 < 12; i0++ ) WinnerHorseInfo[i0] = new HorseRace_WinnerHorseInfo();
	}

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "Cmd_HorseRace_RaceResult_Sig"; }

	public override int GetLength()
	{
		int ret = 0;
		if( !bSubMessageFlag ) ret += XDR.Translator.Serializer.GetIntLength( nMsgID );
		ret += XDR.Translator.Serializer.GetLongLength( llRaceNo );
		ret += XDR.Translator.Serializer.GetIntLength( nRaceOrder );
		ret += XDR.Translator.Serializer.GetIntLength( nState );
		// The whole array goes to the serializer in one call rather than element by element,
		// unlike the lists below, and no count is added for it here.
		ret += XDR.Translator.Serializer.GetMessageLength( WinnerHorseInfo );
		ret += XDR.Translator.Serializer.GetLongLength( llTotalTm );
		ret += XDR.Translator.Serializer.GetLongLength( llTotalMoney );
		ret += XDR.Translator.Serializer.GetIntLength( nRankWinRatio );
		ret += XDR.Translator.Serializer.GetIntLength( nRankBetType );
		ret += XDR.Translator.Serializer.GetIntLength( nRank );
		ret += XDR.Translator.Serializer.GetMessageLength( clAddRatioInfo );
		// Each list costs a fixed 4 for its count plus its entries; with all seven lists empty
		// this block adds 7 × 4 = 28 to the total.
		ret += 4; foreach( IMessage obj in vecTopWinInfoW ) ret += XDR.Translator.Serializer.GetMessageLength( obj);
		ret += 4; foreach( IMessage obj in vecTopWinInfoP1 ) ret += XDR.Translator.Serializer.GetMessageLength( obj);
		ret += 4; foreach( IMessage obj in vecTopWinInfoP2 ) ret += XDR.Translator.Serializer.GetMessageLength( obj);
		ret += 4; foreach( IMessage obj in vecTopWinInfoP3 ) ret += XDR.Translator.Serializer.GetMessageLength( obj);
		ret += 4; foreach( IMessage obj in vecTopWinInfoQ ) ret += XDR.Translator.Serializer.GetMessageLength( obj);
		ret += 4; foreach( IMessage obj in vecTopWinInfoOE ) ret += XDR.Translator.Serializer.GetMessageLength( obj);
		ret += 4; foreach( IMessage obj in vecTopWinInfoHL ) ret += XDR.Translator.Serializer.GetMessageLength( obj);

		return ret;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		XDR.Translator.Serializer.SaveLong( stream, llRaceNo );
		XDR.Translator.Serializer.SaveInt( stream, nRaceOrder );
		XDR.Translator.Serializer.SaveInt( stream, nState );
		// Written right after nState and before llTotalTm; Load reads it back at the same point.
		XDR.Translator.Serializer.SaveMessage( stream, WinnerHorseInfo );
		XDR.Translator.Serializer.SaveLong( stream, llTotalTm );
		XDR.Translator.Serializer.SaveLong( stream, llTotalMoney );
		XDR.Translator.Serializer.SaveInt( stream, nRankWinRatio );
		XDR.Translator.Serializer.SaveInt( stream, nRankBetType );
		XDR.Translator.Serializer.SaveInt( stream, nRank );
		// The nested record sits between nRank and the first list, and moving it would shift every
		// later byte.
		XDR.Translator.Serializer.SaveMessage( stream, clAddRatioInfo );
		// The lists go out in the order W, P1, P2, P3, Q, OE, HL, and Load must read them back in
		// exactly this order because nothing in the stream names them.
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoW.Count) ); foreach( IMessage obj in vecTopWinInfoW ) XDR.Translator.Serializer.SaveMessage( stream , obj);
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoP1.Count) ); foreach( IMessage obj in vecTopWinInfoP1 ) XDR.Translator.Serializer.SaveMessage( stream , obj);
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoP2.Count) ); foreach( IMessage obj in vecTopWinInfoP2 ) XDR.Translator.Serializer.SaveMessage( stream , obj);
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoP3.Count) ); foreach( IMessage obj in vecTopWinInfoP3 ) XDR.Translator.Serializer.SaveMessage( stream , obj);
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoQ.Count) ); foreach( IMessage obj in vecTopWinInfoQ ) XDR.Translator.Serializer.SaveMessage( stream , obj);
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoOE.Count) ); foreach( IMessage obj in vecTopWinInfoOE ) XDR.Translator.Serializer.SaveMessage( stream , obj);
		stream.Write( IPAddress.HostToNetworkOrder(vecTopWinInfoHL.Count) ); foreach( IMessage obj in vecTopWinInfoHL ) XDR.Translator.Serializer.SaveMessage( stream , obj);
	}

	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag ){
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID ){
				throw new XDR.XDRException( "Cmd_HorseRace_RaceResult_Sig.Load() - Invalid message identifier" );
			}
		}
		llRaceNo = XDR.Translator.Serializer.LoadLong( stream );
		nRaceOrder = XDR.Translator.Serializer.LoadInt( stream );
		nState = XDR.Translator.Serializer.LoadInt( stream );
		// The same twelve-slot array created in the constructor is handed to LoadMessage, so this
		// field is never reassigned.
		XDR.Translator.Serializer.LoadMessage( stream, WinnerHorseInfo );
		llTotalTm = XDR.Translator.Serializer.LoadLong( stream );
		llTotalMoney = XDR.Translator.Serializer.LoadLong( stream );
		nRankWinRatio = XDR.Translator.Serializer.LoadInt( stream );
		nRankBetType = XDR.Translator.Serializer.LoadInt( stream );
		nRank = XDR.Translator.Serializer.LoadInt( stream );
		XDR.Translator.Serializer.LoadMessage( stream, clAddRatioInfo );
		// Each list is cleared before its count is read, so a reused instance does not keep
		// entries from an earlier load.
		vecTopWinInfoW.Clear();
		// A count of zero or below skips the loop and leaves the list empty.
		int nVecTopWinInfoWCnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cnt=0; cnt<nVecTopWinInfoWCnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoW.Add( val ); }
		vecTopWinInfoP1.Clear();
		int nVecTopWinInfoP1Cnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cnt=0; cnt<nVecTopWinInfoP1Cnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoP1.Add( val ); }
		vecTopWinInfoP2.Clear();
		int nVecTopWinInfoP2Cnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cnt=0; cnt<nVecTopWinInfoP2Cnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoP2.Add( val ); }
		vecTopWinInfoP3.Clear();
		int nVecTopWinInfoP3Cnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cnt=0; cnt<nVecTopWinInfoP3Cnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoP3.Add( val ); }
		vecTopWinInfoQ.Clear();
		int nVecTopWinInfoQCnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cnt=0; cnt<nVecTopWinInfoQCnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoQ.Add( val ); }
		vecTopWinInfoOE.Clear();
		int nVecTopWinInfoOECnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int cnt=0; cnt<nVecTopWinInfoOECnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoOE.Add( val ); }
		vecTopWinInfoHL.Clear();
		int nVecTopWinInfoHLCnt = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		// This is the last list read, and nothing follows it in this message.
		for( int cnt=0; cnt<nVecTopWinInfoHLCnt; cnt++ ) { HorseRace_TopWinInfoNickName val = new HorseRace_TopWinInfoNickName(); XDR.Translator.Serializer.LoadMessage( stream , val ); vecTopWinInfoHL.Add( val ); }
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
