/*
 * Serializes a request that carries a nickname and a world number as a binary message. GetLength,
 * Save and Load all handle the string first and then the integer, after a big-endian message ID
 * that is present only while the sub-message flag is false. Load throws XDRException when the
 * leading ID is not nMsgID.
 */
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Update_NickAndWorld_Req : IMessage
{
    public const int nMsgID = 94202650;
    /// <summary>
    /// When true, the message is written and read without its leading ID. Writer and reader must
    /// agree on it.
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// The constructor does not set it, so it stays null until it is assigned or loaded. Every
    /// Serializer string call also passes string.Empty as a second argument.
    /// </summary>
    public  string strNickName;
    /// <summary>
    /// Starts at 0 unless assigned or loaded.
    /// </summary>
    public  int nWorld = 0;

    public Cmd_HorseRace_Update_NickAndWorld_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_Update_NickAndWorld_Req.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Update_NickAndWorld_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        nLength += Serializer.GetStringLength(strNickName, string.Empty);
        nLength += Serializer.GetIntLength(nWorld);
        
        return nLength;        
    }

    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        // The string goes before the integer. Load reads them in the same order, so swapping these
        // two lines alone would garble both fields.
        Serializer.SaveString( stream, strNickName, string.Empty );
        Serializer.SaveInt( stream, nWorld );
    }

    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            // A mismatch throws before either field is overwritten.
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_Update_NickAndWorld_Req.Load() - Invalid message identifier");
            }
        }
        
        strNickName = Serializer.LoadString( stream, string.Empty );
        // Read last, after LoadString has moved the stream past the nickname.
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
