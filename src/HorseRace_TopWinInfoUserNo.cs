/*
 * Holds a top-winner entry keyed by a long user number, with a long amount, and converts it to and
 * from a binary stream. The sub-message flag decides whether GetLength, Save and Load include the
 * leading identifier.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_TopWinInfoUserNo : IMessage
{
	public	const	int	nMsgID	= 84013114;
		
	/// <summary>
	/// Left false by the constructor, so the identifier header is used unless a caller sets the
	/// flag first.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	long	llUserNo;
	public	long	llEarnMoney;

	public	HorseRace_TopWinInfoUserNo()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_TopWinInfoUserNo"; }
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_TopWinInfoUserNo.nMsgID );
		}

		nTotalSize += Serializer.GetLongLength( this.llUserNo );
		nTotalSize += Serializer.GetLongLength( this.llEarnMoney );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_TopWinInfoUserNo.nMsgID ) );
		}

		// User number then amount; Load reads them back in this order.
		Serializer.SaveLong( stream, this.llUserNo );
		Serializer.SaveLong( stream, this.llEarnMoney );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			// A mismatched identifier, such as the one written by the nickname-keyed variant,
			// throws XDRException.
			if( nMsgNo != HorseRace_TopWinInfoUserNo.nMsgID )
				throw new XDRException("HorseRace_TopWinInfoUserNo.Load() - Invalid message identifier");
		}

		this.llUserNo = Serializer.LoadLong( stream );
		this.llEarnMoney = Serializer.LoadLong( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
