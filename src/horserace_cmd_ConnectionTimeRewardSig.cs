/*
 * Defines a request carrying one reward hour and an answer carrying an error code, that hour and a
 * received reward type and value. Both are flat sequences of Serializer ints after an optional
 * network-ordered message ID. Each class keeps GetLength, Save and Load in the same field order.
 * Load throws XDRException when the leading ID differs from nMsgID.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;
using XDR;
/// <summary>
/// Request with a single int field; with the sub-message flag off its data is the ID followed by
/// nRewardHour.
/// </summary>
public sealed class Cmd_HorseRace_ConnectionTimeReward_Req : IMessage
{
    public const int	nMsgID = 225200154;
	bool bSubMessageFlag;
	
	public int nRewardHour;

    public Cmd_HorseRace_ConnectionTimeReward_Req()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ConnectionTimeReward_Req";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nRewardHour);
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveInt( stream, nRewardHour );
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			// The ID is read as a raw Int32 and converted from network order, mirroring Save's
			// HostToNetworkOrder, so both ends agree whatever the machine's byte order.
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_ConnectionTimeReward_Req.Load() - Invalid message identifier" );
		}
		nRewardHour = Serializer.LoadInt( stream );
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
/// Answer whose four ints travel in declaration order, so a new field must be added at the same
/// position in GetLength, Save and Load together.
/// </summary>
public sealed class Cmd_HorseRace_ConnectionTimeReward_Ans : IMessage
{
    public const int	nMsgID = 173332634;
	bool bSubMessageFlag;
	
	public int nErrorCode;
	public int nRewardHour;
	public int nReceivedRewardType;
	public int nReceivedRewardValue;

    public Cmd_HorseRace_ConnectionTimeReward_Ans()
	{
		bSubMessageFlag = false;
	}
	
    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ConnectionTimeReward_Ans";
    }

    public override int GetLength()
    {
		int nLength = 0;
	
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		nLength += Serializer.GetIntLength(nErrorCode);
		nLength += Serializer.GetIntLength(nRewardHour);
		nLength += Serializer.GetIntLength(nReceivedRewardType);
		nLength += Serializer.GetIntLength(nReceivedRewardValue);
		return nLength;
    }

    public override void  Save( BinaryWriter stream )
    {
       if(! bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder((Int32) nMsgID) );
		}
		Serializer.SaveInt( stream, nErrorCode );
		Serializer.SaveInt( stream, nRewardHour );
		Serializer.SaveInt( stream, nReceivedRewardType );
		Serializer.SaveInt( stream, nReceivedRewardValue );
    }

    public override void  Load( BinaryReader stream )
    {
        if( !bSubMessageFlag )
		{
			Int32	nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			// The check runs before any field is read, so a mismatched ID throws and leaves the
			// four fields unchanged.
			if( nMessageID != nMsgID )
				throw new XDRException( "Cmd_HorseRace_ConnectionTimeReward_Ans.Load() - Invalid message identifier" );
		}
		nErrorCode = Serializer.LoadInt( stream );
		nRewardHour = Serializer.LoadInt( stream );
		nReceivedRewardType = Serializer.LoadInt( stream );
		nReceivedRewardValue = Serializer.LoadInt( stream );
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
