/*
 * A reply carrying only an error code, serialized after the network-order message ID that Load
 * checks before reading anything else. GetLength, Save and Load must list fields in the same
 * order, since the stream holds no field names or tags.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_End_Roulette_Ans : IMessage
{
	public const int nMsgID = 42115706;
	/// <summary>
	/// Set to true to drop the ID header from all three of GetLength, Save and Load.
	/// </summary>
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	
	public Cmd_HorseRace_End_Roulette_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_End_Roulette_Ans";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		} 
		Serializer.SaveInt(stream, nErrorCode);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_End_Roulette_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = Serializer.LoadInt(stream);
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
