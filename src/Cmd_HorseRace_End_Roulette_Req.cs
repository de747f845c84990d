/*
 * An empty-bodied request: Save writes just its message ID in network byte order, and Load only
 * reads that ID back and checks it. Both do nothing when the sub-message flag is set.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_End_Roulette_Req : IMessage
{
	public const int nMsgID = 158093914;
	private bool bSubMessageFlag;
	
	
	public Cmd_HorseRace_End_Roulette_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_End_Roulette_Req";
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
			// On a mismatch Load throws XDRException, with the 4 ID bytes already consumed from
			// the stream.
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_End_Roulette_Req.Load() - Invalid message identifier");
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
