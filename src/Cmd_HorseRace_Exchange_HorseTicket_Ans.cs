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
/// 말과표교환응답
/// </summary>
public sealed class Cmd_HorseRace_Exchange_HorseTicket_Ans : IMessage
{
    /// <summary>
    /// Identifier for the ticket exchange answer; must match the sender's value.
    /// </summary>
    public const int nMsgID	= 67365258;
    private bool bSubMessageFlag;

    // 오류코드
    // 0 : 성공
    //	-1 : 해당 명령어 없음
    //	-2 : 잘못된 말과표
    // -100 : 데이터베이스 오류
    public int nErrorCode;
    public string strErrorMessage;
    // 교환후 말겨마 캐쉬
    public long llTotalMoney;
    // 교환으로 소비된 말경마 캐쉬
    public long llSpendMoney;
    // 지급된 말과표
    public long llHorseTicket;
    public Cmd_HorseRace_Exchange_HorseTicket_Ans()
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
        return "Cmd_HorseRace_Exchange_HorseTicket_Ans";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        // Size terms follow Save's order and kinds: int, string, then three longs.
        nSize += Serializer.GetIntLength(nErrorCode);
        nSize += Serializer.GetStringLength(strErrorMessage, String.Empty);
        nSize += Serializer.GetLongLength(llTotalMoney);
        nSize += Serializer.GetLongLength(llSpendMoney);
        nSize += Serializer.GetLongLength(llHorseTicket);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Wire order is error code, message, total money, spent money, ticket. The three longs are
        // indistinguishable on the wire, so only this order tells them apart.
        Serializer.SaveInt(stream, nErrorCode);
        Serializer.SaveString(stream, strErrorMessage, String.Empty);
        Serializer.SaveLong(stream, llTotalMoney);
        Serializer.SaveLong(stream, llSpendMoney);
        Serializer.SaveLong(stream, llHorseTicket);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Exchange_HorseTicket_Ans.Load() - Invalid message identifier");
        }   

        // Must mirror Save exactly; swapping any two of the long reads still loads without error
        // but gives the caller the wrong amounts.
        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, String.Empty);
        llTotalMoney = Serializer.LoadLong(stream);
        llSpendMoney = Serializer.LoadLong(stream);
        llHorseTicket = Serializer.LoadLong(stream);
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
