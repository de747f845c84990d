/*
 * Defines four messages for friend-invitation event data, two requests with no fields and two
 * answers, each read and written as a network-ordered stream. The requests carry nothing beyond
 * their Int32 message ID, and in sub-message mode they produce no bytes at all. The first answer
 * carries two longs and an invitation count. The second carries an error code, that count and a
 * Boolean. Each class's GetLength, Save and Load follow the same field order, and Load throws
 * XDRException when the leading ID differs.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using XDR;
/// <summary>
/// Field-less request; with the sub-message flag set, GetLength returns 0, Save writes nothing and
/// Load reads nothing.
/// </summary>
public sealed class Cmd_HorseRace_FriendInvitationEventInfo_Req : IMessage
{
    public const int	nMsgID = 176923098;
	bool bSubMessageFlag;
	
	

    public Cmd_HorseRace_FriendInvitationEventInfo_Req()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_FriendInvitationEventInfo_Req";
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
			// This comparison is the only check the request makes, since there is no body to read.
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_FriendInvitationEventInfo_Req.Load() - Invalid message identifier" );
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
/// Answer holding two longs and an int count, written in that order after the optional ID.
/// </summary>
public sealed class Cmd_HorseRace_FriendInvitationEventInfo_Ans : IMessage
{
    public const int	nMsgID = 187968682;
	bool bSubMessageFlag;
	
	public long tmBeginDate;
	public long tmEndDate;
	public int nFriendInvitationCount;

    public Cmd_HorseRace_FriendInvitationEventInfo_Ans()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_FriendInvitationEventInfo_Ans";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		// Longs are measured with GetLongLength rather than GetIntLength, so changing a field's
		// type means changing its length call as well as its save and load calls.
		nLength += Serializer.GetLongLength(tmBeginDate);
		nLength += Serializer.GetLongLength(tmEndDate);
		nLength += Serializer.GetIntLength(nFriendInvitationCount);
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
		Serializer.SaveInt( stream, nFriendInvitationCount );
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_FriendInvitationEventInfo_Ans.Load() - Invalid message identifier" );
		}
		// Fields are read in the order Save wrote them; swapping tmBeginDate and tmEndDate in only
		// one method would silently exchange their values.
		tmBeginDate = Serializer.LoadLong( stream );
		tmEndDate = Serializer.LoadLong( stream );
		nFriendInvitationCount = Serializer.LoadInt( stream );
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
/// Encoded exactly like the other field-less request; only its distinct nMsgID tells the two apart
/// on the stream.
/// </summary>
public sealed class Cmd_HorseRace_FriendInvitationEvent_Req : IMessage
{
    public const int	nMsgID = 256313642;
	bool bSubMessageFlag;
	
	

    public Cmd_HorseRace_FriendInvitationEvent_Req()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_FriendInvitationEvent_Req";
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
				throw new XDRException( "Cmd_HorseRace_FriendInvitationEvent_Req.Load() - Invalid message identifier" );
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
/// Answer whose Boolean comes last and is measured, written and read through the matching
/// Serializer Boolean helpers.
/// </summary>
public sealed class Cmd_HorseRace_FriendInvitationEvent_Ans : IMessage
{
    public const int	nMsgID = 63235242;
	bool bSubMessageFlag;
	
	public int nErrorCode;
	public int nFriendInvitationCount;
	public bool bRewardOK;

    public Cmd_HorseRace_FriendInvitationEvent_Ans()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_FriendInvitationEvent_Ans";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetIntLength(nFriendInvitationCount);
		nLength += Serializer.GetBooleanLength(bRewardOK);
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveInt( stream, nFriendInvitationCount );
		Serializer.SaveBoolean( stream, bRewardOK );
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_FriendInvitationEvent_Ans.Load() - Invalid message identifier" );
		}
		// All three fields are overwritten on each Load, so values from an earlier message do not
		// survive a successful read.
		nErrorCode = Serializer.LoadInt( stream );
		nFriendInvitationCount = Serializer.LoadInt( stream );
		bRewardOK = Serializer.LoadBoolean( stream );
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
