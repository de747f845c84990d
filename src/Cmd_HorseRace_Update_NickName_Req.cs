/*
 * Serializes a nickname update request as a binary message made of a request type and a nickname.
 * GetLength, Save and Load handle the integer before the string, after a big-endian nMsgID that
 * appears only while the sub-message flag is false. Load rejects a wrong ID with XDRException.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_NickName_Req : IMessage
{
    public const int nMsgID = 131072170;
    /// <summary>
    /// When true, the leading ID is skipped on both write and read. Both ends must use the same
    /// value.
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// Written as a plain int, with no range check in this class.
    /// </summary>
    public  int nReqType = 0;
    /// <summary>
    /// The constructor leaves it null. Serializer string calls pair it with string.Empty as a
    /// second argument.
    /// </summary>
    public  string strNickName;

    public Cmd_HorseRace_Update_NickName_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Update_NickName_Req.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Update_NickName_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // The integer is sized before the string, matching Save.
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
        
        // The integer goes before the string, the reverse of the Check_NickName and NickAndWorld
        // requests. Code that reads these messages cannot share one field order.
        Serializer.SaveInt( stream, nReqType );
        Serializer.SaveString( stream, strNickName, string.Empty );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            // The ID is converted from network order before it is compared with nMsgID.
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Update_NickName_Req.Load() - Invalid message identifier");
            }
        }
        
        // Reads the request type and then the nickname, mirroring Save.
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
