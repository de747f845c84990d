//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 배팅응답
/// </summary>
public sealed class Cmd_HorseRace_Betting_Ans : IMessage
{
    /// <summary>
    /// Written first on the wire unless the sub-message flag is set, and compared in Load, where a
    /// mismatch throws, so both ends must use the same value.
    /// </summary>
    public const int nMsgID	= 119179610;
    /// <summary>
    /// When true, GetLength, Save and Load all skip the leading identifier and handle only the
    /// fields, so both sides must agree on it or every later field reads shifted by four bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public long llRaceNo;           // 회차
    public int nRaceOrder;          // 경주차수
    public long llRemainPariMutuelCount;  // 남은 배팅수
    public long llMoney;                  // 소비 캐쉬
    public int nRemainBetCountCurRace;      // 해당 경주(차수)의 배팅 가능 횟수
    /// <summary>
    /// Declared after the scalars but encoded before them, because the order on the wire comes from
    /// Save and Load, not from the order of declaration.
    /// </summary>
    public HorseRace_Common clHeader = new HorseRace_Common();
    public HorseRace_BettingInfo clBetInfo = new HorseRace_BettingInfo();  // 배팅정보

    public Cmd_HorseRace_Betting_Ans()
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
        return "Cmd_HorseRace_Betting_Ans";
    }
    
    // get message length
    public override int GetLength()
    { 
        // Adds up the same items, in the same order, as Save, so a new field has to be added here,
        // in Save and in Load together, or the reported length stops matching the bytes written.
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        nSize += Serializer.GetMessageLength(clHeader);
        nSize += Serializer.GetLongLength(llRaceNo);
        nSize += Serializer.GetIntLength(nRaceOrder);
        nSize += Serializer.GetLongLength(llRemainPariMutuelCount);
        nSize += Serializer.GetLongLength(llMoney);
        nSize += Serializer.GetIntLength(nRemainBetCountCurRace);
        nSize += Serializer.GetMessageLength(clBetInfo);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Load reads the header, then the five scalars, then the bet info, in exactly this order,
        // so moving a line here needs the same move there.
        Serializer.SaveMessage(stream, clHeader);
        Serializer.SaveLong(stream, llRaceNo);
        Serializer.SaveInt(stream, nRaceOrder);
        Serializer.SaveLong(stream, llRemainPariMutuelCount);
        Serializer.SaveLong(stream, llMoney);
        Serializer.SaveInt(stream, nRemainBetCountCurRace);
        Serializer.SaveMessage(stream, clBetInfo);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws before any field is assigned, so a stream holding a different message leaves
            // the old field values untouched.
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Betting_Ans.Load() - Invalid message identifier");
        }   

        // The header is passed without ref, so clHeader keeps pointing at the same object after
        // loading.
        Serializer.LoadMessage(stream, clHeader);
        llRaceNo = Serializer.LoadLong(stream);
        nRaceOrder = Serializer.LoadInt(stream);
        llRemainPariMutuelCount = Serializer.LoadLong(stream);
        llMoney = Serializer.LoadLong(stream);
        nRemainBetCountCurRace = Serializer.LoadInt(stream);
        Serializer.LoadMessage(stream, clBetInfo);
    }

    // Set message flag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Set this before GetLength, Save or Load, because all three branch on it.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Check message flag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
