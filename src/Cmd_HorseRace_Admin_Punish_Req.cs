/*
 * Sends a punishment request made of a user number, a punish type and a date type, after an
 * optional message ID header. GetLength, Save and Load size, write and read the three fields in
 * the same order, so reordering them in one method alone would misalign every field after the
 * change. Load throws XDRException when the header does not match nMsgID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Admin_Punish_Req : IMessage
{
	public Cmd_HorseRace_Admin_Punish_Req()
	{
		bSubMessageFlag = false;
	}

// override IMessage
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Admin_Punish_Req";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		// The ID is skipped when the sub-message flag is set, which keeps this count equal to what
		// Save writes.
		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

		nLength += Serializer.GetLongLength(llPunishUserNo);


		nLength += Serializer.GetIntLength(nPunishType);


		nLength += Serializer.GetIntLength(nPunishDateType);


	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveLong(stream, llPunishUserNo);


		Serializer.SaveInt(stream, nPunishType);


		Serializer.SaveInt(stream, nPunishDateType);


	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Admin_Punish_Req.Load() - Invalid message identifier");
			}
		}

		

		// The read order mirrors Save: the long user number comes first, then the two ints.
		llPunishUserNo = Serializer.LoadLong(stream);


		nPunishType = Serializer.LoadInt(stream);


		nPunishDateType = Serializer.LoadInt(stream);


	}
	
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

// my property	
	private bool bSubMessageFlag;
    public const int nMsgID = 166446378;

	public long llPunishUserNo;

	public int nPunishType;

	public int nPunishDateType;
}
