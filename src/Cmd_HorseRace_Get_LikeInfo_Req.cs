/*
 * Asks for like info about one player. It sends a single long user number after the optional
 * 4-byte big-endian message ID header, and checks that header on Load.
 */
using System.IO;
using System.Net;

using XDR;

/// 
/// 获取拔头筹信息
/// 
public sealed class Cmd_HorseRace_Get_LikeInfo_Req : IMessage
{
    public const int nMsgID = 135579450;

    private bool bSubMessageFlag;

    public long llTargetUserNo;                                                           // 玩家id

    public Cmd_HorseRace_Get_LikeInfo_Req()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Get_LikeInfo_Req";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // Uses the long helpers here and in Save and Load; changing the field's type means
        // changing all three together.
        nLength += XDR.Translator.Serializer.GetLongLength(llTargetUserNo);                                         // 玩家id
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, llTargetUserNo);                                         // 玩家id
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
                throw new XDR.XDRException("Cmd_HorseRace_Get_LikeInfo_Req.Load() - Invalid message identifier");
            }
        }
        llTargetUserNo = XDR.Translator.Serializer.LoadLong(stream);                                         // 玩家id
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
