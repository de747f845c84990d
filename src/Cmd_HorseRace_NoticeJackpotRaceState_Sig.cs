/*
 * Carries a single integer jackpot race state, framed like the other messages: an optional
 * big-endian ID header and then the one field, with GetLength, Save and Load kept in the same
 * order.
 */
using System.Net.Sockets;
using System.IO;
using XDR;
using System.Net;

public sealed class Cmd_HorseRace_NoticeJackpotRaceState_Sig : XDR.IMessage
{
	public const int nMsgID = 142572042;

	private bool bSubMessageFlag;
	public  int nJackpotRaceState;

	public Cmd_HorseRace_NoticeJackpotRaceState_Sig()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "Cmd_HorseRace_NoticeJackpotRaceState_Sig"; }

	public override int GetLength()
	{
		int ret = 0;
		if( !bSubMessageFlag ) ret += XDR.Translator.Serializer.GetIntLength( nMsgID );
		ret += XDR.Translator.Serializer.GetIntLength( nJackpotRaceState );

		return ret;
	}

	public override void Save(BinaryWriter stream)
	{
		// The header is skipped when the message is nested, so GetLength above must skip it on the
		// same condition to report the bytes actually written.
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		XDR.Translator.Serializer.SaveInt( stream, nJackpotRaceState );
	}

	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag ){
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID ){
				throw new XDR.XDRException( "Cmd_HorseRace_NoticeJackpotRaceState_Sig.Load() - Invalid message identifier" );
			}
		}
		// Read only after the ID check passes; on a mismatch the exception leaves this field at
		// its previous value.
		nJackpotRaceState = XDR.Translator.Serializer.LoadInt( stream );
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
