/*
 * Carries a version number and a list of level entries as one message. GetLength, Save and Load
 * walk the fields in the same order: the optional header ID, nVersion, a four-byte element count,
 * then each entry as a nested message. Load rebuilds the list from the stream, so one instance can
 * be loaded more than once.
 */
#pragma warning disable 0168
#pragma warning disable 0219

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_Master_Level_Sig : IMessage
{
    public const int	nMsgID = 2505210;
    private bool        bSubMessageFlag = false;
    public int	nVersion;
    public List<HorseRace_Master_LevelInfo>	vecLevelInfo = new List<HorseRace_Master_LevelInfo>();

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Master_Level_Sig";
    }

    public override int GetLength()
    {
        int size = 0;
        if (false == this.bSubMessageFlag)
        {
        size += Serializer.GetIntLength(nMsgID);
        }

        size += Serializer.GetIntLength(nVersion);
        // These are the four bytes for the element count, which Save writes directly with
        // stream.Write instead of through Serializer.
        size += 4;
        foreach(var item in vecLevelInfo)
        {
            size += Serializer.GetMessageLength(item);
        }

        return size;
    }

    public override void Save(BinaryWriter stream)
    {
        if (false == this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        }

        Serializer.SaveInt(stream, nVersion);
        // The count is written big-endian so Load can read it back with NetworkToHostOrder; for
        // example, three entries go out as the bytes 00 00 00 03.
        stream.Write(IPAddress.HostToNetworkOrder(vecLevelInfo.Count));     
        foreach(var item in this.vecLevelInfo)
        {
            Serializer.SaveMessage(stream, item);
        }

    }

    public override void Load(BinaryReader stream)
    {
        if (false == this.bSubMessageFlag)
        {
            int msgid_XDR_ = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgid_XDR_ != nMsgID)
            {
                throw new XDRException("Cmd_HorseRace_Master_Level_Sig.Load() - Invalid message identifier");
            }
        }
        
        nVersion = Serializer.LoadInt(stream);
        // Clearing first stops entries from an earlier Load from surviving into this one.
        vecLevelInfo.Clear();

        int vecLevelInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or below leaves the list empty.
        for (int i = 0; i < vecLevelInfoSize; i++)
        {
            HorseRace_Master_LevelInfo item = new HorseRace_Master_LevelInfo();
            Serializer.LoadMessage(stream, item);
            vecLevelInfo.Add(item);
        }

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
