/*
 * Holds a friend entry (identifiers, nickname, thumbnail, four int attributes, five long date
 * values and an online flag) and serializes it to a binary stream. GetLength, Save and Load each
 * run through the fourteen fields in the same order, which forms the wire layout; the sub-message
 * flag governs only the leading identifier. A change to any field's type or position must be made
 * in all three methods at once, or later fields are read from the wrong offsets.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_FriendInfo : IMessage
{
	public	const	int	nMsgID	= 24258186;
		
	/// <summary>
	/// When false, a four-byte identifier in network order leads the body and Load checks it. When
	/// true, neither side writes or expects it.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	long	llUserNo;
	public	long	llMemberNo;
	public	string	strNickName;
	public	string	strProfileThumbnail;
	public	int	nWorld;
	public	int	nClubK;
	public	int	nLevel;
	public	int	nFriendState;
	public	long	llFriendDate;
	public	long	llRecvCarrotDate;
	public	long	llSendCarrotDate;
	public	long	llTakeCarrotDate;
	public	long	llLastLogOutDate;
	public	bool	bIsOnline;

	public	HorseRace_FriendInfo()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_FriendInfo"; }
	/// <summary>
	/// Computed from the current field values and the flag, so call it after the fields are set and
	/// before Save.
	/// </summary>
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_FriendInfo.nMsgID );
		}

		nTotalSize += Serializer.GetLongLength( this.llUserNo );
		nTotalSize += Serializer.GetLongLength( this.llMemberNo );
		nTotalSize += Serializer.GetStringLength( this.strNickName, string.Empty );
		nTotalSize += Serializer.GetStringLength( this.strProfileThumbnail, string.Empty );
		nTotalSize += Serializer.GetIntLength( this.nWorld );
		nTotalSize += Serializer.GetIntLength( this.nClubK );
		nTotalSize += Serializer.GetIntLength( this.nLevel );
		nTotalSize += Serializer.GetIntLength( this.nFriendState );
		nTotalSize += Serializer.GetLongLength( this.llFriendDate );
		nTotalSize += Serializer.GetLongLength( this.llRecvCarrotDate );
		nTotalSize += Serializer.GetLongLength( this.llSendCarrotDate );
		nTotalSize += Serializer.GetLongLength( this.llTakeCarrotDate );
		nTotalSize += Serializer.GetLongLength( this.llLastLogOutDate );
		// The online flag closes the record; its size comes from GetBooleanLength to match
		// SaveBoolean.
		nTotalSize += Serializer.GetBooleanLength( this.bIsOnline );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_FriendInfo.nMsgID ) );
		}

		Serializer.SaveLong( stream, this.llUserNo );
		Serializer.SaveLong( stream, this.llMemberNo );
		Serializer.SaveString( stream, this.strNickName, string.Empty );
		Serializer.SaveString( stream, this.strProfileThumbnail, string.Empty );
		Serializer.SaveInt( stream, this.nWorld );
		Serializer.SaveInt( stream, this.nClubK );
		Serializer.SaveInt( stream, this.nLevel );
		Serializer.SaveInt( stream, this.nFriendState );
		Serializer.SaveLong( stream, this.llFriendDate );
		Serializer.SaveLong( stream, this.llRecvCarrotDate );
		Serializer.SaveLong( stream, this.llSendCarrotDate );
		Serializer.SaveLong( stream, this.llTakeCarrotDate );
		Serializer.SaveLong( stream, this.llLastLogOutDate );
		Serializer.SaveBoolean( stream, this.bIsOnline );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			// A header from any other message type throws XDRException here, before llUserNo is
			// assigned.
			if( nMsgNo != HorseRace_FriendInfo.nMsgID )
				throw new XDRException("HorseRace_FriendInfo.Load() - Invalid message identifier");
		}

		this.llUserNo = Serializer.LoadLong( stream );
		this.llMemberNo = Serializer.LoadLong( stream );
		this.strNickName = Serializer.LoadString( stream, string.Empty );
		this.strProfileThumbnail = Serializer.LoadString( stream, string.Empty );
		this.nWorld = Serializer.LoadInt( stream );
		this.nClubK = Serializer.LoadInt( stream );
		this.nLevel = Serializer.LoadInt( stream );
		this.nFriendState = Serializer.LoadInt( stream );
		// The five date values are read back as raw longs in the order Save wrote them; no
		// conversion happens in this class.
		this.llFriendDate = Serializer.LoadLong( stream );
		this.llRecvCarrotDate = Serializer.LoadLong( stream );
		this.llSendCarrotDate = Serializer.LoadLong( stream );
		this.llTakeCarrotDate = Serializer.LoadLong( stream );
		this.llLastLogOutDate = Serializer.LoadLong( stream );
		this.bIsOnline = Serializer.LoadBoolean( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
