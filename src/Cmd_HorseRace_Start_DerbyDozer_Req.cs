/*
 * A request with an empty body whose encoding is only its network-order message ID. Load validates
 * that ID and reads nothing more, and GetLength, Save and Load all skip the ID when the
 * sub-message flag is true.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Start_DerbyDozer_Req : IMessage
{
	public const int nMsgID = 81595338;
	/// <summary>
	/// Starts false in the constructor, so a fresh instance writes and expects its ID unless
	/// SetSubMessageFlag(true) is called.
	/// </summary>
	private bool bSubMessageFlag;
	
	
	public Cmd_HorseRace_Start_DerbyDozer_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Start_DerbyDozer_Req";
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
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_Start_DerbyDozer_Req.Load() - Invalid message identifier");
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
