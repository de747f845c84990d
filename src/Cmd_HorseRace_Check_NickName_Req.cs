/*
 * Serializes a request holding one nickname string as a binary message. GetLength sizes it, Save
 * writes it and Load reads it back, and all three must walk the same fields in the same order.
 * When the sub-message flag is false, the frame begins with nMsgID as a big-endian 32-bit integer,
 * and Load throws XDRException if it finds any other ID there.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Check_NickName_Req : IMessage
{
    public const int nMsgID = 134336746;
    /// <summary>
    /// False for a standalone message, which carries its ID in front; true when the message is
    /// embedded in another, and then the ID is neither written nor expected. Writer and reader must
    /// use the same setting, or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;

    public  string strNickName;

    public Cmd_HorseRace_Check_NickName_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Check_NickName_Req.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Check_NickName_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // Must list the same fields as Save, or a buffer sized from this count will not match the
        // bytes written.
        nLength += Serializer.GetStringLength(strNickName, string.Empty);
        
        return nLength;        
    }

    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveString( stream, strNickName, string.Empty );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            // Read back through NetworkToHostOrder, so the big-endian bytes Save produced turn
            // into nMsgID again. A different value means the stream holds another message type or
            // is out of step.
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Check_NickName_Req.Load() - Invalid message identifier");
            }
        }
        
        // Read only after the ID check has passed, so the stream position is already past the four
        // ID bytes.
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
