//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 배팅요청
/// </summary>
public sealed class Cmd_HorseRace_Betting_Req : IMessage
{
    /// <summary>
    /// Identifier for the betting request.
    /// </summary>
    public const int nMsgID	= 88627578;
    private bool bSubMessageFlag;

    public long llRaceNo;       // 회차
    public int nRaceOrder;      // 경주차수
    public bool bIsAutoBetting;  // 자동배팅여부 ( true:자동배팅, false : 일반배팅 )
    /// <summary>
    /// Created up front so Save and GetLength never meet a null; the betting info is written nested
    /// between the auto flag and the check value.
    /// </summary>
    public HorseRace_BettingInfo clBettingInfo = new HorseRace_BettingInfo();  // 배팅정보
    /// <summary>
    /// The check value is computed from the fields written before it, so it must be recalculated
    /// after any of them changes and before Save.
    /// </summary>
    public long llCRCValue;     // CRC 체크값 ( * 앞에 있는 파라미터를 조합해서 체크 한 값 *)
    public Cmd_HorseRace_Betting_Req()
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
        return "Cmd_HorseRace_Betting_Req";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        nSize += Serializer.GetLongLength(llRaceNo);
        nSize += Serializer.GetIntLength(nRaceOrder);
        // The boolean's serialized width comes from the serializer, so the size stays correct if
        // that width differs from one byte.
        nSize += Serializer.GetBooleanLength(bIsAutoBetting);
        nSize += Serializer.GetMessageLength(clBettingInfo);
        nSize += Serializer.GetLongLength(llCRCValue);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Wire order is race number, race order, auto flag, betting info, check value; the peer
        // reads the check value last and relies on this order.
        Serializer.SaveLong(stream, llRaceNo);
        Serializer.SaveInt(stream, nRaceOrder);
        Serializer.SaveBoolean(stream, bIsAutoBetting);
        Serializer.SaveMessage(stream, clBettingInfo);
        Serializer.SaveLong(stream, llCRCValue);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Betting_Req.Load() - Invalid message identifier");
        }   

        // Reads in Save's order; the nested betting info must fully consume its bytes or the check
        // value read after it is wrong.
        llRaceNo = Serializer.LoadLong(stream);
        nRaceOrder = Serializer.LoadInt(stream);
        bIsAutoBetting = Serializer.LoadBoolean(stream);
        Serializer.LoadMessage(stream, clBettingInfo);
        llCRCValue = Serializer.LoadLong(stream);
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
