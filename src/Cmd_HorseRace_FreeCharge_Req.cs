//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 무료충전 요청명령
/// </summary>
public sealed class Cmd_HorseRace_FreeCharge_Req : IMessage
{
    /// <summary>
    /// Identifier written first on the wire and checked by Load; sender and receiver must agree on
    /// this value or every Load of this message throws.
    /// </summary>
    public const int nMsgID	= 244840874;
    private bool bSubMessageFlag;

    public Cmd_HorseRace_FreeCharge_Req()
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
        return "Cmd_HorseRace_FreeCharge_Req";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        // When this message is nested inside another, the outer message owns the framing, so the
        // identifier is neither counted nor written nor read.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        // HostToNetworkOrder writes the identifier big-endian so both sides read the same int
        // regardless of platform byte order.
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
            // A mismatched identifier means the stream holds some other message; throwing stops
            // the fields from being read at the wrong offsets.
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_FreeCharge_Req.Load() - Invalid message identifier");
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
