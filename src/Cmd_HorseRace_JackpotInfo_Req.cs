//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 잭팟관련정보요청
/// </summary>
public sealed class Cmd_HorseRace_JackpotInfo_Req : IMessage
{
    /// <summary>
    /// Identifier for the jackpot info request; the message carries no fields beyond it.
    /// </summary>
    public const int nMsgID	= 111675514;
    private bool bSubMessageFlag;

    public Cmd_HorseRace_JackpotInfo_Req()
    {
        bSubMessageFlag = false;
    }

    // Get message identifier
    public override int GetID()
    {
        return nMsgID;
    }

    // Get message name
    public override string GetName()
    {
        return "Cmd_HorseRace_JackpotInfo_Req";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        // As a nested message this body has zero length, since the identifier is the only thing it
        // would write.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        // Nothing follows the identifier, so a top-level request is a single big-endian int.
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The identifier check is the only validation this message can do, since it has no
            // payload.
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_JackpotInfo_Req.Load() - Invalid message identifier");
        }   
    }

    // Set message flag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Check message flag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
