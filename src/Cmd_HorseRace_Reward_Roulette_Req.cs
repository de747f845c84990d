/*
 * A request with no fields: its whole encoding is the message ID, written big-endian by Save and
 * checked by Load. GetLength gives zero once the sub-message flag drops that ID.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Reward_Roulette_Req : IMessage
{
	public const int nMsgID = 179144826;
	private bool bSubMessageFlag;
	
	
	public Cmd_HorseRace_Reward_Roulette_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Reward_Roulette_Req";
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
			// Any other ID means the bytes belong to a different message, and Load throws
			// XDRException instead of returning.
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_Reward_Roulette_Req.Load() - Invalid message identifier");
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
