//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 말과표교환요청
/// </summary>
public sealed class Cmd_HorseRace_Exchange_HorseTicket_Req : IMessage
{
    /// <summary>
    /// Identifier for the ticket exchange request; checked against the stream on Load.
    /// </summary>
    public const int nMsgID	= 209194314;
    private bool bSubMessageFlag;

    // 말과표
    public long llHorseTicket;
    public Cmd_HorseRace_Exchange_HorseTicket_Req()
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
        return "Cmd_HorseRace_Exchange_HorseTicket_Req";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        // The only payload is one long, so a top-level message is the identifier plus this long's
        // serialized length.
        nSize += Serializer.GetLongLength(llHorseTicket);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Written after the identifier; Load reads it back at the same position, so no other field
        // may be inserted before it without changing both sides.
        Serializer.SaveLong(stream, llHorseTicket);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Exchange_HorseTicket_Req.Load() - Invalid message identifier");
        }   

        // Overwrites any previous value, so reusing an instance for a second Load leaves no stale
        // ticket count.
        llHorseTicket = Serializer.LoadLong(stream);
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
