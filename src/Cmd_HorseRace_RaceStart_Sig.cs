/*
 * Announces the start of a race with its number, order, state, total time, a random seed, a fixed
 * array of twelve horse entries, and the floats fSpeed3xStartTm and fSpeed3xEndTm. As in the other
 * messages, GetLength, Save and Load share one field order. The big-endian message ID comes before
 * the fields unless the sub-message flag is set.
 */
using System.Net.Sockets;
using System.IO;
using XDR;
using System.Net;

public sealed class Cmd_HorseRace_RaceStart_Sig : XDR.IMessage
{
	public const int nMsgID = 63838410;

	private bool bSubMessageFlag;
	public  long llRaceNo;
	public  int nRaceOrder;
	public  int nState;
	public  long llTotalTm;
	public  int nRandomSeed;
	/// <summary>
	/// Twelve slots, each given an instance by the constructor, so the serializer never receives a
	/// null entry.
	/// </summary>
	public  HorseRace_SIM_HorseInfo[] clHorseInfo = new HorseRace_SIM_HorseInfo[ 12 ];
	public  float fSpeed3xStartTm;
	public  float fSpeed3xEndTm;

	public Cmd_HorseRace_RaceStart_Sig()
	{
		bSubMessageFlag = false;
		for( int i0=0; i0 < 12; i0++ ) clHorseInfo[i0] = new HorseRace_SIM_HorseInfo();
	}

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "Cmd_HorseRace_RaceStart_Sig"; }

	public override int GetLength()
	{
		int ret = 0;
		if( !bSubMessageFlag ) ret += XDR.Translator.Serializer.GetIntLength( nMsgID );
		ret += XDR.Translator.Serializer.GetLongLength( llRaceNo );
		ret += XDR.Translator.Serializer.GetIntLength( nRaceOrder );
		ret += XDR.Translator.Serializer.GetIntLength( nState );
		ret += XDR.Translator.Serializer.GetLongLength( llTotalTm );
		ret += XDR.Translator.Serializer.GetIntLength( nRandomSeed );
		// Measured as a whole array; this length must agree with what Save writes and Load reads
		// for the same array.
		ret += XDR.Translator.Serializer.GetMessageLength( clHorseInfo );
		ret += XDR.Translator.Serializer.GetFloatLength( fSpeed3xStartTm );
		ret += XDR.Translator.Serializer.GetFloatLength( fSpeed3xEndTm );

		return ret;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		XDR.Translator.Serializer.SaveLong( stream, llRaceNo );
		XDR.Translator.Serializer.SaveInt( stream, nRaceOrder );
		XDR.Translator.Serializer.SaveInt( stream, nState );
		XDR.Translator.Serializer.SaveLong( stream, llTotalTm );
		XDR.Translator.Serializer.SaveInt( stream, nRandomSeed );
		// The horse array sits between nRandomSeed and the two floats, and Load mirrors this
		// position.
		XDR.Translator.Serializer.SaveMessage( stream, clHorseInfo );
		XDR.Translator.Serializer.SaveFloat( stream, fSpeed3xStartTm );
		XDR.Translator.Serializer.SaveFloat( stream, fSpeed3xEndTm );
	}

	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag ){
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID ){
				throw new XDR.XDRException( "Cmd_HorseRace_RaceStart_Sig.Load() - Invalid message identifier" );
			}
		}
		llRaceNo = XDR.Translator.Serializer.LoadLong( stream );
		nRaceOrder = XDR.Translator.Serializer.LoadInt( stream );
		nState = XDR.Translator.Serializer.LoadInt( stream );
		llTotalTm = XDR.Translator.Serializer.LoadLong( stream );
		nRandomSeed = XDR.Translator.Serializer.LoadInt( stream );
		// Loads into the array object created at construction; the field itself is not replaced.
		XDR.Translator.Serializer.LoadMessage( stream, clHorseInfo );
		// The two floats are the last fields and are read in the same start-then-end order that
		// Save uses.
		fSpeed3xStartTm = XDR.Translator.Serializer.LoadFloat( stream );
		fSpeed3xEndTm = XDR.Translator.Serializer.LoadFloat( stream );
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
