/*
 * Returns only an error code and an error message, after the message ID header that is omitted
 * when the sub-message flag is set. GetLength, Save and Load handle the int and then the string.
 * Load throws XDRException when the leading ID differs from nMsgID.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;


public sealed class Cmd_HorseRace_Leave_Tutorial1_Ans : IMessage
{
	public Cmd_HorseRace_Leave_Tutorial1_Ans()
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
		return "Cmd_HorseRace_Leave_Tutorial1_Ans";
	}
	
	public override int GetLength()
	{
	    int nLength = 0;

		if (bSubMessageFlag == false)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}
		
		
		nLength += Serializer.GetIntLength(nErrorCode);
		
		
		nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
		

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
		
	}

	public override void Load(BinaryReader stream)
	{
		if (bSubMessageFlag == false)
		{
			// ReadInt32 reads the four header bytes as little-endian. On a little-endian host,
			// NetworkToHostOrder then swaps them back, undoing the big-endian conversion that Save
			// applied before writing.
			int nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if(nMessageID != nMsgID)
			{
				throw new XDRException("Cmd_HorseRace_Leave_Tutorial1_Ans.Load() - Invalid message identifier");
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

// my property	
	private bool bSubMessageFlag;
    public const int nMsgID = 242270826;
	public int nErrorCode;
	
	public string strErrorMessage;
}
