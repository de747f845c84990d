/*
 * Requests the user's asset information and has no fields, so its encoding is just the optional
 * big-endian identifier. The sub-message flag decides whether even that is written, counted and
 * read.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마장자산정보 요청
/// </summary>
public sealed class Cmd_HorseRace_GetUserAssetInfo_Req : IMessage
{
	public const int nMsgID = 146495914;
	
	private bool bSubMessageFlag;
	
	
	
	public Cmd_HorseRace_GetUserAssetInfo_Req()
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
		return "Cmd_HorseRace_GetUserAssetInfo_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		// Network byte order is applied explicitly because BinaryWriter writes integers
		// little-endian.
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Only the identifier is verified, since nothing else follows it in this message.
			if (nMsgID != Cmd_HorseRace_GetUserAssetInfo_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_GetUserAssetInfo_Req.Load() - Invalid message identifier");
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
