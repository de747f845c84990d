/*
 * Builds a request with no body: its only bytes on the wire are the 4-byte message ID in network
 * byte order. When the sub-message flag is set there are none at all, and GetLength reports zero.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_End_DerbyDozer_Req : IMessage
{
	public const int nMsgID = 137083722;
	private bool bSubMessageFlag;
	
	
	public Cmd_HorseRace_End_DerbyDozer_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_End_DerbyDozer_Req";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		} 
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A mismatched ID throws XDRException after its 4 bytes have already been read from
			// the stream.
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_End_DerbyDozer_Req.Load() - Invalid message identifier");
		}

	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
