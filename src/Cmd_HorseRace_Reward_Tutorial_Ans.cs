/*
 * Defines a request carrying a tutorial type and an answer carrying an error code plus the same
 * tutorial type, each framed by its own message ID. In both classes, GetLength, Save and Load
 * handle the fields in one order after the ID header, which is skipped when the sub-message flag
 * is set. Load throws XDRException if the header names another message. The two layouts differ by
 * the leading error code, and their distinct nMsgID values let Load tell them apart.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Reward_Tutorial_Req : IMessage
{
	public Cmd_HorseRace_Reward_Tutorial_Req()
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
		return "Cmd_HorseRace_Reward_Tutorial_Req";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		

		// In the request, only the tutorial type follows the optional header.
		nLength += Serializer.GetIntLength(nTutorialType);


	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		

		Serializer.SaveInt(stream, nTutorialType);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Reward_Tutorial_Req.Load() - Invalid message identifier");
			}
		}

		

		nTutorialType = Serializer.LoadInt(stream);
		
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
    public const int nMsgID = 228643930;
    public int nTutorialType;
}


/// <summary>
/// The answer repeats nTutorialType after nErrorCode, so the reply returns the tutorial type along
/// with the result code.
/// </summary>
public sealed class Cmd_HorseRace_Reward_Tutorial_Ans : IMessage
{
	public Cmd_HorseRace_Reward_Tutorial_Ans()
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
		return "Cmd_HorseRace_Reward_Tutorial_Ans";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		
		nLength += Serializer.GetIntLength(nErrorCode);
		

		nLength += Serializer.GetIntLength(nTutorialType);


	    return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (bSubMessageFlag == false)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		
		// The error code is written first, matching the order that GetLength sums and Load reads.
		Serializer.SaveInt(stream, nErrorCode);
		

		Serializer.SaveInt(stream, nTutorialType);

	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Reward_Tutorial_Ans.Load() - Invalid message identifier");
			}
		}

		
		nErrorCode = Serializer.LoadInt(stream);
		

		nTutorialType = Serializer.LoadInt(stream);
		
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
    public const int nMsgID = 170769098;

	public int nErrorCode;

    public int nTutorialType;   
}
