/*
 * Returns an error code, an error message and a variable-length list of HorseRace_LikeInfo
 * entries. After the optional big-endian ID header, the list is encoded as a 4-byte big-endian
 * element count, followed by each element through the serializer's message helpers. GetLength
 * therefore adds 4 for the count plus each element's own length. Load rebuilds the list, creating
 * one new HorseRace_LikeInfo for each counted entry.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;

using XDR;

/// 
/// 获取拔头筹信息应答
/// 
public sealed class Cmd_HorseRace_Get_LikeInfo_Ans : IMessage
{
    public const int nMsgID = 204204570;

    private bool bSubMessageFlag;

    public int nErrorCode;                                                                 // 错误码，0表示成功，1玩家游戏数据不能为空
    public string strErrorMessage;                                                        // 错误提示
    public List<HorseRace_LikeInfo> vecLikeInfo = new List<HorseRace_LikeInfo>();

    public Cmd_HorseRace_Get_LikeInfo_Ans()
    {
        bSubMessageFlag = false;
        // Leaves vecLikeInfo non-null after construction, since GetLength and Save read it without
        // a null check.
        vecLikeInfo = new List<HorseRace_LikeInfo>();
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_Get_LikeInfo_Ans";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        nLength += XDR.Translator.Serializer.GetIntLength(nErrorCode);                                       // 错误码，0表示成功，1玩家游戏数据不能为空
        nLength += XDR.Translator.Serializer.GetStringLength(strErrorMessage, string.Empty);                                      // 错误提示
        // Fixed 4 bytes for the count that Save writes with BinaryWriter.Write(int). An empty list
        // still costs these 4 bytes.
        nLength += 4;
        foreach (HorseRace_LikeInfo vecLikeInfo_Elem in vecLikeInfo)
        {
            nLength += XDR.Translator.Serializer.GetMessageLength(vecLikeInfo_Elem);
        }
        return nLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveInt(stream, nErrorCode);                                       // 错误码，0表示成功，1玩家游戏数据不能为空
        XDR.Translator.Serializer.SaveString(stream, strErrorMessage, string.Empty);                                      // 错误提示
        // The count goes first so Load knows how many elements to read. With 3 entries, the bytes
        // are a big-endian 3 followed by the three encoded entries.
        stream.Write(IPAddress.HostToNetworkOrder(vecLikeInfo.Count));
        foreach (HorseRace_LikeInfo vecLikeInfo_Elem in vecLikeInfo)
        {
            XDR.Translator.Serializer.SaveMessage(stream, vecLikeInfo_Elem);
        }
    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nReadMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nReadMsgID != nMsgID)
            {
                throw new XDR.XDRException("Cmd_HorseRace_Get_LikeInfo_Ans.Load() - Invalid message identifier");
            }
        }
        nErrorCode = XDR.Translator.Serializer.LoadInt(stream);                                       // 错误码，0表示成功，1玩家游戏数据不能为空
        strErrorMessage = XDR.Translator.Serializer.LoadString(stream, string.Empty);                                      // 错误提示
        // Clearing first makes Load replace, rather than append to, entries left from an earlier
        // load into the same instance.
        vecLikeInfo.Clear();
        int nVecLikeInfoSize = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of 0 or any negative value runs no iterations and leaves the list empty.
        for (int i=0;i<nVecLikeInfoSize;i++)
        {
            HorseRace_LikeInfo vecLikeInfo_Inst = new HorseRace_LikeInfo();
            XDR.Translator.Serializer.LoadMessage(stream, vecLikeInfo_Inst);
            vecLikeInfo.Add(vecLikeInfo_Inst);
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
