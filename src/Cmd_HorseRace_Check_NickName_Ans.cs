/*
 * Defines one XDR answer message whose payload is a single int error code. The message writes an
 * optional network-order ID header and then the code. Load checks the ID before reading the code,
 * and the sub-message flag drops the header from all three operations.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Check_NickName_Ans : XDR.IMessage
{
	public const int nMsgID = 52606858;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public Cmd_HorseRace_Check_NickName_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Check_NickName_Ans";
	}
	
	/// <summary>
	/// The length is the ID header, when the flag is clear, plus one int; it must match the two
	/// items Save writes.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nErrorCode);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nErrorCode);
	}
	
	/// <summary>
	/// An ID mismatch throws XDRException, leaving nErrorCode unchanged.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Check_NickName_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Check_NickName_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = Serializer.LoadInt(stream);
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
