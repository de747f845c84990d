/*
 * Requests settings by sending one nested HorseRace_MasterVerifyInfo after the optional big-endian
 * ID header. The nested part's bytes and length come from the serializer's message helpers.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 获取各种设置
/// 
public sealed class Cmd_HorseRace_SettingInfo_Req : IMessage
{
    public const int nMsgID = 215054858;

    private bool bSubMessageFlag;

    public HorseRace_MasterVerifyInfo MasterVerifyInfo = null;                            // 模块认证信息

    public Cmd_HorseRace_SettingInfo_Req()
    {
        bSubMessageFlag = false;
        // Gives a new request an object to measure and encode, in place of the null field
        // initializer.
        MasterVerifyInfo = new HorseRace_MasterVerifyInfo();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_SettingInfo_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Adds the nested message's length as reported by the serializer, matching the SaveMessage
        // call in Save.
        nLength += XDR.Translator.Serializer.GetMessageLength(MasterVerifyInfo);                               // 模块认证信息
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveMessage(stream, MasterVerifyInfo);                               // 模块认证信息
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_SettingInfo_Req.Load() - Invalid message identifier");
            }
        }
        // Decodes into the instance this request already holds rather than allocating a new one.
        XDR.Translator.Serializer.LoadMessage(stream, MasterVerifyInfo);                               // 模块认证信息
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
