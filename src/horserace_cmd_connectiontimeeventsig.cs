/*
 * Defines an empty request and an answer for a connection-time event, both converted to and from
 * big-endian binary. The answer holds two longs, today's connection time as an int, and four int
 * lists. Each list is an Int32 count in network order followed by that many Serializer ints.
 * GetLength adds a fixed 4 per list plus each element's length, matching the counts Save writes.
 * Load rebuilds every list from scratch in the same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using XDR.Translator;
using XDR;
/// <summary>
/// Field-less request; its data is only the message ID unless the sub-message flag is set.
/// </summary>
public sealed class Cmd_HorseRace_ConnectionTimeEventInfo_Req : IMessage
{
    public const int	nMsgID = 225195018;
	bool bSubMessageFlag;
	
	

    public Cmd_HorseRace_ConnectionTimeEventInfo_Req()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ConnectionTimeEventInfo_Req";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_ConnectionTimeEventInfo_Req.Load() - Invalid message identifier" );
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
public sealed class Cmd_HorseRace_ConnectionTimeEventInfo_Ans : IMessage
{
    public const int	nMsgID = 84616602;
	bool bSubMessageFlag;
	
	public long tmBeginDate;
	public long tmEndDate;
	public int nTodayConnectionTime;

	/// <summary>
	/// Each of the four lists is carried with its own count, and nothing here keeps them the same
	/// length, so code pairing entries by index must compare the counts itself.
	/// </summary>
	public List<int> vecRewardHours = new List<int>();
	public List<int> vecRewardTypes = new List<int>();
	public List<int> vecRewardValues = new List<int>();
	public List<int> vecReceivedStates = new List<int>();
    public Cmd_HorseRace_ConnectionTimeEventInfo_Ans()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ConnectionTimeEventInfo_Ans";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetLongLength(tmBeginDate);
		nLength += Serializer.GetLongLength(tmEndDate);
		nLength += Serializer.GetIntLength(nTodayConnectionTime);
		// Three reward hours add 4 for the count plus three GetIntLength results; an empty list
		// still adds 4 because Save writes a count for it too.
		nLength += 4;
		foreach ( int vec in vecRewardHours)
		{
			nLength += Serializer.GetIntLength( vec );
		}
		nLength += 4;
		foreach ( int vec in vecRewardTypes)
		{
			nLength += Serializer.GetIntLength( vec );
		}
		nLength += 4;
		foreach ( int vec in vecRewardValues)
		{
			nLength += Serializer.GetIntLength( vec );
		}
		nLength += 4;
		foreach ( int vec in vecReceivedStates)
		{
			nLength += Serializer.GetIntLength( vec );
		}
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveLong( stream, tmBeginDate );
		Serializer.SaveLong( stream, tmEndDate );
		Serializer.SaveInt( stream, nTodayConnectionTime );
		// The count goes through HostToNetworkOrder directly rather than Serializer, so it is a
		// raw big-endian Int32 whatever Serializer does with ints.
		stream.Write( IPAddress.HostToNetworkOrder ( vecRewardHours.Count ));
		foreach ( int vec in vecRewardHours)
		{
			Serializer.SaveInt( stream, vec );
		}
		stream.Write( IPAddress.HostToNetworkOrder ( vecRewardTypes.Count ));
		foreach ( int vec in vecRewardTypes)
		{
			Serializer.SaveInt( stream, vec );
		}
		stream.Write( IPAddress.HostToNetworkOrder ( vecRewardValues.Count ));
		foreach ( int vec in vecRewardValues)
		{
			Serializer.SaveInt( stream, vec );
		}
		stream.Write( IPAddress.HostToNetworkOrder ( vecReceivedStates.Count ));
		foreach ( int vec in vecReceivedStates)
		{
			Serializer.SaveInt( stream, vec );
		}
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_ConnectionTimeEventInfo_Ans.Load() - Invalid message identifier" );
		}
		tmBeginDate = Serializer.LoadLong( stream );
		tmEndDate = Serializer.LoadLong( stream );
		nTodayConnectionTime = Serializer.LoadInt( stream );
		// Each list is cleared before its count is read, so a reused instance ends with only the
		// entries from this stream.
		vecRewardHours.Clear();
		int dwvecRewardHoursLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		// A count of zero or less skips the loop and leaves the list empty.
		for ( int i=0; i<dwvecRewardHoursLength; i++ )
		{
			int vecRewardHoursNode = Serializer.LoadInt( stream );
			vecRewardHours.Add( vecRewardHoursNode );
		}
		vecRewardTypes.Clear();
		int dwvecRewardTypesLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i=0; i<dwvecRewardTypesLength; i++ )
		{
			int vecRewardTypesNode = Serializer.LoadInt( stream );
			vecRewardTypes.Add( vecRewardTypesNode );
		}
		vecRewardValues.Clear();
		int dwvecRewardValuesLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i=0; i<dwvecRewardValuesLength; i++ )
		{
			int vecRewardValuesNode = Serializer.LoadInt( stream );
			vecRewardValues.Add( vecRewardValuesNode );
		}
		vecReceivedStates.Clear();
		int dwvecReceivedStatesLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i=0; i<dwvecReceivedStatesLength; i++ )
		{
			int vecReceivedStatesNode = Serializer.LoadInt( stream );
			vecReceivedStates.Add( vecReceivedStatesNode );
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
