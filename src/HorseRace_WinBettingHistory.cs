/*
 * Holds a winning-bet record, six ints and a long amount, and converts it to and from a binary
 * stream. Its first four fields share names and positions with the betting history record, but the
 * rest differ. Its own identifier makes Load reject that other type's header.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_WinBettingHistory : IMessage
{
	public	const	int	nMsgID	= 166325002;
		
	/// <summary>
	/// When true, the identifier is left out, so nothing in the stream tells this layout apart from
	/// another with the same leading fields.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	int	nSeqNo;
	public	int	nRaceSeason;
	public	int	nRaceOrder;
	public	int	nRaceType;
	public	int	nBetCount;
	public	int	nWinBetType;
	public	long	llWinMoney;

	public	HorseRace_WinBettingHistory()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_WinBettingHistory"; }
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_WinBettingHistory.nMsgID );
		}

		nTotalSize += Serializer.GetIntLength( this.nSeqNo );
		nTotalSize += Serializer.GetIntLength( this.nRaceSeason );
		nTotalSize += Serializer.GetIntLength( this.nRaceOrder );
		nTotalSize += Serializer.GetIntLength( this.nRaceType );
		// nBetCount comes before nWinBetType here; Save and Load keep that same order.
		nTotalSize += Serializer.GetIntLength( this.nBetCount );
		nTotalSize += Serializer.GetIntLength( this.nWinBetType );
		nTotalSize += Serializer.GetLongLength( this.llWinMoney );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_WinBettingHistory.nMsgID ) );
		}

		Serializer.SaveInt( stream, this.nSeqNo );
		Serializer.SaveInt( stream, this.nRaceSeason );
		Serializer.SaveInt( stream, this.nRaceOrder );
		Serializer.SaveInt( stream, this.nRaceType );
		Serializer.SaveInt( stream, this.nBetCount );
		Serializer.SaveInt( stream, this.nWinBetType );
		Serializer.SaveLong( stream, this.llWinMoney );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// Reads four bytes from the stream and converts them to host order before the
			// comparison with nMsgID.
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if( nMsgNo != HorseRace_WinBettingHistory.nMsgID )
				throw new XDRException("HorseRace_WinBettingHistory.Load() - Invalid message identifier");
		}

		// Fields are assigned one by one, so an early end of stream leaves earlier fields updated.
		this.nSeqNo = Serializer.LoadInt( stream );
		this.nRaceSeason = Serializer.LoadInt( stream );
		this.nRaceOrder = Serializer.LoadInt( stream );
		this.nRaceType = Serializer.LoadInt( stream );
		this.nBetCount = Serializer.LoadInt( stream );
		this.nWinBetType = Serializer.LoadInt( stream );
		this.llWinMoney = Serializer.LoadLong( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
