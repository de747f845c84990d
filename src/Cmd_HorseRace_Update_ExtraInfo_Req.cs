/*
 * Sends a single 64-bit extra-info value for the user to the server. GetLength, Save and Load
 * handle that one long after the optional identifier, and the sub-message flag switches the
 * identifier on or off for all three.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 유저의 추가정보값 갱신
/// </summary>
public sealed class Cmd_HorseRace_Update_ExtraInfo_Req : IMessage
{
	public const int nMsgID = 122580538;
	
	private bool bSubMessageFlag;
	
	/// <summary>
	/// Written and read with the Serializer's long helpers, so GetLength counts it at long width.
	/// </summary>
	public long llExtraInfo;
	
	
	public Cmd_HorseRace_Update_ExtraInfo_Req()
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
		return "Cmd_HorseRace_Update_ExtraInfo_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetLongLength( llExtraInfo );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveLong(stream, llExtraInfo );
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_Update_ExtraInfo_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_Update_ExtraInfo_Req.Load() - Invalid message identifier");
		}
		
		// Read immediately after the identifier, since it is the only field.
		llExtraInfo = Serializer.LoadLong(stream);
		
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
