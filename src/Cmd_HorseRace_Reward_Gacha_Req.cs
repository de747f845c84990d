/*
 * Encodes the spin reward claim request with no fields. The message is just the 4-byte big-endian
 * ID header, or empty when the sub-message flag is set.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 玩家领取转盘奖励请求
/// 
public sealed class Cmd_HorseRace_Reward_Gacha_Req : IMessage
{
    public const int nMsgID = 218050234;

    private bool bSubMessageFlag;

    public Cmd_HorseRace_Reward_Gacha_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Reward_Gacha_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Returns the header's int length when the flag is clear, and 0 when it is set.
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                // Load only validates the header here; a mismatch throws XDRException.
                throw new XDR.XDRException("Cmd_HorseRace_Reward_Gacha_Req.Load() - Invalid message identifier");
            }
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
