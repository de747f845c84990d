using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Sanction notice. It carries the user number, nickname, type, date type, end date and message.
/// The wire order is fixed by Save and must match Load and GetLength.
/// </summary>
public sealed class Cmd_HorseRace_Admin_Punish_Sig : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 151831274;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// 제재 당한 사람의 UserNo
    /// </summary>
    public Int64 llPunishUserNo = ((Int64)0);
    /// <summary>
    /// 제재 당한 사람의 NickName (10자 이하일때 생성한다.)
    /// </summary>
    public string strPunishNickName;
    /// <summary>
    /// 1 : 채팅금지
    /// </summary>
    public Int32 nPunishType = ((Int32)0);
    /// <summary>
    /// 제제타입. 1: 종료시간, 2 : 현재부터 N,
    /// </summary>
    public Int32 nPunishDateType = ((Int32)0);
    /// <summary>
    /// 제제 당한 사람의 종료 날짜 (서버시간, 0:계정중지, 1: 7, 2: 15, 3: 30, 4: 90) 일때 사용
    /// </summary>
    public Int64 llPunishEndDate = ((Int64)0);
    /// <summary>
    /// 제재 메시지
    /// </summary>
    public string strPunishMsg;

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_Admin_Punish_Sig()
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
        return "Cmd_HorseRace_Admin_Punish_Sig";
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

        // Long fields and int fields are sized by their own helpers. Swapping a long for an int
        // here without changing Save and Load breaks the frame size.
        nLength += Serializer.GetLongLength(llPunishUserNo);
        // A null nickname is serialized using the empty-string argument, the same as in Save and
        // Load.
        nLength += Serializer.GetStringLength(strPunishNickName, string.Empty);
        nLength += Serializer.GetIntLength(nPunishType);
        nLength += Serializer.GetIntLength(nPunishDateType);
        nLength += Serializer.GetLongLength(llPunishEndDate);
        nLength += Serializer.GetStringLength(strPunishMsg, string.Empty);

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

        Serializer.SaveLong(stream, llPunishUserNo);
        Serializer.SaveString(stream, strPunishNickName, string.Empty);
        Serializer.SaveInt(stream, nPunishType);
        // nPunishDateType decides how llPunishEndDate is read, so the two are written next to each
        // other and must keep this order.
        Serializer.SaveInt(stream, nPunishDateType);
        Serializer.SaveLong(stream, llPunishEndDate);
        Serializer.SaveString(stream, strPunishMsg, string.Empty);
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
            // The ID is converted from network byte order before comparison, matching the
            // big-endian write in Save.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // An unexpected ID throws before any field is touched, leaving previous field values
            // in place.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_Admin_Punish_Sig.Load() - Invalid message identifier");
        }
        
        // The read order must be identical to Save: long, string, int, int, long, string.
        llPunishUserNo = Serializer.LoadLong(stream);
        strPunishNickName = Serializer.LoadString(stream, string.Empty);
        nPunishType = Serializer.LoadInt(stream);
        nPunishDateType = Serializer.LoadInt(stream);
        llPunishEndDate = Serializer.LoadLong(stream);
        strPunishMsg = Serializer.LoadString(stream, string.Empty);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // When true, the message ID is skipped in length, save and load alike. The three must
        // agree, or the nested read goes out of step by one int.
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
