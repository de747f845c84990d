/*
 * Reports a user's holdings: money and horse tickets as 64-bit values, then gems and carrots as
 * 32-bit values. GetLength, Save and Load all visit these four fields in that order, two longs
 * then two ints. The optional identifier ahead of them is controlled by the sub-message flag.
 */
using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// 경마장재화정보
/// </summary>
public sealed class Cmd_HorseRace_GetUserAssetInfo_Ans : IMessage
{
	public const int nMsgID = 126524330;
	
	private bool bSubMessageFlag;
	
	// 사용자 인벤의 돈자산
	public long llMoney;
	
	// 경마장-보유경마권
	public long llHorseTicket;
	
	// 보유금강석
	public int nGem;
	
	// 인벤토리의 당근
	public int nCarrot;
	
	
	public Cmd_HorseRace_GetUserAssetInfo_Ans()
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
		return "Cmd_HorseRace_GetUserAssetInfo_Ans";
	}
	
	public
	override int GetLength()
	{
		int nLength = 0;
		
		if (!bSubMessageFlag)
			nLength += Serializer.GetIntLength(nMsgID);
		
		// Each long is sized with GetLongLength and each int with GetIntLength, so the total
		// mirrors the Save calls below one for one.
		nLength += Serializer.GetLongLength( llMoney );
		
		nLength += Serializer.GetLongLength( llHorseTicket );
		
		nLength += Serializer.GetIntLength( nGem );
		
		nLength += Serializer.GetIntLength( nCarrot );
		
		
		return nLength;
	}
	
	public
	override void Save( BinaryWriter stream )
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		
		// Write order is the wire contract: llMoney, llHorseTicket, nGem, nCarrot; Load reads the
		// same sequence.
		Serializer.SaveLong(stream, llMoney );
		
		Serializer.SaveLong(stream, llHorseTicket );
		
		Serializer.SaveInt(stream, nGem);
		
		Serializer.SaveInt(stream, nCarrot);
		
	}
	
	public
	override void Load( BinaryReader stream )
	{
		if (!bSubMessageFlag)
		{
			int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// Rejecting another message's identifier here keeps the four asset fields from being
			// filled with misaligned bytes.
			if (nMsgID != Cmd_HorseRace_GetUserAssetInfo_Ans.nMsgID)
				throw new XDRException("Cmd_HorseRace_GetUserAssetInfo_Ans.Load() - Invalid message identifier");
		}
		
		llMoney = Serializer.LoadLong(stream);
		
		llHorseTicket = Serializer.LoadLong(stream);
		
		nGem = Serializer.LoadInt(stream);
		
		nCarrot = Serializer.LoadInt(stream);
		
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
