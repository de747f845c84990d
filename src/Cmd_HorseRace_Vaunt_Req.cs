/*
 * Sends a vaunt aimed at one target player as a single long user number. The number is preceded by
 * the 4-byte big-endian message ID unless the sub-message flag is set.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 喊话请求
/// 
public sealed class Cmd_HorseRace_Vaunt_Req : IMessage
{
    public const int nMsgID = 197436922;

    private bool bSubMessageFlag;

    public long llTargetUserNo;                                                           // 目标玩家

    public Cmd_HorseRace_Vaunt_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Vaunt_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The long length must stay in step with SaveLong and LoadLong for the same field.
        nLength += XDR.Translator.Serializer.GetLongLength(llTargetUserNo);                                         // 目标玩家
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, llTargetUserNo);                                         // 目标玩家
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                // Thrown before llTargetUserNo is read, so on failure the request keeps its
                // previous target.
                throw new XDR.XDRException("Cmd_HorseRace_Vaunt_Req.Load() - Invalid message identifier");
            }
        }
        llTargetUserNo = XDR.Translator.Serializer.LoadLong(stream);                                         // 目标玩家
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
