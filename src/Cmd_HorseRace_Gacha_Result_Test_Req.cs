/*
 * Sends one int spin type as a test request: an optional 4-byte big-endian message ID header, then
 * the spin type. All three encoding methods follow the same field order and the same sub-message
 * flag test.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 请求直接返回单次奖励（测试）
/// 
public sealed class Cmd_HorseRace_Gacha_Result_Test_Req : IMessage
{
    public const int nMsgID = 262440538;

    private bool bSubMessageFlag;

    /// <summary>
    /// Serialized as it stands; nothing here limits it to 0 or 1, so any int reaches the stream.
    /// </summary>
    public int nSpinType;                                                                  // 转盘类型，0或者1

    public Cmd_HorseRace_Gacha_Result_Test_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Gacha_Result_Test_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetIntLength(nSpinType);                                       // 转盘类型，0或者1
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nSpinType);                                       // 转盘类型，0或者1
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_Gacha_Result_Test_Req.Load() - Invalid message identifier");
            }
        }
        // Read only after the header check passes, so a wrong ID leaves the old spin type
        // untouched.
        nSpinType = XDR.Translator.Serializer.LoadInt(stream);                                       // 转盘类型，0或者1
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
