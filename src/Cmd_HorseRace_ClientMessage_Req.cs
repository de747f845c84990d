/*
 * Serializes one text field as a network message. Save writes an optional big-endian header ID and
 * then the string, and Load reads them back in the same order, rejecting a mismatched ID.
 * GetLength sums the same pieces so a caller can size a buffer first. The sub-message flag drops
 * the header from all three methods together, so the writer and the reader must set it the same
 * way.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_ClientMessage_Req : IMessage
{
    public const int	nMsgID = 145609354;
    private bool        bSubMessageFlag = false;
    public string strText;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_ClientMessage_Req";
    }

    public override int GetLength()
    {
        int size = 0;
        if (false == this.bSubMessageFlag)
        {
        size += Serializer.GetIntLength(nMsgID);
        }

        // The same String.Empty argument is passed to Save and Load, which keeps the three methods
        // in step.
        size += Serializer.GetStringLength(strText, String.Empty);
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveString(stream, strText, String.Empty);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == this.bSubMessageFlag)
        {
            int msgid_XDR_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid_XDR_ != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_ClientMessage_Req.Load() - Invalid message identifier");
            }
        }
        
        strText = Serializer.LoadString(stream, String.Empty);

    }
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
