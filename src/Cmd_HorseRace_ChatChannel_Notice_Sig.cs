/*
 * Signals the notice text alone, with the message ID header written and checked only when the
 * sub-message flag is clear. The request above also carries a notice type, but this message holds
 * only the string. Its GetLength is therefore the optional ID plus that one string.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_ChatChannel_Notice_Sig : IMessage
{
	public Cmd_HorseRace_ChatChannel_Notice_Sig()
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
		return "Cmd_HorseRace_ChatChannel_Notice_Sig";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

		nLength += Serializer.GetStringLength(strNoticeContent, string.Empty);
		

	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveString(stream, strNoticeContent, string.Empty);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A different ID means the stream holds another message, so Load stops with
			// XDRException before reading any text.
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_ChatChannel_Notice_Sig.Load() - Invalid message identifier");
			}
		}

		

		strNoticeContent = Serializer.LoadString(stream, string.Empty);
		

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
    public const int nMsgID = 209958874;

	public string strNoticeContent;
}
