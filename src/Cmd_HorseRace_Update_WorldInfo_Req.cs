/*
 * Serializes a world update request as a binary message made of a request type and a world number,
 * both integers. GetLength, Save and Load handle them in that order, after a big-endian nMsgID
 * that appears only while the sub-message flag is false. Load throws XDRException if the leading
 * ID is not nMsgID.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_WorldInfo_Req : IMessage
{
    public const int nMsgID = 220643242;
    /// <summary>
    /// When true, the message is written and read without its leading four-byte ID.
    /// </summary>
    private bool bSubMessageFlag;

    public  int nReqType = 0;
    /// <summary>
    /// Declared as int, not WorldType. A WorldType value must be cast to int to be stored here, and
    /// any int, named in the enum or not, is serialized as it is.
    /// </summary>
    public  int nWorld = 0;

    /// <summary>
    /// World numbers as sent in nWorld, counted from 1 like Update_NickAndWorld_Req's.
    /// </summary>
    public enum WorldType
    {
        Hanoi = 1,
        Scotland = 2,
    }

    public Cmd_HorseRace_Update_WorldInfo_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Update_WorldInfo_Req.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Update_WorldInfo_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // With the flag false, the length is the ID plus two integers.
        nLength += Serializer.GetIntLength(nReqType);
        nLength += Serializer.GetIntLength(nWorld);

        
        return nLength;        
    }

    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        // nReqType goes before nWorld, and Load reads them in the same order.
        Serializer.SaveInt( stream, nReqType );
        Serializer.SaveInt( stream, nWorld );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            // Converted from network order before it is compared with nMsgID. A mismatch means the
            // bytes belong to another message or are out of step.
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Update_WorldInfo_Req.Load() - Invalid message identifier");
            }
        }
        
        nReqType = Serializer.LoadInt( stream );
        // Read as a raw int. Load does not check it against the WorldType values.
        nWorld = Serializer.LoadInt( stream );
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
