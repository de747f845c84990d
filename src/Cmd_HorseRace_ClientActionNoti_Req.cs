/*
 * Sends a client action to the server as an action-type integer plus a 64-bit argument, after an
 * optional message identifier. GetLength sums the sizes, Save writes the int and then the long,
 * and Load verifies the identifier before reading them back in that same order.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마번들의 클라액션에 대한 요청
/// </summary>
public sealed class Cmd_HorseRace_ClientActionNoti_Req : IMessage
{
	public const int nMsgID = 47022442;
	
	private bool bSubMessageFlag;
	
	// 요청하는 액션타입
	public int nActionType;
	// 액션에 대한 인자
	public long llActionValue;
	
	
	public Cmd_HorseRace_ClientActionNoti_Req()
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
		return "Cmd_HorseRace_ClientActionNoti_Req";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		nLength += Serializer.GetIntLength( nActionType );
		
		// The argument is 64-bit while the type is 32-bit; GetLength, Save and Load must all use
		// the long variants for it, or the byte count and stream position drift apart.
		nLength += Serializer.GetLongLength( llActionValue );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		Serializer.SaveInt(stream, nActionType);
		
		Serializer.SaveLong(stream, llActionValue );
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMsgID != Cmd_HorseRace_ClientActionNoti_Req.nMsgID)
				throw new XDRException("Cmd_HorseRace_ClientActionNoti_Req.Load() - Invalid message identifier");
		}
		
		// The type is read before the argument, mirroring Save; the peer must use the same order.
		nActionType = Serializer.LoadInt(stream);
		
		llActionValue = Serializer.LoadLong(stream);
		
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
