/*
 * Holds a server-side user record of fourteen fields and converts it to and from a binary stream.
 * The fields are identifiers, a nickname, amounts in longs and ints, a logout date, a thumbnail
 * and a world number. GetLength, Save and Load visit them in identical order, and that order is
 * the wire layout, so inserting, removing or retyping a field means editing all three together.
 * The sub-message flag decides whether a leading identifier is part of the layout.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_UserInfo_Server : IMessage
{
	public	const	int	nMsgID	= 87944906;
		
	/// <summary>
	/// False after construction; once set true, the record's bytes start at nServerID with no
	/// identifier before them.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	int	nServerID;
	public	long	llUserNo;
	public	long	llMemberNo;
	public	string	strNickName;
	public	int	nClubK;
	public	long	llMoney;
	public	long	llHorseTicket;
	public	int	nGem;
	public	int	nCarrot;
	public	int	nDozerCoin;
	public	int	nAnnouncementTicket;
	public	long	llLastLogOutDate;
	public	string	strProfileThumbnail;
	public	int	nWorld;

	public	HorseRace_UserInfo_Server()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_UserInfo_Server"; }
	/// <summary>
	/// Returns header plus field sizes, matching Save for the same flag and field values.
	/// </summary>
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_UserInfo_Server.nMsgID );
		}

		nTotalSize += Serializer.GetIntLength( this.nServerID );
		nTotalSize += Serializer.GetLongLength( this.llUserNo );
		nTotalSize += Serializer.GetLongLength( this.llMemberNo );
		nTotalSize += Serializer.GetStringLength( this.strNickName, string.Empty );
		nTotalSize += Serializer.GetIntLength( this.nClubK );
		// llMoney and llHorseTicket are longs while the four counts after them are ints; the size
		// terms must follow those types exactly as Save does.
		nTotalSize += Serializer.GetLongLength( this.llMoney );
		nTotalSize += Serializer.GetLongLength( this.llHorseTicket );
		nTotalSize += Serializer.GetIntLength( this.nGem );
		nTotalSize += Serializer.GetIntLength( this.nCarrot );
		nTotalSize += Serializer.GetIntLength( this.nDozerCoin );
		nTotalSize += Serializer.GetIntLength( this.nAnnouncementTicket );
		nTotalSize += Serializer.GetLongLength( this.llLastLogOutDate );
		nTotalSize += Serializer.GetStringLength( this.strProfileThumbnail, string.Empty );
		nTotalSize += Serializer.GetIntLength( this.nWorld );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// Network byte order here pairs with NetworkToHostOrder in Load.
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_UserInfo_Server.nMsgID ) );
		}

		Serializer.SaveInt( stream, this.nServerID );
		Serializer.SaveLong( stream, this.llUserNo );
		Serializer.SaveLong( stream, this.llMemberNo );
		Serializer.SaveString( stream, this.strNickName, string.Empty );
		Serializer.SaveInt( stream, this.nClubK );
		Serializer.SaveLong( stream, this.llMoney );
		Serializer.SaveLong( stream, this.llHorseTicket );
		Serializer.SaveInt( stream, this.nGem );
		Serializer.SaveInt( stream, this.nCarrot );
		Serializer.SaveInt( stream, this.nDozerCoin );
		Serializer.SaveInt( stream, this.nAnnouncementTicket );
		Serializer.SaveLong( stream, this.llLastLogOutDate );
		Serializer.SaveString( stream, this.strProfileThumbnail, string.Empty );
		Serializer.SaveInt( stream, this.nWorld );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			// A stream holding a different message type throws here, leaving every field as it
			// was.
			if( nMsgNo != HorseRace_UserInfo_Server.nMsgID )
				throw new XDRException("HorseRace_UserInfo_Server.Load() - Invalid message identifier");
		}

		// Assignments happen as the data is read, so a stream that ends early leaves a mix of new
		// and old values.
		this.nServerID = Serializer.LoadInt( stream );
		this.llUserNo = Serializer.LoadLong( stream );
		this.llMemberNo = Serializer.LoadLong( stream );
		this.strNickName = Serializer.LoadString( stream, string.Empty );
		this.nClubK = Serializer.LoadInt( stream );
		this.llMoney = Serializer.LoadLong( stream );
		this.llHorseTicket = Serializer.LoadLong( stream );
		this.nGem = Serializer.LoadInt( stream );
		this.nCarrot = Serializer.LoadInt( stream );
		this.nDozerCoin = Serializer.LoadInt( stream );
		this.nAnnouncementTicket = Serializer.LoadInt( stream );
		this.llLastLogOutDate = Serializer.LoadLong( stream );
		this.strProfileThumbnail = Serializer.LoadString( stream, string.Empty );
		this.nWorld = Serializer.LoadInt( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
