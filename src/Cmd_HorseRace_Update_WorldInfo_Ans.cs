/*
 * Serializes the reply to a world update as a binary message made of an error code, an error
 * message and three integers. GetLength, Save and Load all follow that order, after a big-endian
 * nMsgID that is present only while the sub-message flag is false. Load throws XDRException on an
 * ID mismatch, before it changes any field.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_WorldInfo_Ans : IMessage
{
    public const int nMsgID = 108157162;
    /// <summary>
    /// Decides whether the four-byte ID is written and expected. The writer and the reader must
    /// match.
    /// </summary>
    private bool bSubMessageFlag;

    public  int nErrorCode = 0;
    /// <summary>
    /// The only variable-length field. It stays null until it is assigned or loaded.
    /// </summary>
    public  string strErrorMessage;
    public  int nReqType = 0;
    /// <summary>
    /// A plain int, so nothing in this class limits which values it may hold.
    /// </summary>
    public  int nWorld = 0;
    /// <summary>
    /// Serialized last. It is added, written and read after nWorld in every one of the three
    /// methods.
    /// </summary>
    public  int nGem = 0;


    public Cmd_HorseRace_Update_WorldInfo_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Update_WorldInfo_Ans.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Update_WorldInfo_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // Counts one string and four integers, in Save's order.
        nLength += Serializer.GetIntLength(nErrorCode);
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
        nLength += Serializer.GetIntLength(nReqType);
        nLength += Serializer.GetIntLength(nWorld);
        nLength += Serializer.GetIntLength(nGem);
        
        return nLength;        
    }

    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        // The error string sits between two integers, so its length decides where nReqType, nWorld
        // and nGem begin when reading.
        Serializer.SaveInt( stream, nErrorCode );
        Serializer.SaveString( stream, strErrorMessage, string.Empty );
        Serializer.SaveInt( stream, nReqType );
        Serializer.SaveInt( stream, nWorld );
        Serializer.SaveInt( stream, nGem );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            // Throws before any field is read, leaving the earlier values in place.
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Update_WorldInfo_Ans.Load() - Invalid message identifier");
            }
        }
        
        // Must match Save exactly. Reading nGem before nWorld, for example, would swap their
        // values without any error.
        nErrorCode = Serializer.LoadInt( stream );
        strErrorMessage = Serializer.LoadString( stream, string.Empty );
        nReqType = Serializer.LoadInt( stream );
        nWorld = Serializer.LoadInt( stream );
        nGem = Serializer.LoadInt( stream );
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
