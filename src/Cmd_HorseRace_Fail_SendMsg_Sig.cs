/*
 * Signals a failure with no payload; its encoding is only the optional 4-byte big-endian
 * identifier, omitted entirely when the sub-message flag is set. Save, Load and GetLength each
 * reduce to handling that header.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마번들의 페일통보 시그날
/// </summary>
public sealed class Cmd_HorseRace_Fail_SendMsg_Sig : IMessage
{
	public const int nMsgID = 131866250;
	
	private bool bSubMessageFlag;
	
	
	
	public Cmd_HorseRace_Fail_SendMsg_Sig()
	{
		this.bSubMessageFlag = false;
	}
	
	public
	override int GetID()
	{
		return nMsgID;
	}
	
	public
	override string GetName()
	{
		return "Cmd_HorseRace_Fail_SendMsg_Sig";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		// Returns 0 in sub-message mode and otherwise just the identifier size.
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Throws XDRException when the first int read is another message's identifier.
			if (nMsgID != Cmd_HorseRace_Fail_SendMsg_Sig.nMsgID)
				throw new XDRException("Cmd_HorseRace_Fail_SendMsg_Sig.Load() - Invalid message identifier");
		}
		
	}
	
	public
	override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public
	override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
