//---------------------------------------
// Source for the Controller framework
// Automatically Generated on 2013-03-21 17:25:20
//---------------------------------------
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// 사용자 잭팟당첨정보통지
/// </summary>
public sealed class Cmd_HorseRace_User_JackpotPrizeInfo_Sig : IMessage
{
    public const int nMsgID	= 122323706;
    private bool bSubMessageFlag;

        
    public long llRaceNo;                      // 경마회차번호
    public int nRaceOrder;                    // 경주차수
    /// <summary>
    /// Written and read as given, and nothing here checks how the start number relates to the end
    /// number.
    /// </summary>
    public int nUserTicketStartNo;            // 사용자가 구매한 가장 앞 티켓번호
    public int nUserTicketEndNo;              // 사용자가 구매한 가장 뒤 티켓번호
    /// <summary>
    /// The three prize-info objects share one type and are told apart only by position: Amateur,
    /// then Pro, then Master. Swapping two of them in one of GetLength, Save or Load without the
    /// others attaches each result to the wrong object.
    /// </summary>
    public HorseRace_User_JackpotPrizeInfo clAmateurJackpotUserInfo = new HorseRace_User_JackpotPrizeInfo();    // 연승식 당첨정보
    public HorseRace_User_JackpotPrizeInfo clProJackpotUserInfo = new HorseRace_User_JackpotPrizeInfo();    // 복승식 당첨정보
    public HorseRace_User_JackpotPrizeInfo clMasterJackpotUserInfo = new HorseRace_User_JackpotPrizeInfo();    // 삼복승식 당첨정보
    public Cmd_HorseRace_User_JackpotPrizeInfo_Sig()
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
        return "Cmd_HorseRace_User_JackpotPrizeInfo_Sig";
    }
    
    // get message length
    public override int GetLength()
    { 
        int nSize = 0;

        // With the flag false, the total is the identifier plus one long, three ints and the three
        // nested lengths, in the same order as Save.
        if (!bSubMessageFlag)
            nSize += Serializer.GetIntLength(nMsgID);

        nSize += Serializer.GetLongLength(llRaceNo);
        nSize += Serializer.GetIntLength(nRaceOrder);
        nSize += Serializer.GetIntLength(nUserTicketStartNo);
        nSize += Serializer.GetIntLength(nUserTicketEndNo);
        nSize += Serializer.GetMessageLength(clAmateurJackpotUserInfo);
        nSize += Serializer.GetMessageLength(clProJackpotUserInfo);
        nSize += Serializer.GetMessageLength(clMasterJackpotUserInfo);
        return nSize;
    }

    // Save message
    public override void Save(BinaryWriter stream)
    { 
        // Big-endian identifier, left out when this object is serialized as a sub-message.
        if (!bSubMessageFlag)
            // Message identifier (sizeof(int) Bytes)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // The race number and order come first, then the ticket range, then the three nested
        // objects, which is the exact sequence Load expects.
        Serializer.SaveLong(stream, llRaceNo);
        Serializer.SaveInt(stream, nRaceOrder);
        Serializer.SaveInt(stream, nUserTicketStartNo);
        Serializer.SaveInt(stream, nUserTicketEndNo);
        Serializer.SaveMessage(stream, clAmateurJackpotUserInfo);
        Serializer.SaveMessage(stream, clProJackpotUserInfo);
        Serializer.SaveMessage(stream, clMasterJackpotUserInfo);
    }

    // Load message
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Message identifier (sizeof(int) Bytes)
            int nCheckID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Rejects a stream that starts with another message's identifier before any field is
            // overwritten.
            if (nCheckID != nMsgID)
                throw new XDRException("Cmd_HorseRace_User_JackpotPrizeInfo_Sig.Load() - Invalid message identifier");
        }   

        // Assigns the scalars in the order Save wrote them, since nothing in the stream says which
        // value is which.
        llRaceNo = Serializer.LoadLong(stream);
        nRaceOrder = Serializer.LoadInt(stream);
        nUserTicketStartNo = Serializer.LoadInt(stream);
        nUserTicketEndNo = Serializer.LoadInt(stream);
        // The nested objects are filled in place, and this class never calls SetSubMessageFlag on
        // them, so their identifier handling depends on their own flag, which is false by default.
        Serializer.LoadMessage(stream, clAmateurJackpotUserInfo);
        Serializer.LoadMessage(stream, clProJackpotUserInfo);
        Serializer.LoadMessage(stream, clMasterJackpotUserInfo);
    }

    // Set message flag
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Must match the setting the sender used, otherwise Load reads an extra four bytes or four
        // too few.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    // Check message flag
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
