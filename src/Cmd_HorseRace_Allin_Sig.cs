/*
 * Carries one int ticket count as a notification: an optional 4-byte big-endian message ID header,
 * then the count. GetLength, Save and Load share the same sub-message flag test, so the header is
 * counted, written and expected together or not at all.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 即得豪礼赛马券数量变化通知
/// 
public sealed class Cmd_HorseRace_Allin_Sig : IMessage
{
    public const int nMsgID = 241862874;

    private bool bSubMessageFlag;

    public int nRechargeTicketCount;                                                       // 赛马卷数量

    public Cmd_HorseRace_Allin_Sig()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Allin_Sig";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Added after the header test so the total matches Save, which writes the count last.
        nLength += XDR.Translator.Serializer.GetIntLength(nRechargeTicketCount);                                       // 赛马卷数量
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nRechargeTicketCount);                                       // 赛马卷数量
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                // Thrown before nRechargeTicketCount is assigned, so a rejected stream leaves the
                // previous count unchanged.
                throw new XDR.XDRException("Cmd_HorseRace_Allin_Sig.Load() - Invalid message identifier");
            }
        }
        nRechargeTicketCount = XDR.Translator.Serializer.LoadInt(stream);                                       // 赛马卷数量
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
