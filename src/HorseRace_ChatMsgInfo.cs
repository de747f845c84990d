/*
 * Holds one chat message record (its type, two long identifiers, a nickname, three int attributes
 * and the message text) and reads or writes it as a binary stream. The flag shared by GetLength,
 * Save and Load decides whether a message identifier comes before the body. The field order in
 * those three methods is the wire layout.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_ChatMsgInfo : IMessage
{
	public	const	int	nMsgID	= 19854122;
		
	/// <summary>
	/// Set through SetSubMessageFlag; when true, the body is written and read with no identifier in
	/// front, so a reader must already know the type.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	int	nChatType;
	public	long	llUserNo;
	public	long	llMemberNo;
	public	string	strNickName;
	public	int	nUserClass;
	public	int	nClubK;
	public	int	nLevel;
	public	string	strChatMsg;

	public	HorseRace_ChatMsgInfo()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_ChatMsgInfo"; }
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_ChatMsgInfo.nMsgID );
		}

		nTotalSize += Serializer.GetIntLength( this.nChatType );
		nTotalSize += Serializer.GetLongLength( this.llUserNo );
		nTotalSize += Serializer.GetLongLength( this.llMemberNo );
		// Strings pass the same string.Empty argument here as in SaveString and LoadString, so the
		// counted size and the written bytes are computed alike.
		nTotalSize += Serializer.GetStringLength( this.strNickName, string.Empty );
		nTotalSize += Serializer.GetIntLength( this.nUserClass );
		nTotalSize += Serializer.GetIntLength( this.nClubK );
		nTotalSize += Serializer.GetIntLength( this.nLevel );
		nTotalSize += Serializer.GetStringLength( this.strChatMsg, string.Empty );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_ChatMsgInfo.nMsgID ) );
		}

		Serializer.SaveInt( stream, this.nChatType );
		Serializer.SaveLong( stream, this.llUserNo );
		Serializer.SaveLong( stream, this.llMemberNo );
		Serializer.SaveString( stream, this.strNickName, string.Empty );
		Serializer.SaveInt( stream, this.nUserClass );
		Serializer.SaveInt( stream, this.nClubK );
		Serializer.SaveInt( stream, this.nLevel );
		Serializer.SaveString( stream, this.strChatMsg, string.Empty );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// Reads the header and rejects any identifier other than this type's before strChatMsg
			// or any other field changes.
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if( nMsgNo != HorseRace_ChatMsgInfo.nMsgID )
				throw new XDRException("HorseRace_ChatMsgInfo.Load() - Invalid message identifier");
		}

		this.nChatType = Serializer.LoadInt( stream );
		this.llUserNo = Serializer.LoadLong( stream );
		this.llMemberNo = Serializer.LoadLong( stream );
		this.strNickName = Serializer.LoadString( stream, string.Empty );
		this.nUserClass = Serializer.LoadInt( stream );
		this.nClubK = Serializer.LoadInt( stream );
		this.nLevel = Serializer.LoadInt( stream );
		// The message text is the last field, so its bytes end this record in the stream.
		this.strChatMsg = Serializer.LoadString( stream, string.Empty );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
