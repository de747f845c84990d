/*
 * Holds a like entry (two long identifiers, a nickname, a thumbnail and a long date) and writes or
 * reads it as a binary stream in that field order. An optional identifier header, controlled by
 * the sub-message flag, leads the body in GetLength, Save and Load alike.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_LikeInfo : IMessage
{
	public	const	int	nMsgID	= 124591098;
		
	private	bool	bSubMessageFlag;

	public	long	llUserNo;
	public	long	llMemberNo;
	public	string	strNickName;
	public	string	strProfileThumbnail;
	public	long	llLikeDate;

	public	HorseRace_LikeInfo()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_LikeInfo"; }
	/// <summary>
	/// Counts the header only when the flag is false, matching the branch in Save, then adds each
	/// field's size in Save's order.
	/// </summary>
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_LikeInfo.nMsgID );
		}

		nTotalSize += Serializer.GetLongLength( this.llUserNo );
		nTotalSize += Serializer.GetLongLength( this.llMemberNo );
		nTotalSize += Serializer.GetStringLength( this.strNickName, string.Empty );
		nTotalSize += Serializer.GetStringLength( this.strProfileThumbnail, string.Empty );
		nTotalSize += Serializer.GetLongLength( this.llLikeDate );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// Network byte order for the header lets Load compare it after NetworkToHostOrder on
			// any host byte order.
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_LikeInfo.nMsgID ) );
		}

		Serializer.SaveLong( stream, this.llUserNo );
		Serializer.SaveLong( stream, this.llMemberNo );
		Serializer.SaveString( stream, this.strNickName, string.Empty );
		Serializer.SaveString( stream, this.strProfileThumbnail, string.Empty );
		Serializer.SaveLong( stream, this.llLikeDate );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			// Rejects a stream holding another message type; no field has been assigned yet when
			// this throws.
			if( nMsgNo != HorseRace_LikeInfo.nMsgID )
				throw new XDRException("HorseRace_LikeInfo.Load() - Invalid message identifier");
		}

		this.llUserNo = Serializer.LoadLong( stream );
		this.llMemberNo = Serializer.LoadLong( stream );
		this.strNickName = Serializer.LoadString( stream, string.Empty );
		this.strProfileThumbnail = Serializer.LoadString( stream, string.Empty );
		this.llLikeDate = Serializer.LoadLong( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
