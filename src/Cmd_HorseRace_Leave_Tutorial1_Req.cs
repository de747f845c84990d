/*
 * Requests leaving with no payload: the message consists solely of its ID, so GetLength, Save and
 * Load deal only with that header.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Leave_Tutorial1_Req : IMessage
{
	public Cmd_HorseRace_Leave_Tutorial1_Req()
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
		return "Cmd_HorseRace_Leave_Tutorial1_Req";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		// There are no fields after the header, so with the sub-message flag set the length is
		// zero and Save writes nothing.
		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

	}

	public override void Load(BinaryReader stream)
	{
		// Load only validates the ID; with the sub-message flag set it reads nothing at all.
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Leave_Tutorial1_Req.Load() - Invalid message identifier");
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

// my property	
	private bool bSubMessageFlag;
    public const int nMsgID = 65347066;
}
