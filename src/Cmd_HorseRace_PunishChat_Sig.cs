using UnityEngine;
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Chat sanction notice. The wire order is a byte type, user number, nickname, remaining time and
/// end time.
/// </summary>
public sealed class Cmd_HorseRace_PunishChat_Sig : XDR.IMessage
{
    /// <summary>
    /// nMsgID
    /// </summary>
    public const int nMsgID = 211939274;

    /// <summary>
    /// Sub message flag
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// 제재 타입
    /// </summary>
    public byte iType = ((byte)0);
    /// <summary>
    /// 대상 유저 번호
    /// </summary>
    public Int64 llUserNo = ((Int64)0);
    /// <summary>
    /// 대상 유저 닉네임
    /// </summary>
    public string strNickName;
    /// <summary>
    /// 제재 시간
    /// </summary>
    public Int64 llRemainTime = ((Int64)0);
    /// <summary>
    /// 제재 종료 날짜
    /// </summary>
    public Int64 llEndTime = ((Int64)0);

    /// <summary>
    /// Constructor of message
    /// </summary>
    public Cmd_HorseRace_PunishChat_Sig()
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
        return "Cmd_HorseRace_PunishChat_Sig";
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

        // iType is a byte on the wire, so it is sized with the byte helper. Widening the field
        // changes the frame layout on both ends.
        nLength += Serializer.GetByteLength(iType);
        nLength += Serializer.GetLongLength(llUserNo);
        // A null nickname goes through the serializer with the empty-string argument, consistent
        // with Save and Load.
        nLength += Serializer.GetStringLength(strNickName, string.Empty);
        nLength += Serializer.GetLongLength(llRemainTime);
        nLength += Serializer.GetLongLength(llEndTime);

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

        // Save order must match GetLength and Load exactly, because fields are positional with no
        // tags.
        Serializer.SaveByte(stream, iType);
        Serializer.SaveLong(stream, llUserNo);
        Serializer.SaveString(stream, strNickName, string.Empty);
        Serializer.SaveLong(stream, llRemainTime);
        Serializer.SaveLong(stream, llEndTime);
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
            // The big-endian ID is converted to host order before it is checked against nMsgID.
            int nLoadedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong ID throws here, so no sanction fields are overwritten from a foreign frame.
            if (nLoadedMsgID != nMsgID) throw new XDRException("Cmd_HorseRace_PunishChat_Sig.Load() - Invalid message identifier");
        }
        
        // Fields are read back in the same byte, long, string, long, long order they were written.
        iType = Serializer.LoadByte(stream);
        llUserNo = Serializer.LoadLong(stream);
        strNickName = Serializer.LoadString(stream, string.Empty);
        llRemainTime = Serializer.LoadLong(stream);
        llEndTime = Serializer.LoadLong(stream);
    }



    /// <summary>
    /// Set as submessage
    /// </summary>
    /// <param name="bSubMessageFlag">Sub message flag</param>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // A nested message omits its own ID, so the flag must match how the outer message wrote
        // it.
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
