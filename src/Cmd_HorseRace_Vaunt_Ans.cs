/*
 * Answers a vaunt request with three ints, the error code, carrot total and gem total, after the
 * optional 4-byte big-endian message ID. Save and Load use the int helpers for all three fields in
 * the same order, and the header check in Load runs before any field is set.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 喊话应答
/// 
public sealed class Cmd_HorseRace_Vaunt_Ans : IMessage
{
    public const int nMsgID = 98131018;

    private bool bSubMessageFlag;

    /// <summary>
    /// Only 0 is described as success; Load passes any value through unchecked.
    /// </summary>
    public int nErrorCode;                                                                 // 错误码，0表示成功，
    public int nCarrot;                                                                    // 当前总胡萝卜
    public int nGem;                                                                       // 当前总钻石

    public Cmd_HorseRace_Vaunt_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Vaunt_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // These three terms must stay in the same order and number as the Save and Load calls.
        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);                                       // 错误码，0表示成功，
        nLength += XDR.Translator.Serializer.GetIntLength(nCarrot);                                       // 当前总胡萝卜
        nLength += XDR.Translator.Serializer.GetIntLength(nGem);                                       // 当前总钻石
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);                                       // 错误码，0表示成功，
        XDR.Translator.Serializer.SaveInt(stream, nCarrot);                                       // 当前总胡萝卜
        XDR.Translator.Serializer.SaveInt(stream, nGem);                                       // 当前总钻石
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                // Thrown before any field is read, so a wrong ID leaves the error code and both
                // totals unchanged.
                throw new XDR.XDRException("Cmd_HorseRace_Vaunt_Ans.Load() - Invalid message identifier");
            }
        }
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);                                       // 错误码，0表示成功，
        nCarrot = XDR.Translator.Serializer.LoadInt(stream);                                       // 当前总胡萝卜
        nGem = XDR.Translator.Serializer.LoadInt(stream);                                       // 当前总钻石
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
