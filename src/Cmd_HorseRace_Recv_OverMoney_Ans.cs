using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Answer to an overflow claim. It carries an error code and message, then counts and amounts.
/// These are the status answer's fields with llRecvMoney inserted after llOverMoney, and without
/// the bool.
/// </summary>
public sealed class Cmd_HorseRace_Recv_OverMoney_Ans : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 20356458;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// nErrorCode
    /// </summary>
    public Int32 nErrorCode = ((Int32)0);
    /// <summary>
    /// strErrorMessage
    /// </summary>
    public string strErrorMessage;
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
    /// 이번에 받은 초과보상 금액
    /// </summary>
    public Int64 llRecvMoney = ((Int64)0);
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
    public Cmd_HorseRace_Recv_OverMoney_Ans()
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
        return "Cmd_HorseRace_Recv_OverMoney_Ans";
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

        // The error fields lead the frame, so a reader always sees them before the reward values.
        nLength += Serializer.GetIntLength(nErrorCode);
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
        nLength += Serializer.GetIntLength(nRecvCount);
        nLength += Serializer.GetIntLength(nMaxRecvCount);
        nLength += Serializer.GetLongLength(llOverMoney);
        // llRecvMoney sits between llOverMoney and llRemainMoney. Its position must match Save and
        // Load.
        nLength += Serializer.GetLongLength(llRecvMoney);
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

        // Write order is int, string, int, int, then four longs, identical to GetLength.
        Serializer.SaveInt(stream, nErrorCode);
        // A null error message is serialized using the empty-string argument.
        Serializer.SaveString(stream, strErrorMessage, string.Empty);
        Serializer.SaveInt(stream, nRecvCount);
        Serializer.SaveInt(stream, nMaxRecvCount);
        Serializer.SaveLong(stream, llOverMoney);
        Serializer.SaveLong(stream, llRecvMoney);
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
            // A wrong ID throws before the error code or any amount is read.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Recv_OverMoney_Ans.Load() - Invalid message identifier");
        }
        
        // Fields are read back in the same order Save wrote them. Reordering the longs mixes up
        // amounts.
        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, string.Empty);
        nRecvCount = Serializer.LoadInt(stream);
        nMaxRecvCount = Serializer.LoadInt(stream);
        llOverMoney = Serializer.LoadLong(stream);
        llRecvMoney = Serializer.LoadLong(stream);
        llRemainMoney = Serializer.LoadLong(stream);
        llOverMoneyTime = Serializer.LoadLong(stream);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, the ID is skipped in length, save and load alike.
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
