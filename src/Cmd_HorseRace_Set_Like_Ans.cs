/*
 * Answers a like request with an error code, an error message string and the player's carrot and
 * gem totals, in that order, after the optional big-endian ID header. The string is the only field
 * whose size depends on its content, so GetLength must be recomputed after strErrorMessage
 * changes.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 玩家拔得头筹设置应答
/// 
public sealed class Cmd_HorseRace_Set_Like_Ans : IMessage
{
    public const int nMsgID = 183790682;

    private bool bSubMessageFlag;

    public int nErrorCode;                                                                 // 错误码，0表示成功
    /// <summary>
    /// GetLength, Save and Load all pass string.Empty as the second argument to the serializer's
    /// string helpers for this field.
    /// </summary>
    public string strErrorMessage;                                                        // 错误提示
    public int nCarrot;                                                                    // 当前玩家总胡萝卜
    public int nGem;                                                                       // 当前玩家总宝石

    public Cmd_HorseRace_Set_Like_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Set_Like_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);                                       // 错误码，0表示成功
        // This term varies with the message text, so the total is valid only for the current
        // string.
        nLength += XDR.Translator.Serializer.GetStringLength(strErrorMessage, string.Empty);                                      // 错误提示
        nLength += XDR.Translator.Serializer.GetIntLength(nCarrot);                                       // 当前玩家总胡萝卜
        nLength += XDR.Translator.Serializer.GetIntLength(nGem);                                       // 当前玩家总宝石
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);                                       // 错误码，0表示成功
        // Written between the error code and the counters. Load reads it at the same position, and
        // any mismatch there misreads both counters.
        XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);                                      // 错误提示
        XDR.Translator.Serializer.SaveInt(stream, nCarrot);                                       // 当前玩家总胡萝卜
        XDR.Translator.Serializer.SaveInt(stream, nGem);                                       // 当前玩家总宝石
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                // Throwing here leaves all four fields with their earlier values.
                throw new XDR.XDRException("Cmd_HorseRace_Set_Like_Ans.Load() - Invalid message identifier");
            }
        }
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);                                       // 错误码，0表示成功
        strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);                                      // 错误提示
        nCarrot = XDR.Translator.Serializer.LoadInt(stream);                                       // 当前玩家总胡萝卜
        nGem = XDR.Translator.Serializer.LoadInt(stream);                                       // 当前玩家总宝石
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
