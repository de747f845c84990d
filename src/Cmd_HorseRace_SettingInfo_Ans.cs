/*
 * Returns a nested HorseRace_MasterVerifyInfo, followed by a counted list of HorseRace_SettingInfo
 * entries. The nested info goes through the serializer's message helpers, and the list is a 4-byte
 * big-endian count plus each element. Load refills the existing MasterVerifyInfo object in place
 * but replaces the list contents with new instances.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

using XDR;

/// 
/// 获取各种设置应答
/// 
public sealed class Cmd_HorseRace_SettingInfo_Ans : IMessage
{
    public const int nMsgID = 16308890;

    private bool bSubMessageFlag;

    public HorseRace_MasterVerifyInfo MasterVerifyInfo = null;                            // 模块认证信息
    public List<HorseRace_SettingInfo> vecSettingInfo = new List<HorseRace_SettingInfo>();

    public Cmd_HorseRace_SettingInfo_Ans()
    {
        bSubMessageFlag = false;
        // Replaces the null initializer so a freshly built answer has an object to pass to the
        // serializer in GetLength and Save.
        MasterVerifyInfo = new HorseRace_MasterVerifyInfo();
        vecSettingInfo = new List<HorseRace_SettingInfo>();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_SettingInfo_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetMessageLength(MasterVerifyInfo);                               // 模块认证信息
        // 4 bytes for the list count, so an empty list encodes as just this count.
        nLength += 4;
        foreach (HorseRace_SettingInfo vecSettingInfo_Elem in vecSettingInfo)
        {
            nLength += XDR.Translator.Serializer.GetMessageLength(vecSettingInfo_Elem);
        }
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveMessage(stream, MasterVerifyInfo);                               // 模块认证信息
        stream.Write(IPAddress.HostToNetworkOrder(vecSettingInfo.Count));
        foreach (HorseRace_SettingInfo vecSettingInfo_Elem in vecSettingInfo)
        {
            XDR.Translator.Serializer.SaveMessage(stream, vecSettingInfo_Elem);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_SettingInfo_Ans.Load() - Invalid message identifier");
            }
        }
        // Decoded into the existing instance rather than a new one, so any reference already held
        // to MasterVerifyInfo sees the new values.
        XDR.Translator.Serializer.LoadMessage(stream, MasterVerifyInfo);                               // 模块认证信息
        // Cleared before reading so entries from an earlier load do not remain ahead of the new
        // ones.
        vecSettingInfo.Clear();
        int nVecSettingInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or less skips the loop and leaves the list empty.
        for (int i=0;i<nVecSettingInfoSize;i++)
        {
            HorseRace_SettingInfo vecSettingInfo_Inst = new HorseRace_SettingInfo();
            XDR.Translator.Serializer.LoadMessage(stream, vecSettingInfo_Inst);
            vecSettingInfo.Add(vecSettingInfo_Inst);
        }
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
