/*
 * Defines one XDR request message with no fields, whose entire payload is its network-order
 * message ID. That ID is omitted when the sub-message flag is set.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Enter_Race_Req : XDR.IMessage
{
	public const int nMsgID = 199907466;
	private bool bSubMessageFlag;

	public Cmd_HorseRace_Enter_Race_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Enter_Race_Req";
	}
	
	/// <summary>
	/// Only the header contributes to the length, so it is zero when the flag is set.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
	}
	
	/// <summary>
	/// Reads a single Int32 and throws XDRException if it is not this class's ID; nothing else is
	/// read.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Enter_Race_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Enter_Race_Req.Load() - Invalid message identifier");
			}
		}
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
