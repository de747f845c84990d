/*
 * Defines two header-only XDR messages that carry no fields, a keep-alive request and its answer.
 * Each one's whole payload is its message ID, written in network byte order and checked on Load.
 * Setting the sub-message flag shrinks the payload to nothing.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_KeepAlive_Req : XDR.IMessage
{
	public const int nMsgID = 217801994;
	private bool bSubMessageFlag;
	public Cmd_HorseRace_KeepAlive_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_KeepAlive_Req";
	}
	
	/// <summary>
	/// With no fields, the length is just the ID header; when the sub-message flag is set, it is
	/// zero.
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
	/// Reads exactly one Int32 and compares it with this class's ID. That comparison is the only
	/// thing that tells this message apart from the answer, whose layout is otherwise identical.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_KeepAlive_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_KeepAlive_Req.Load() - Invalid message identifier");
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
/// <summary>
/// Same empty layout as the request; only nMsgID and the name differ, so each class's Load rejects
/// the other's bytes.
/// </summary>
public sealed class Cmd_HorseRace_KeepAlive_Ans : XDR.IMessage
{
	public const int nMsgID = 217885738;
	private bool bSubMessageFlag;
	public Cmd_HorseRace_KeepAlive_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_KeepAlive_Ans";
	}
	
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
	/// With the flag set, Load reads nothing from the stream and cannot fail.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_KeepAlive_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_KeepAlive_Ans.Load() - Invalid message identifier");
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
