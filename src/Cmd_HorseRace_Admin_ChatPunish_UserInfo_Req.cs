/*
 * Carries a single nickname as a request payload, preceded by the message ID unless the
 * sub-message flag is set. Save writes the ID in network byte order and then the string. Load
 * reads and checks the ID the same way, throwing XDRException on a mismatch, before it reads the
 * string back.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req : IMessage
{
	public Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req()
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
		return "Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

		nLength += Serializer.GetStringLength(strNickName, string.Empty);


	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveString(stream, strNickName, string.Empty);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// The ID is converted back from network byte order before the comparison, so it
			// matches the constant whatever the byte order of the sending host.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Admin_ChatPunish_UserInfo_Req.Load() - Invalid message identifier");
			}
		}

		

		strNickName = Serializer.LoadString(stream, string.Empty);
		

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
    public const int nMsgID = 102570506;
	
	public string strNickName;
}
