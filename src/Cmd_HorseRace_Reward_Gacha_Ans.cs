/*
 * Reports the result of claiming a spin reward: an int error code, then a long coin total, after
 * the optional big-endian message ID header. All three encoding methods handle nErrorCode before
 * llMoney, and that order fixes the layout.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 玩家领取转盘奖励应答
/// 
public sealed class Cmd_HorseRace_Reward_Gacha_Ans : IMessage
{
    public const int nMsgID = 185744330;

    private bool bSubMessageFlag;

    public int nErrorCode;                                                                 // -1或者101表示失败，0表示成功
    /// <summary>
    /// Carried as a long, unlike the int carrot and gem totals in other answers, so the long
    /// helpers are used for it in GetLength, Save and Load.
    /// </summary>
    public long llMoney;                                                                  // 当前所有金币数量

    public Cmd_HorseRace_Reward_Gacha_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Reward_Gacha_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);                                       // -1或者101表示失败，0表示成功
        nLength += XDR.Translator.Serializer.GetLongLength(llMoney);                                         // 当前所有金币数量
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);                                       // -1或者101表示失败，0表示成功
        XDR.Translator.Serializer.SaveLong(stream, llMoney);                                         // 当前所有金币数量
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_Reward_Gacha_Ans.Load() - Invalid message identifier");
            }
        }
        // Nothing here checks the code against -1, 101 or 0; the caller must interpret it after
        // Load returns.
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);                                       // -1或者101表示失败，0表示成功
        llMoney = XDR.Translator.Serializer.LoadLong(stream);                                         // 当前所有金币数量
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
