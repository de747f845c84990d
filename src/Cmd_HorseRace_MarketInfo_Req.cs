/*
 * Defines a request message with no fields beyond its identifier. As a standalone message, Save
 * writes nMsgID as a four-byte big-endian integer, and Load reads it back and throws XDRException
 * on any other value. When the sub-message flag is set, Save and Load both skip the identifier.
 */
using System.Net;
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_MarketInfo_Req : IMessage
{
	/// <summary>
	/// Fixed identifier that Load compares against the first four bytes of the stream.
	/// </summary>
	public const int nMsgID = 250782058;
	private bool bSubMessageFlag;


	public
	Cmd_HorseRace_MarketInfo_Req()
	{
		bSubMessageFlag = false;
	}

	public override int
	GetID()
	{
		return nMsgID;
	}

	public override string
	GetName()
	{
		return "Cmd_HorseRace_MarketInfo_Req";
	}

	// 패킷 사이즈를 계산함
	public override int
	GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		return nSize;
	}

	// 패킷을 스트림에 저장
	public override void
	Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
	}

	// 스트림에서 읽어옴
	public override void
	Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int MsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (MsgID != Cmd_HorseRace_MarketInfo_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_MarketInfo_Req.Load() - Invalid message identifier");
			}
		}
	}

	public override void
	SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool
	GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
