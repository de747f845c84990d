//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System;
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 사용자 잭팟당첨정보
/// </summary>
public sealed class HorseRace_User_JackpotPrizeInfo : IMessage
{
    /// <summary>
    /// Identifier used when this prize info is sent on its own; when nested the parent's
    /// sub-message flag decides whether it is written.
    /// </summary>
    public const int nMsgID	= 134719610;
    private bool bSubMessageFlag;

    /// <summary>
    /// Per the server's convention, a ticket with no winner carries zero for user number and
    /// amounts and an empty nickname.
    /// </summary>
    public int nPrizeTicketNo;             // 당첨티켓번호
    // 당첨되지 않은경우에는 아래 5가지 정보는 모두 0 (User_No:0, Nick_Name:'', Prize_Money:0, Total_Money:0
    public long llPrizeUserNo;             // 사용자번호
    public String strPrizeUserNickName;    // 사용자닉네임
    public long llPrizeMoney;              // 당첨금액
    public long llTotalMoney;              // 잭팟에 해당하는 티켓 구매총금액
    
    public HorseRace_User_JackpotPrizeInfo()
    {
        bSubMessageFlag = false;
    }

    // Get message identifier
    public override int GetID()
    {
        return nMsgID;
    }

    // Get message name
    public override string GetName()
    {
        return "HorseRace_User_JackpotPrizeInfo";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        nSize += Serializer.GetIntLength(nPrizeTicketNo);
        nSize += Serializer.GetLongLength(llPrizeUserNo);
        // A null nickname is measured as the empty-string default, matching what SaveString writes
        // for it.
        nSize += Serializer.GetStringLength(strPrizeUserNickName, String.Empty);
        nSize += Serializer.GetLongLength(llPrizeMoney);
        nSize += Serializer.GetLongLength(llTotalMoney);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Order is ticket number, user number, nickname, prize, total; Load must read them back in
        // this order.
        Serializer.SaveInt(stream, nPrizeTicketNo);
        Serializer.SaveLong(stream, llPrizeUserNo);
        Serializer.SaveString(stream, strPrizeUserNickName, String.Empty);
        Serializer.SaveLong(stream, llPrizeMoney);
        Serializer.SaveLong(stream, llTotalMoney);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != nMsgID)
                throw new XDRException("HorseRace_User_JackpotPrizeInfo.Load() - Invalid message identifier");
        }   

        // Each field is overwritten, so an instance reused across messages never keeps a prior
        // winner's data.
        nPrizeTicketNo = Serializer.LoadInt(stream);
        llPrizeUserNo = Serializer.LoadLong(stream);
        strPrizeUserNickName = Serializer.LoadString(stream, String.Empty);
        llPrizeMoney = Serializer.LoadLong(stream);
        llTotalMoney = Serializer.LoadLong(stream);
    }

    // Set message flag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Check message flag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
