/*
 * Defines three XDR messages: a request with one long option value, a request with two strings,
 * and an answer with an int error code and a string. Each class writes an optional network-order
 * message-ID header followed by its fields through Serializer. Load verifies the ID and then reads
 * the fields in the same order Save wrote them. GetLength must total the same items for the size
 * to match. The private sub-message flag, set through SetSubMessageFlag, removes the header from
 * all three operations, so sender and receiver must set it alike.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_UserOption_Req : XDR.IMessage
{
	public const int nMsgID = 196154154;
	private bool bSubMessageFlag;
	public long llOptionInfo;
	public Cmd_HorseRace_Update_UserOption_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Update_UserOption_Req";
	}
	
	/// <summary>
	/// The total is the header, when the flag is clear, plus one long.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetLongLength(llOptionInfo);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llOptionInfo);
	}
	
	/// <summary>
	/// The ID is checked before llOptionInfo is overwritten, so a mismatched message leaves the
	/// field as it was.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Update_UserOption_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Update_UserOption_Req.Load() - Invalid message identifier");
			}
		}
		llOptionInfo = Serializer.LoadLong(stream);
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
/// <summary>
/// A request whose payload is two strings, written one after the other with no count or separator
/// beyond what Serializer adds for each string.
/// </summary>
public sealed class Cmd_HorseRace_Update_UserProfilePhotoUrl_Req : XDR.IMessage
{
	public const int nMsgID = 54445578;
	private bool bSubMessageFlag;
	public string strProfilePhotoUrl;
	public string strProfileThumbnailUrl;
	public Cmd_HorseRace_Update_UserProfilePhotoUrl_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Update_UserProfilePhotoUrl_Req";
	}
	
	/// <summary>
	/// Both string lengths depend on their current contents, so this total is only valid for the
	/// values present when it is called.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetStringLength(strProfilePhotoUrl, string.Empty);
		nSize += Serializer.GetStringLength(strProfileThumbnailUrl, string.Empty);
		return nSize;
	}
	
	/// <summary>
	/// The photo string goes first and the thumbnail string second. Load reads them in this order,
	/// so swapping either side would exchange the two values.
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveString(stream, strProfilePhotoUrl, string.Empty);
		Serializer.SaveString(stream, strProfileThumbnailUrl, string.Empty);
	}
	
	/// <summary>
	/// Each string is replaced by the result of LoadString; the ID check runs first and throws
	/// XDRException on a mismatch.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Update_UserProfilePhotoUrl_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Update_UserProfilePhotoUrl_Req.Load() - Invalid message identifier");
			}
		}
		strProfilePhotoUrl = Serializer.LoadString(stream, string.Empty);
		strProfileThumbnailUrl = Serializer.LoadString(stream, string.Empty);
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
/// <summary>
/// An answer message shaped like the other error answers here: an int code followed by a string
/// message.
/// </summary>
public sealed class Cmd_HorseRace_Update_UserProfilePhotoUrl_Ans : XDR.IMessage
{
	public const int nMsgID = 265112666;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public Cmd_HorseRace_Update_UserProfilePhotoUrl_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Update_UserProfilePhotoUrl_Ans";
	}
	
	/// <summary>
	/// The header, when present, plus the int and the variable-length string; recompute it after
	/// changing strErrorMessage.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nErrorCode);
		nSize += Serializer.GetStringLength(strErrorMessage, string.Empty);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nErrorCode);
		Serializer.SaveString(stream, strErrorMessage, string.Empty);
	}
	
	/// <summary>
	/// Reads the code before the string, matching Save, and throws XDRException if the header's ID
	/// is not this class's.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Update_UserProfilePhotoUrl_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Update_UserProfilePhotoUrl_Ans.Load() - Invalid message identifier");
			}
		}
		nErrorCode = Serializer.LoadInt(stream);
		strErrorMessage = Serializer.LoadString(stream, string.Empty);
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
