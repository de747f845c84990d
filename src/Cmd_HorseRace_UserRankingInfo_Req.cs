/*
 * Requests the rank values and has no fields of its own, so its whole encoding is the optional
 * big-endian message ID.
 */
using System.Net.Sockets;
using System.IO;
using System.Net;
using XDR;

public sealed class Cmd_HorseRace_UserRankingInfo_Req : XDR.IMessage
{
	public const int nMsgID = 10230522;

	private bool bSubMessageFlag;

	public Cmd_HorseRace_UserRankingInfo_Req()
	{
		bSubMessageFlag = false;
	}

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "Cmd_HorseRace_UserRankingInfo_Req"; }

	public override int GetLength()
	{
		int ret = 0;
		// With the sub-message flag set the length is 0, Save writes nothing and Load reads
		// nothing.
		if( !bSubMessageFlag ) ret += XDR.Translator.Serializer.GetIntLength( nMsgID );

		return ret;
	}

	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag ) stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
	}

	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag ){
			// This is the only check a request gets: four bytes are read and must equal nMsgID.
			int nMessageID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMessageID != nMsgID ){
				throw new XDR.XDRException( "Cmd_HorseRace_UserRankingInfo_Req.Load() - Invalid message identifier" );
			}
		}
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
