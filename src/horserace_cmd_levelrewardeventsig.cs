/*
 * Defines two request/answer pairs for a level reward event, each converted to and from a
 * big-endian binary stream. The first request is empty, and its answer returns received levels as
 * a 4-byte count followed by Serializer ints. The second request carries one level, and its answer
 * returns an error code, the rewarded level and a reward type and value. Every class measures,
 * writes and reads its fields in one shared order, and its bSubMessageFlag decides whether the
 * message ID leads the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using XDR.Translator;
using XDR;
public sealed class Cmd_HorseRace_LevelRewardEventInfo_Req : IMessage
{
    public const int	nMsgID = 259887546;
	bool bSubMessageFlag;
	
	

    public Cmd_HorseRace_LevelRewardEventInfo_Req()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_LevelRewardEventInfo_Req";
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
				throw new XDRException( "Cmd_HorseRace_LevelRewardEventInfo_Req.Load() - Invalid message identifier" );
		}
    }

	/// <summary>
	/// Setting this changes whether GetLength, Save and Load handle the ID, so both the writer and
	/// the reader must set it the same way or the ID will be missing or misread.
	/// </summary>
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
/// <summary>
/// Answer with a single int list; its encoded size is the optional ID, 4 for the count and each
/// element's int length.
/// </summary>
public sealed class Cmd_HorseRace_LevelRewardEventInfo_Ans : IMessage
{
    public const int	nMsgID = 98673370;
	bool bSubMessageFlag;
	

	public List<int> vecReceivedLevels = new List<int>();
    public Cmd_HorseRace_LevelRewardEventInfo_Ans()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_LevelRewardEventInfo_Ans";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Levels 5 and 10 give 4 plus GetIntLength(5) plus GetIntLength(10) after the ID.
		nLength += 4;
		foreach ( int vec in vecReceivedLevels)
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
		// The count is the list's Count when Save runs, so editing the list between GetLength and
		// Save makes the two disagree.
		stream.Write( IPAddress.HostToNetworkOrder ( vecReceivedLevels.Count ));
		foreach ( int vec in vecReceivedLevels)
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
				throw new XDRException( "Cmd_HorseRace_LevelRewardEventInfo_Ans.Load() - Invalid message identifier" );
		}
		// Clearing before the read drops old levels; a non-positive count leaves the list empty.
		vecReceivedLevels.Clear();
		int dwvecReceivedLevelsLength = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for ( int i=0; i<dwvecReceivedLevelsLength; i++ )
		{
			int vecReceivedLevelsNode = Serializer.LoadInt( stream );
			vecReceivedLevels.Add( vecReceivedLevelsNode );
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
/// <summary>
/// Request with one int; outside sub-message mode its data is the network-ordered ID followed by
/// nLevel.
/// </summary>
public sealed class Cmd_HorseRace_LevelRewardEvent_Reward_Req : IMessage
{
    public const int	nMsgID = 219676298;
	bool bSubMessageFlag;
	
	public int nLevel;

    public Cmd_HorseRace_LevelRewardEvent_Reward_Req()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_LevelRewardEvent_Reward_Req";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nLevel);
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveInt( stream, nLevel );
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_LevelRewardEvent_Reward_Req.Load() - Invalid message identifier" );
		}
		nLevel = Serializer.LoadInt( stream );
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
/// <summary>
/// Answer with four ints in declaration order; nRewardedLevel is a field of its own, read from the
/// answer rather than taken from the request.
/// </summary>
public sealed class Cmd_HorseRace_LevelRewardEvent_Reward_Ans : IMessage
{
    public const int	nMsgID = 72864762;
	bool bSubMessageFlag;
	
	public int nErrorCode;
	public int nRewardedLevel;
	public int nRewardType;
	public int nRewardValue;

    public Cmd_HorseRace_LevelRewardEvent_Reward_Ans()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_LevelRewardEvent_Reward_Ans";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetIntLength(nRewardedLevel);
		nLength += Serializer.GetIntLength(nRewardType);
		nLength += Serializer.GetIntLength(nRewardValue);
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveInt( stream, nRewardedLevel );
		Serializer.SaveInt( stream, nRewardType );
		Serializer.SaveInt( stream, nRewardValue );
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			// The ID is read before any field, so a wrong ID throws XDRException and leaves the
			// four fields as they were.
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_LevelRewardEvent_Reward_Ans.Load() - Invalid message identifier" );
		}
		nErrorCode = Serializer.LoadInt( stream );
		nRewardedLevel = Serializer.LoadInt( stream );
		nRewardType = Serializer.LoadInt( stream );
		nRewardValue = Serializer.LoadInt( stream );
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
