/*
 * Holds one betting history record, eight ints followed by two longs, and converts it to and from
 * a binary stream. GetLength, Save and Load visit the fields in one fixed order. The sub-message
 * flag makes all three either include or skip a leading message identifier. Any field that is
 * added or reordered must therefore change in all three together.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class HorseRace_BettingHistory : IMessage
{
	public	const	int	nMsgID	= 202630314;
		
	/// <summary>
	/// False by default, so the identifier header is counted, written and checked. When true, all
	/// three methods skip it and the body starts at nSeqNo.
	/// </summary>
	private	bool	bSubMessageFlag;

	public	int	nSeqNo;
	public	int	nRaceSeason;
	public	int	nRaceOrder;
	public	int	nRaceType;
	public	int	nBetType;
	public	int	nBetHorseNo1;
	public	int	nBetHorseNo2;
	public	int	nBetCount;
	public	long	llBetMoney;
	public	long	llWinMoney;

	public	HorseRace_BettingHistory()
	{
		this.bSubMessageFlag = false;
	}

	// Get
	public override	int GetID() { return nMsgID; }
	public override	string GetName() { return "HorseRace_BettingHistory"; }
	/// <summary>
	/// Mirrors Save term by term, so a buffer sized from this result holds exactly what Save writes
	/// for the same flag setting.
	/// </summary>
	public override	int GetLength()
	{
		int	nTotalSize = 0;

		if( this.bSubMessageFlag == false )
		{
			nTotalSize += Serializer.GetIntLength( HorseRace_BettingHistory.nMsgID );
		}

		nTotalSize += Serializer.GetIntLength( this.nSeqNo );
		nTotalSize += Serializer.GetIntLength( this.nRaceSeason );
		nTotalSize += Serializer.GetIntLength( this.nRaceOrder );
		nTotalSize += Serializer.GetIntLength( this.nRaceType );
		nTotalSize += Serializer.GetIntLength( this.nBetType );
		nTotalSize += Serializer.GetIntLength( this.nBetHorseNo1 );
		nTotalSize += Serializer.GetIntLength( this.nBetHorseNo2 );
		nTotalSize += Serializer.GetIntLength( this.nBetCount );
		nTotalSize += Serializer.GetLongLength( this.llBetMoney );
		nTotalSize += Serializer.GetLongLength( this.llWinMoney );

		return	nTotalSize;
	}

	// Serialize/Deserialize
	public override void Save(BinaryWriter stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// Written with BinaryWriter in network byte order; Load undoes this with
			// NetworkToHostOrder before comparing against nMsgID.
			stream.Write( IPAddress.HostToNetworkOrder( HorseRace_BettingHistory.nMsgID ) );
		}

		Serializer.SaveInt( stream, this.nSeqNo );
		Serializer.SaveInt( stream, this.nRaceSeason );
		Serializer.SaveInt( stream, this.nRaceOrder );
		Serializer.SaveInt( stream, this.nRaceType );
		Serializer.SaveInt( stream, this.nBetType );
		Serializer.SaveInt( stream, this.nBetHorseNo1 );
		Serializer.SaveInt( stream, this.nBetHorseNo2 );
		Serializer.SaveInt( stream, this.nBetCount );
		Serializer.SaveLong( stream, this.llBetMoney );
		Serializer.SaveLong( stream, this.llWinMoney );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( this.bSubMessageFlag == false )
		{
			// A wrong identifier throws before any field is touched, so the instance keeps its
			// previous values.
			int nMsgNo = IPAddress.NetworkToHostOrder( stream.ReadInt32() );

			if( nMsgNo != HorseRace_BettingHistory.nMsgID )
				throw new XDRException("HorseRace_BettingHistory.Load() - Invalid message identifier");
		}

		// Fields are assigned as they are read, so a stream that ends partway leaves the earlier
		// fields already overwritten.
		this.nSeqNo = Serializer.LoadInt( stream );
		this.nRaceSeason = Serializer.LoadInt( stream );
		this.nRaceOrder = Serializer.LoadInt( stream );
		this.nRaceType = Serializer.LoadInt( stream );
		this.nBetType = Serializer.LoadInt( stream );
		this.nBetHorseNo1 = Serializer.LoadInt( stream );
		this.nBetHorseNo2 = Serializer.LoadInt( stream );
		this.nBetCount = Serializer.LoadInt( stream );
		this.llBetMoney = Serializer.LoadLong( stream );
		this.llWinMoney = Serializer.LoadLong( stream );
	}

	// SubMessage
	public override	void	SetSubMessageFlag( bool bSubMessageFlag ) { this.bSubMessageFlag = bSubMessageFlag; }
	public override	bool	GetSubMessageFlag() { return	this.bSubMessageFlag; }
}
