/*
 * Asks for an automatic recharge and carries no fields, so its whole encoding is the 4-byte
 * big-endian identifier, or nothing at all when the sub-message flag is set. GetLength, Save and
 * Load each handle only that optional header.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마장 자동충전요청
/// </summary>
public sealed class Cmd_HorseRace_AutoRecharge_Req : IMessage
{
	public const int nMsgID = 261429098;
	
	private bool bSubMessageFlag;
	
	
	
	public Cmd_HorseRace_AutoRecharge_Req()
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
		return "Cmd_HorseRace_AutoRecharge_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		// With the flag set the length is 0, matching Save writing nothing.
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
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
			// Four bytes are consumed before the check, so on a mismatch the stream is already
			// positioned past them.
			if (nMsgID != Cmd_HorseRace_AutoRecharge_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_AutoRecharge_Req.Load() - Invalid message identifier");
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
