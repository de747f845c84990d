/*
 * Holds a top-winner entry keyed by nickname, a string and a long amount, and writes or reads it
 * as a binary stream. The message identifier header is included only when the sub-message flag is
 * false.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_TopWinInfoNickName : IMessage
{
	public	const	int	nMsgID	= 49432554;
		
	/// <summary>
	/// Left false by the constructor, so a new instance writes and expects the identifier header
	/// until SetSubMessageFlag(true) is called.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	string	strNick;
	public	long	llEarnMoney;

	public	HorseRace_TopWinInfoNickName()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_TopWinInfoNickName"; }
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_TopWinInfoNickName.nMsgID );
		}

		// The nickname comes first and the amount second in all three methods; swapping them in
		// one place would misread the other.
		nTotalSize += Serializer.GetStringLength( this.strNick, string.Empty );
		nTotalSize += Serializer.GetLongLength( this.llEarnMoney );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_TopWinInfoNickName.nMsgID ) );
		}

		Serializer.SaveString( stream, this.strNick, string.Empty );
		Serializer.SaveLong( stream, this.llEarnMoney );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// Anything but this type's identifier throws before strNick is read.
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if( nMsgNo != HorseRace_TopWinInfoNickName.nMsgID )
				throw new XDRException("HorseRace_TopWinInfoNickName.Load() - Invalid message identifier");
		}

		this.strNick = Serializer.LoadString( stream, string.Empty );
		this.llEarnMoney = Serializer.LoadLong( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
