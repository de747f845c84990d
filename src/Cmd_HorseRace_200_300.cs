/*
 * Defines three XDR messages: a request carrying a single long, an answer carrying an int error
 * code followed by a string, and a signal carrying one int. Each class writes an optional ID
 * header in network byte order and then its fields through Serializer. Load verifies the ID and
 * reads the fields back in the order Save wrote them. The per-instance sub-message flag removes
 * the header from GetLength, Save and Load together, so both ends must set it the same way.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Notice_IDPMapping_Req : XDR.IMessage
{
	public const int nMsgID = 8763434;
	private bool bSubMessageFlag;
	public long llDeleteMemberNo;
	public Cmd_HorseRace_Notice_IDPMapping_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Notice_IDPMapping_Req";
	}
	
	/// <summary>
	/// The total is the header (when present) plus the single long, computed through the same
	/// Serializer helper family that Save uses.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetLongLength(llDeleteMemberNo);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llDeleteMemberNo);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Notice_IDPMapping_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Notice_IDPMapping_Req.Load() - Invalid message identifier");
			}
		}
		llDeleteMemberNo = Serializer.LoadLong(stream);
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
/// An answer message whose payload is an int error code followed by a string message.
/// </summary>
public sealed class Cmd_HorseRace_Notice_IDPMapping_Ans : XDR.IMessage
{
	public const int nMsgID = 161922026;
	private bool bSubMessageFlag;
	public int nErrorCode;
	public string strErrorMessage;
	public Cmd_HorseRace_Notice_IDPMapping_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Notice_IDPMapping_Ans";
	}
	
	/// <summary>
	/// The string's length depends on its contents, so this must be recomputed after
	/// strErrorMessage changes. Both calls pass the same second argument that Save and Load pass.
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
	
	/// <summary>
	/// The error code is written before the string, and Load reads them in the same order; swapping
	/// them would misread the stream.
	/// </summary>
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
	/// strErrorMessage is replaced by whatever Serializer.LoadString returns for the stored string.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Notice_IDPMapping_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Notice_IDPMapping_Ans.Load() - Invalid message identifier");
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
/// <summary>
/// A signal message that carries only an int disconnect type after the header.
/// </summary>
public sealed class Cmd_HorseRace_Notice_ForceDisconnect_Sig : XDR.IMessage
{
	public const int nMsgID = 110351114;
	private bool bSubMessageFlag;
	public int nDisconnectType;
	public Cmd_HorseRace_Notice_ForceDisconnect_Sig()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_Notice_ForceDisconnect_Sig";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetIntLength(nDisconnectType);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveInt(stream, nDisconnectType);
	}
	
	/// <summary>
	/// The ID check rejects any other message type before nDisconnectType is read.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_Notice_ForceDisconnect_Sig.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Notice_ForceDisconnect_Sig.Load() - Invalid message identifier");
			}
		}
		nDisconnectType = Serializer.LoadInt(stream);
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
