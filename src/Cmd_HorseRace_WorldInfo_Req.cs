/*
 * Requests the world information list and carries no payload; depending on the sub-message flag,
 * only the optional 4-byte big-endian identifier is written or read.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마월드정보요청
/// </summary>
public sealed class Cmd_HorseRace_WorldInfo_Req : IMessage
{
	public const int nMsgID = 40742586;
	
	private bool bSubMessageFlag;
	
	
	
	public Cmd_HorseRace_WorldInfo_Req()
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
		return "Cmd_HorseRace_WorldInfo_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		// Zero in sub-message mode, since nothing at all is serialized then.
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
			// A mismatched identifier throws XDRException; no fields follow it to be read.
			if (nMsgID != Cmd_HorseRace_WorldInfo_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_WorldInfo_Req.Load() - Invalid message identifier");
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
