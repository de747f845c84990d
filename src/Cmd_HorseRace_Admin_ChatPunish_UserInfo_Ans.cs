/*
 * Carries a reply made of an error code, an error message, a nickname, a user number and a punish
 * state, written and read as one flat binary record. GetLength, Save and Load handle these five
 * fields in the same order. Unless the sub-message flag is set, they are led by the message ID in
 * network byte order. Load throws XDRException when that leading ID differs from nMsgID. A field
 * added to one method must be added at the same position in the other two, or the reader drifts
 * out of step with the writer.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans : IMessage
{
	public Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans()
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
		return "Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		// The ID header is counted only when Save will also write it, so a message with the
		// sub-message flag set is sized without it.
		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		
		nLength += Serializer.GetIntLength(nErrorCode);
		
		
		nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
		

		nLength += Serializer.GetStringLength(strNickName, string.Empty);


		nLength += Serializer.GetLongLength(llPunishUserNo);

		nLength += Serializer.GetIntLength(nUserPunishState);


	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveInt(stream, nErrorCode);
		

		Serializer.SaveString(stream, strErrorMessage, string.Empty);
		

		Serializer.SaveString(stream, strNickName, string.Empty);

		Serializer.SaveLong(stream, llPunishUserNo);

		Serializer.SaveInt(stream, nUserPunishState);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Admin_ChatPunish_UserInfo_Ans.Load() - Invalid message identifier");
			}
		}

		
		nErrorCode = Serializer.LoadInt(stream);
		
		
		strErrorMessage = Serializer.LoadString(stream, string.Empty);
		

		strNickName = Serializer.LoadString(stream, string.Empty);


		llPunishUserNo = Serializer.LoadLong(stream);

		nUserPunishState = Serializer.LoadInt(stream);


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
    public const int nMsgID = 42958058;
	public int nErrorCode;
	
	public string strErrorMessage;
	

	
	public string strNickName;

	public long llPunishUserNo;

	public int nUserPunishState;
}
