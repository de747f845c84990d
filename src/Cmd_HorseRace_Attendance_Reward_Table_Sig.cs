/*
 * Converts one message to and from a big-endian binary stream: a login flag plus two lists of
 * HorseRace_DailyRewardInfo entries. GetLength, Save and Load walk the fields in the same order.
 * That order is the optional message ID, then the Boolean, then each list as a 4-byte count
 * followed by its elements through Serializer. The bSubMessageFlag field decides for all three
 * methods whether the leading ID is present, so it must hold the same value when a message is
 * measured, written and read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using XDR.Translator;
using XDR;
public sealed class Cmd_HorseRace_Attendance_Reward_Table_Sig : IMessage
{
    public const int	nMsgID = 142137786;
	/// <summary>
	/// When true, the message ID is left out of the length, the output and the expected input; the
	/// constructor starts it false.
	/// </summary>
	bool bSubMessageFlag;
	
	
	public bool bWhenLogin;

	public List<HorseRace_DailyRewardInfo> vecDailyReward = new List<HorseRace_DailyRewardInfo>();
	public List<HorseRace_DailyRewardInfo> vecClubKReward = new List<HorseRace_DailyRewardInfo>();
    public Cmd_HorseRace_Attendance_Reward_Table_Sig()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Attendance_Reward_Table_Sig";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetBooleanLength(bWhenLogin);
		// The 4 matches the Int32 count Save writes before the list; two daily entries and no club
		// entries add 4 plus both entry lengths plus 4.
		nLength += 4;
		foreach ( IMessage vec in vecDailyReward)
		{
			nLength += Serializer.GetMessageLength(vec);
		}
		nLength += 4;
		foreach ( IMessage vec in vecClubKReward)
		{
			nLength += Serializer.GetMessageLength(vec);
		}
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveBoolean( stream, bWhenLogin );
		stream.Write( IPAddress.HostToNetworkOrder ( vecDailyReward.Count ));
		foreach ( IMessage vec in vecDailyReward)
		{
			Serializer.SaveMessage( stream, vec );
		}
		stream.Write( IPAddress.HostToNetworkOrder ( vecClubKReward.Count ));
		foreach ( IMessage vec in vecClubKReward)
		{
			Serializer.SaveMessage( stream, vec );
		}
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_Attendance_Reward_Table_Sig.Load() - Invalid message identifier" );
		}
		bWhenLogin = Serializer.LoadBoolean( stream );
		// Clearing first stops a reused instance from keeping entries from an earlier Load; a zero
		// or negative count skips the loop and leaves the list empty.
		vecDailyReward.Clear();
		int dwvecDailyRewardLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		
		for( int i=0; i<dwvecDailyRewardLength; i++ )
		{
			HorseRace_DailyRewardInfo vecDailyRewardNode = new HorseRace_DailyRewardInfo();
			Serializer.LoadMessage( stream, vecDailyRewardNode );
			vecDailyReward.Add( vecDailyRewardNode );	
		}

		vecClubKReward.Clear();
		int dwvecClubKRewardLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		
		for( int i=0; i<dwvecClubKRewardLength; i++ )
		{
			HorseRace_DailyRewardInfo vecClubKRewardNode = new HorseRace_DailyRewardInfo();
			Serializer.LoadMessage( stream, vecClubKRewardNode );
			vecClubKReward.Add( vecClubKRewardNode );	
		}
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
