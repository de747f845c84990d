using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Overflow-reward status answer. The wire order is the bool flag, two int counts, then three
/// longs.
/// </summary>
public sealed class Cmd_HorseRace_OverMoney_Info_Ans : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 125811450;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// 초과 보상 보상이 존재하는 지 여부
    /// </summary>
    public bool bHaveOverMoney = false;
    /// <summary>
    /// 받았던 초과 보상 횟수
    /// </summary>
    public Int32 nRecvCount = ((Int32)0);
    /// <summary>
    /// 받을 수 있는 횟수
    /// </summary>
    public Int32 nMaxRecvCount = ((Int32)0);
    /// <summary>
    /// 초과 보상(DB캐쉬로 변경동 시 빠질 수 있음)
    /// </summary>
    public Int64 llOverMoney = ((Int64)0);
    /// <summary>
    /// 보상 받지 않은 잔액
    /// </summary>
    public Int64 llRemainMoney = ((Int64)0);
    /// <summary>
    /// 보상시작 시간
    /// </summary>
    public Int64 llOverMoneyTime = ((Int64)0);

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_OverMoney_Info_Ans()
    {
        bSubMessageFlag = false;
    }

    /// <summary>
    /// Get message ID
    /// </summary>
    /// <returns>Message ID</returns>
    public override int GetID()
    {
        return nMsgID;
    }
	
    /// <summary>
    /// Get message name
    /// </summary>
    /// <returns>Message name</returns>
    public override string GetName()
    {
        return "Cmd_HorseRace_OverMoney_Info_Ans";
    }





    /// <summary>
    /// Get message length
    /// </summary>
    /// <returns>Length</returns>
    public override int GetLength()
    {
        int nLength = 0;

        // if it's mot a submessage add the message ID
        if (false == bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);

        // The bool is sized by its own helper before the ints. The order must mirror Save and
        // Load.
        nLength += Serializer.GetBooleanLength(bHaveOverMoney);
        nLength += Serializer.GetIntLength(nRecvCount);
        nLength += Serializer.GetIntLength(nMaxRecvCount);
        // The three long fields follow the two ints. Reordering them silently swaps amounts
        // between fields on the other side.
        nLength += Serializer.GetLongLength(llOverMoney);
        nLength += Serializer.GetLongLength(llRemainMoney);
        nLength += Serializer.GetLongLength(llOverMoneyTime);

        return nLength;
    }

    /// <summary>
    /// Save data to stream
    /// </summary>
    /// <param name="stream">BinaryWriter</param>
    public override void Save(BinaryWriter stream)
    {
        // if it's mot a submessage add the message ID
        if (false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Write order is bool, int, int, long, long, long, and it must match GetLength and Load.
        Serializer.SaveBoolean(stream, bHaveOverMoney);
        Serializer.SaveInt(stream, nRecvCount);
        Serializer.SaveInt(stream, nMaxRecvCount);
        Serializer.SaveLong(stream, llOverMoney);
        Serializer.SaveLong(stream, llRemainMoney);
        Serializer.SaveLong(stream, llOverMoneyTime);
    }

    /// <summary>
    /// Load data from stream
    /// </summary>
    /// <param name="stream">BinaryReader</param>
    public override void Load(BinaryReader stream)
    {
        // if it's mot a submessage read and validate message ID
        if (false == bSubMessageFlag)
        {
            // The ID is converted from network byte order before it is compared.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong ID throws before any reward value is read, so earlier values stay in place.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_OverMoney_Info_Ans.Load() - Invalid message identifier");
        }
        
        // Reads follow the same bool, int, int, long, long, long order as Save.
        bHaveOverMoney = Serializer.LoadBoolean(stream);
        nRecvCount = Serializer.LoadInt(stream);
        nMaxRecvCount = Serializer.LoadInt(stream);
        llOverMoney = Serializer.LoadLong(stream);
        llRemainMoney = Serializer.LoadLong(stream);
        llOverMoneyTime = Serializer.LoadLong(stream);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, no ID is written or expected for this nested message.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    /// <summary>
    /// 서브 메시지인지를 리턴한다.
    /// </summary>
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
