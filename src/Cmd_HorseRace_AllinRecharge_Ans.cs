/*
 * Encodes the server's answer to the ticket recharge request as one int error code, one long
 * ticket total and three int counters. GetLength, Save and Load visit the fields in the same
 * order, so that order alone defines the byte layout. When the sub-message flag is clear, a 4-byte
 * message ID header comes first, and Load throws an XDRException if it reads any other ID.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 赛马卷即得豪礼充值应答
/// 
public sealed class Cmd_HorseRace_AllinRecharge_Ans : IMessage
{
    /// <summary>
    /// Load compares the incoming header against this constant, so sender and receiver must hold
    /// the same value.
    /// </summary>
    public const int nMsgID = 169495674;

    /// <summary>
    /// When true, the ID header is left out of GetLength, Save and Load alike. Both sides must
    /// agree on it, or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;

    public int nErrorCode;                                                                 // 错误码，0表示成功
    public long llHorseTicket;                                                            // 充值赛马卷后，携带的赛马卷数量
    public int nRechargeTicketCount;                                                       // 充值卷数量
    public int nTodayRechargeCount;                                                        // 今日已领取赛马卷数量
    public int nTodayMaxRechargeCount;                                                     // 今日可领取赛马卷数量

    public Cmd_HorseRace_AllinRecharge_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_AllinRecharge_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        // Counts the header only when Save will write it, mirroring the same test there.
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);                                       // 错误码，0表示成功
        nLength += XDR.Translator.Serializer.GetLongLength(llHorseTicket);                                         // 充值赛马卷后，携带的赛马卷数量
        nLength += XDR.Translator.Serializer.GetIntLength(nRechargeTicketCount);                                       // 充值卷数量
        nLength += XDR.Translator.Serializer.GetIntLength(nTodayRechargeCount);                                       // 今日已领取赛马卷数量
        nLength += XDR.Translator.Serializer.GetIntLength(nTodayMaxRechargeCount);                                       // 今日可领取赛马卷数量
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // BinaryWriter writes ints little-endian, so on a little-endian host
            // HostToNetworkOrder makes the header land in big-endian byte order. Load reverses
            // this with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);                                       // 错误码，0表示成功
        XDR.Translator.Serializer.SaveLong(stream, llHorseTicket);                                         // 充值赛马卷后，携带的赛马卷数量
        XDR.Translator.Serializer.SaveInt(stream, nRechargeTicketCount);                                       // 充值卷数量
        XDR.Translator.Serializer.SaveInt(stream, nTodayRechargeCount);                                       // 今日已领取赛马卷数量
        XDR.Translator.Serializer.SaveInt(stream, nTodayMaxRechargeCount);                                       // 今日可领取赛马卷数量
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throwing here happens before any field is assigned, so a rejected stream leaves the
            // previous values in place.
            if (nReadMsgID != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_AllinRecharge_Ans.Load() - Invalid message identifier");
            }
        }
        // Fields are read in exactly the order Save writes them; reordering one side alone shifts
        // every later value.
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);                                       // 错误码，0表示成功
        llHorseTicket = XDR.Translator.Serializer.LoadLong(stream);                                         // 充值赛马卷后，携带的赛马卷数量
        nRechargeTicketCount = XDR.Translator.Serializer.LoadInt(stream);                                       // 充值卷数量
        nTodayRechargeCount = XDR.Translator.Serializer.LoadInt(stream);                                       // 今日已领取赛马卷数量
        nTodayMaxRechargeCount = XDR.Translator.Serializer.LoadInt(stream);                                       // 今日可领取赛马卷数量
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
