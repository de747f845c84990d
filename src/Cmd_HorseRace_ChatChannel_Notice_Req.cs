/*
 * Carries a notice type and the notice text as a request, prefixed by the message ID unless the
 * sub-message flag is set. GetLength, Save and Load each handle the int before the string. Load
 * throws XDRException if the leading ID is not nMsgID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_ChatChannel_Notice_Req : IMessage
{
	public Cmd_HorseRace_ChatChannel_Notice_Req()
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
		return "Cmd_HorseRace_ChatChannel_Notice_Req";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

		nLength += Serializer.GetIntLength(nNoticeType);

		
		nLength += Serializer.GetStringLength(strNoticeContent, string.Empty);
		

	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		// Load reads the int before the string, so this order must not change in Save alone.
		Serializer.SaveInt(stream, nNoticeType);

		Serializer.SaveString(stream, strNoticeContent, string.Empty);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_ChatChannel_Notice_Req.Load() - Invalid message identifier");
			}
		}

		

		// When the sub-message flag is set and the ID check is skipped, the reader must already be
		// positioned at this int.
		nNoticeType = Serializer.LoadInt(stream);

		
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
    public const int nMsgID = 149002730;

	public int nNoticeType;
	
	public string strNoticeContent;
}
