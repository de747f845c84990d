/*
 * Serializes a reply that carries four 64-bit values and a text field. GetLength, Save and Load
 * handle the fields in one fixed order: the optional header ID, then llConnID, llPacketID,
 * llSendTime, llCommunityTime and strText. Adding or moving a field means changing all three
 * methods together. When the sub-message flag is set, all three skip the header.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class TestProtocolAns : IMessage
{
    public const int	nMsgID = 122718858;
    private bool        bSubMessageFlag = false;
    public long	llConnID;
    public long	llPacketID;
    public long	llSendTime;
    public long	llCommunityTime;
    public string strText;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "TestProtocolAns";
    }

    public override int GetLength()
    {
        int size = 0;
        // The header counts only when the flag is false; keep this test matching the ones in Save
        // and Load.
        if (false == this.bSubMessageFlag)
        {
        size += Serializer.GetIntLength(nMsgID);
        }

        size += Serializer.GetLongLength(llConnID);
        size += Serializer.GetLongLength(llPacketID);
        size += Serializer.GetLongLength(llSendTime);
        size += Serializer.GetLongLength(llCommunityTime);
        size += Serializer.GetStringLength(strText, String.Empty);
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveLong(stream, llConnID);
        Serializer.SaveLong(stream, llPacketID);
        Serializer.SaveLong(stream, llSendTime);
        Serializer.SaveLong(stream, llCommunityTime);
        Serializer.SaveString(stream, strText, String.Empty);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == this.bSubMessageFlag)
        {
            // The ID is converted from big-endian before the comparison; a different ID throws
            // before any field is read, so the fields keep their earlier values.
            int msgid_XDR_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid_XDR_ != nMsgID)
            {
                throw new XDRException("TestProtocolAns.Load() - Invalid message identifier");
            }
        }
        
        llConnID = Serializer.LoadLong(stream);
        llPacketID = Serializer.LoadLong(stream);
        llSendTime = Serializer.LoadLong(stream);
        llCommunityTime = Serializer.LoadLong(stream);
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
