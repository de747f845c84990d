/*
 * A reply with an error code and an error message string, read and written as a binary record. The
 * message ID leads unless the sub-message flag is set, then come the error code and the string, in
 * the same order in GetLength, Save and Load.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class Cmd_HorseRace_Start_DerbyDozer_Ans : IMessage
{
	public const int nMsgID = 127131034;
	private bool bSubMessageFlag;
	
	public int nErrorCode;
	public string strErrorMessage;
	
	public Cmd_HorseRace_Start_DerbyDozer_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "Cmd_HorseRace_Start_DerbyDozer_Ans";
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
			// The ID is checked before any field is read, so a stream holding another message
			// fails here with XDRException and leaves the fields untouched.
			if (nTmpMsgID != nMsgID)
				throw new XDRException("Cmd_HorseRace_Start_DerbyDozer_Ans.Load() - Invalid message identifier");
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
