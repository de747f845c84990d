/*
 * Serializes a request that carries a connection ID, a test type, a packet ID, a send time and
 * text. Its layout differs from TestProtocolAns: nTestType is a 32-bit int placed between llConnID
 * and llPacketID, and there is no llCommunityTime. GetLength, Save and Load must list the fields
 * in the same sequence, because Load reads them purely by position.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class TestProtocolReq : IMessage
{
    public const int	nMsgID = 140051738;
    private bool        bSubMessageFlag = false;
    public long	llConnID;
    public int	nTestType;
    public long	llPacketID;
    public long	llSendTime;
    public string strText;

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "TestProtocolReq";
    }

    public override int GetLength()
    {
        int size = 0;
        if (false == this.bSubMessageFlag)
        {
        size += Serializer.GetIntLength(nMsgID);
        }

        size += Serializer.GetLongLength(llConnID);
        // nTestType is an int, so it uses the int length, save and load helpers rather than the
        // long ones.
        size += Serializer.GetIntLength(nTestType);
        size += Serializer.GetLongLength(llPacketID);
        size += Serializer.GetLongLength(llSendTime);
        size += Serializer.GetStringLength(strText, String.Empty);
        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == this.bSubMessageFlag)
        {
            // HostToNetworkOrder makes the four header bytes big-endian, which matches the
            // NetworkToHostOrder read in Load.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveLong(stream, llConnID);
        Serializer.SaveInt(stream, nTestType);
        Serializer.SaveLong(stream, llPacketID);
        Serializer.SaveLong(stream, llSendTime);
        Serializer.SaveString(stream, strText, String.Empty);
    }

    public override void Load(BinaryReader stream)
    {
        if (false == this.bSubMessageFlag)
        {
            int msgid_XDR_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid_XDR_ != nMsgID)
            {
                throw new XDRException("TestProtocolReq.Load() - Invalid message identifier");
            }
        }
        
        llConnID = Serializer.LoadLong(stream);
        nTestType = Serializer.LoadInt(stream);
        llPacketID = Serializer.LoadLong(stream);
        llSendTime = Serializer.LoadLong(stream);
        strText = Serializer.LoadString(stream, String.Empty);

    }
    /// <summary>
    /// Set this before GetLength, Save or Load. If the flag differs between the writer and the
    /// reader, Load treats header bytes as llConnID, or field bytes as the header.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
