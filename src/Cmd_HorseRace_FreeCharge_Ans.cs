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
/// 무료충전 응답명령
/// </summary>
public sealed class Cmd_HorseRace_FreeCharge_Ans : IMessage
{
    /// <summary>
    /// Identifier for the free-charge answer; it must match the value the sender writes or Load
    /// throws.
    /// </summary>
    public const int nMsgID	= 149972346;
    private bool bSubMessageFlag;

    // 오류코드
    // 0 : 성공
    //	-1 : 해당 명령어 없음
    // -100 : 데이터베이스 오류
    public int nErrorCode;
    public string strErrorMessage;
    // 충전된 말경마 캐쉬
    public long llTotalMoney;
    // 충전된 말겨마 캐쉬
    public long llAddMoney;
    // 남은 무료충전 횟수
    public int nRemainFreeChargeCount ;
    public Cmd_HorseRace_FreeCharge_Ans()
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
        return "Cmd_HorseRace_FreeCharge_Ans";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        // GetLength must add the same fields as Save writes, in the same kinds; a field added to
        // one and not the other makes the declared size disagree with the bytes sent.
        nSize += Serializer.GetIntLength(nErrorCode);
        // The empty-string default passed here must match the one passed to SaveString and
        // LoadString, so the measured length matches the bytes written.
        nSize += Serializer.GetStringLength(strErrorMessage, String.Empty);
        nSize += Serializer.GetLongLength(llTotalMoney);
        nSize += Serializer.GetLongLength(llAddMoney);
        nSize += Serializer.GetIntLength(nRemainFreeChargeCount);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Field order is the wire format: error code, message, total, added, remaining count.
        // Reordering any line here requires the same change in Load and on the peer.
        Serializer.SaveInt(stream, nErrorCode);
        Serializer.SaveString(stream, strErrorMessage, String.Empty);
        Serializer.SaveLong(stream, llTotalMoney);
        Serializer.SaveLong(stream, llAddMoney);
        Serializer.SaveInt(stream, nRemainFreeChargeCount);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_FreeCharge_Ans.Load() - Invalid message identifier");
        }   

        // Reads in exactly the order Save writes; a swap between the two long fields would load
        // without error but exchange their values.
        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, String.Empty);
        llTotalMoney = Serializer.LoadLong(stream);
        llAddMoney = Serializer.LoadLong(stream);
        nRemainFreeChargeCount = Serializer.LoadInt(stream);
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
