/*
 * Serializes a reply that holds only an error code as a binary message. GetLength, Save and Load
 * handle nErrorCode after an optional big-endian message ID, and the ID is present only while the
 * sub-message flag is false. Load throws XDRException if the ID read does not match nMsgID.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_NickAndWorld_Ans : IMessage
{
    public const int nMsgID = 184993386;
    /// <summary>
    /// Decides whether the four-byte ID leads the frame. Both ends must agree on it.
    /// </summary>
    private bool bSubMessageFlag;

    public  int nErrorCode = 0;

    public Cmd_HorseRace_Update_NickAndWorld_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Update_NickAndWorld_Ans.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Update_NickAndWorld_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        // The whole payload is this one integer, so the frame is just the ID plus nErrorCode.
        nLength += Serializer.GetIntLength(nErrorCode);
        
        return nLength;        
    }

    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveInt( stream, nErrorCode );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            // Checked before nErrorCode is read, so a wrong ID leaves the previous error code in
            // place.
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Update_NickAndWorld_Ans.Load() - Invalid message identifier");
            }
        }
        
        nErrorCode = Serializer.LoadInt( stream );
    }
    
    /// <summary>
    /// Set it before sizing, saving or loading, because all three branch on it.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
