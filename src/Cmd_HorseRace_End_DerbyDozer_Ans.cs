/*
 * Carries a reply made of an error code and an error message string, turned to and from a binary
 * stream. GetLength, Save and Load walk the same fields in the same order, with the message ID
 * first unless the sub-message flag is set. A change to one of the three must be made in all of
 * them.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_End_DerbyDozer_Ans : IMessage
{
	public const int nMsgID = 58936362;
	/// <summary>
	/// When true, the 4-byte message ID is left out of GetLength, Save and Load alike, so the
	/// writer and the reader must hold the same setting.
	/// </summary>
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public string strErrorMessage;
	
	public Cmd_HorseRace_End_DerbyDozer_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_End_DerbyDozer_Ans";
	}
	
	public override int GetLength()
	{
		int nLen = 0;
		if (!bSubMessageFlag)
		{
			nLen += Serializer.GetIntLength(nMsgID);
		}
		nLen += Serializer.GetIntLength(nErrorCode);
		nLen += Serializer.GetStringLength(strErrorMessage, string.Empty);
		return nLen;
	}
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		} 
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, string.Empty);
	}
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nTmpMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_End_DerbyDozer_Ans.Load() - Invalid message identifier");
		}

		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, string.Empty);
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
