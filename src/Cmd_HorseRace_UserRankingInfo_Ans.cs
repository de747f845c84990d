/*
 * Returns three integer rank values, nRankWinRatio, nRankBetType and nRank, in that order after
 * the optional big-endian message ID; the race-result message carries the same three fields.
 */
using System.Net.Sockets;
using System.IO;
using System.Net;
using XDR;

public sealed class Cmd_HorseRace_UserRankingInfo_Ans : XDR.IMessage
{
	public const int nMsgID = 187181866;

	private bool bSubMessageFlag;
	public  int nRankWinRatio;
	public  int nRankBetType;
	public  int nRank;

	public Cmd_HorseRace_UserRankingInfo_Ans()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "Cmd_HorseRace_UserRankingInfo_Ans"; }

	public override int GetLength()
	{
		int ret = 0;
		if( !bSubMessageFlag ) ret += XDR.Translator.Serializer.GetIntLength( nMsgID );
		ret += XDR.Translator.Serializer.GetIntLength( nRankWinRatio );
		ret += XDR.Translator.Serializer.GetIntLength( nRankBetType );
		ret += XDR.Translator.Serializer.GetIntLength( nRank );

		return ret;
	}

	public override void Save(BinaryWriter stream)
	{
		// The ID comes first and then the three ints, and Load reads them back in the same order,
		// so swapping two lines here would silently swap those values for the reader.
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		XDR.Translator.Serializer.SaveInt( stream, nRankWinRatio );
		XDR.Translator.Serializer.SaveInt( stream, nRankBetType );
		XDR.Translator.Serializer.SaveInt( stream, nRank );
	}

	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag ){
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID ){
				// Thrown before any field is read, so a rejected message leaves all three values
				// unchanged.
				throw new XDR.XDRException( "Cmd_HorseRace_UserRankingInfo_Ans.Load() - Invalid message identifier" );
			}
		}
		nRankWinRatio = XDR.Translator.Serializer.LoadInt( stream );
		nRankBetType = XDR.Translator.Serializer.LoadInt( stream );
		nRank = XDR.Translator.Serializer.LoadInt( stream );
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
