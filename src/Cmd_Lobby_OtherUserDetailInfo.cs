/*
 * Defines a request and answer pair of XDR messages for looking up a user by a string. The request
 * carries one string. The answer carries an int error code, a string message and a nested
 * HorseRace_UserInfo, in that order. Each class writes an optional network-order ID header and
 * then its fields. Load checks the ID and reads the fields back in the sequence Save wrote them.
 * The sub-message flag drops the header in GetLength, Save and Load together.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_SearchUserByNick_Req : XDR.IMessage
{
	public const int nMsgID = 114121450;
	private bool bSubMessageFlag;
	public string strNick;
	public Cmd_HorseRace_SearchUserByNick_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_SearchUserByNick_Req";
	}
	
	/// <summary>
	/// The string length varies with strNick, so this must be taken after the field is set and
	/// before the buffer is sized.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetStringLength(strNick, string.Empty);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveString(stream, strNick, string.Empty);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_SearchUserByNick_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_SearchUserByNick_Req.Load() - Invalid message identifier");
			}
		}
		strNick = Serializer.LoadString(stream, string.Empty);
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
public sealed class Cmd_HorseRace_SearchUserByNick_Ans : XDR.IMessage
{
	public const int nMsgID = 97465386;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	/// <summary>
	/// Allocated at construction because Save, GetLength and Load hand this instance to the
	/// Serializer, and Load fills it in place rather than replacing it.
	/// </summary>
	public HorseRace_UserInfo UserInfo = new HorseRace_UserInfo();
	public Cmd_HorseRace_SearchUserByNick_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_SearchUserByNick_Ans";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nErrorCode);
		nSize += Serializer.GetStringLength(strErrorMessage, string.Empty);
		nSize += Serializer.GetMessageLength(UserInfo);
		return nSize;
	}
	
	/// <summary>
	/// The order is error code, then error string, then the nested user record. Load depends on
	/// this exact sequence, because the string's variable length shifts where the nested message
	/// begins.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, string.Empty);
		Serializer.SaveMessage(stream, UserInfo);
	}
	
	/// <summary>
	/// A wrong ID throws XDRException before any field changes. Otherwise the two scalars are
	/// assigned, and UserInfo is loaded in place.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_SearchUserByNick_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_SearchUserByNick_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, string.Empty);
		Serializer.LoadMessage(stream, UserInfo);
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
