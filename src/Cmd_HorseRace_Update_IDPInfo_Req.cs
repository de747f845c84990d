/*
 * Defines one XDR request message carrying a single int. It writes an optional network-order ID
 * header followed by nIDPType. Load verifies the header before reading the int back, and the
 * sub-message flag removes the header from every operation.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_IDPInfo_Req : XDR.IMessage
{
	public const int nMsgID = 232480282;
	private bool bSubMessageFlag;
	public int nIDPType;
	public Cmd_HorseRace_Update_IDPInfo_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Update_IDPInfo_Req";
	}
	
	/// <summary>
	/// Counts the header, when present, plus the int; it must stay in step with Save.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nIDPType);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nIDPType);
	}
	
	/// <summary>
	/// The ID is checked first, so a stream holding another message type throws XDRException
	/// without touching nIDPType.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Update_IDPInfo_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Update_IDPInfo_Req.Load() - Invalid message identifier");
			}
		}
		nIDPType = Serializer.LoadInt(stream);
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
