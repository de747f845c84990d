/*
 * Defines a request and answer pair of XDR messages. The request carries a long user number, and
 * the answer carries one nested HorseRace_UserDetailInfo message. Both write an optional
 * network-order ID header and then their payload. The answer delegates its whole body to
 * Serializer's message helpers, so its size and layout come from the nested type rather than from
 * this class. The sub-message flag belongs to each instance, and writer and reader must agree on
 * it.
 */
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_UserDetailInfo_Req : XDR.IMessage
{
	public const int nMsgID = 256801674;
	private bool bSubMessageFlag;
	public long llUserNo;
	public Cmd_HorseRace_UserDetailInfo_Req()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_UserDetailInfo_Req";
	}
	
	/// <summary>
	/// The size is the header, when present, plus the one long written by Save.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetLongLength(llUserNo);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveLong(stream, llUserNo);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_UserDetailInfo_Req.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserDetailInfo_Req.Load() - Invalid message identifier");
			}
		}
		llUserNo = Serializer.LoadLong(stream);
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
public sealed class Cmd_HorseRace_UserDetailInfo_Ans : XDR.IMessage
{
	public const int nMsgID = 146599690;
	private bool bSubMessageFlag;
	/// <summary>
	/// Created up front because GetLength, Save and Load all pass this instance to the Serializer,
	/// and Load never assigns a new object to it.
	/// </summary>
	public HorseRace_UserDetailInfo UserDetailInfo = new HorseRace_UserDetailInfo();
	public Cmd_HorseRace_UserDetailInfo_Ans()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "Cmd_HorseRace_UserDetailInfo_Ans";
	}
	
	/// <summary>
	/// The body length is whatever Serializer.GetMessageLength reports for the nested object, so
	/// changing that type changes this total as well.
	/// </summary>
	public override int GetLength()
	{
		int nSize = 0;
		if (bSubMessageFlag == false)
		{
			nSize += Serializer.GetIntLength(nMsgID);
		}
		nSize += Serializer.GetMessageLength(UserDetailInfo);
		return nSize;
	}
	
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveMessage(stream, UserDetailInfo);
	}
	
	/// <summary>
	/// After the ID check, the nested object is passed to LoadMessage, which reads into the
	/// existing instance; the field is not reassigned.
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nMessageID != Cmd_HorseRace_UserDetailInfo_Ans.nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_UserDetailInfo_Ans.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, UserDetailInfo);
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
