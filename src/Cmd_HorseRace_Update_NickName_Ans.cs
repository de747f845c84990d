/*
 * Serializes the reply to a nickname update as a binary message: an error code, an error message,
 * a request type and a nickname, in that order. GetLength, Save and Load must keep that order.
 * When the sub-message flag is false, a big-endian nMsgID comes first, and Load throws
 * XDRException if it does not match.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_NickName_Ans : IMessage
{
    public const int nMsgID = 211847498;
    /// <summary>
    /// Controls whether the ID is written and expected. It is false by default, so the message
    /// stands alone unless a caller sets it.
    /// </summary>
    private bool bSubMessageFlag;

    public  int nErrorCode = 0;
    /// <summary>
    /// Null until assigned or loaded. It is serialized with string.Empty passed alongside it, as is
    /// strNickName.
    /// </summary>
    public  string strErrorMessage;
    /// <summary>
    /// Carried as a plain int. The serializer applies no check or range to it.
    /// </summary>
    public  int nReqType = 0;
    public  string strNickName;

    public Cmd_HorseRace_Update_NickName_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Update_NickName_Ans.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Update_NickName_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // Counts the four fields in Save's order: two integers and two strings, alternating.
        nLength += Serializer.GetIntLength(nErrorCode);
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
        nLength += Serializer.GetIntLength(nReqType);
        nLength += Serializer.GetStringLength(strNickName, string.Empty);
        
        return nLength;        
    }

    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        // Integers and strings alternate, so any change to the order has to be made in GetLength
        // and Load as well.
        Serializer.SaveInt( stream, nErrorCode );
        Serializer.SaveString( stream, strErrorMessage, string.Empty );
        Serializer.SaveInt( stream, nReqType );
        Serializer.SaveString( stream, strNickName, string.Empty );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // Throws before the payload is touched, so a failed Load leaves every field unchanged.
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Update_NickName_Ans.Load() - Invalid message identifier");
            }
        }
        
        // Reads back in the same order Save wrote: error code, message, request type, nickname.
        nErrorCode = Serializer.LoadInt( stream );
        strErrorMessage = Serializer.LoadString( stream, string.Empty );
        nReqType = Serializer.LoadInt( stream );
        strNickName = Serializer.LoadString( stream, string.Empty );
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
