/*
 * Holds a short user record (a long user number, a nickname and an int class) and serializes it to
 * a binary stream in that order, optionally prefixed by the message identifier.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_UserInfo : IMessage
{
	public	const	int	nMsgID	= 187294106;
		
	private	bool	bSubMessageFlag;

	public	long	llUserNo;
	public	string	strNickName;
	public	int	nUserClass;

	public	HorseRace_UserInfo()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_UserInfo"; }
	/// <summary>
	/// Includes the header size only when the flag is false, then the three field sizes, giving the
	/// byte count Save produces.
	/// </summary>
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_UserInfo.nMsgID );
		}

		nTotalSize += Serializer.GetLongLength( this.llUserNo );
		nTotalSize += Serializer.GetStringLength( this.strNickName, string.Empty );
		nTotalSize += Serializer.GetIntLength( this.nUserClass );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// The header uses BinaryWriter directly in network order instead of Serializer, and
			// Load reads it the same way.
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_UserInfo.nMsgID ) );
		}

		Serializer.SaveLong( stream, this.llUserNo );
		Serializer.SaveString( stream, this.strNickName, string.Empty );
		Serializer.SaveInt( stream, this.nUserClass );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			// Throws on a foreign identifier before any field is overwritten.
			if( nMsgNo != HorseRace_UserInfo.nMsgID )
				throw new XDRException("HorseRace_UserInfo.Load() - Invalid message identifier");
		}

		this.llUserNo = Serializer.LoadLong( stream );
		this.strNickName = Serializer.LoadString( stream, string.Empty );
		this.nUserClass = Serializer.LoadInt( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
