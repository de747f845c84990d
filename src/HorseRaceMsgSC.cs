/*
 * Defines the byte layout of the horse-race messages: entering and leaving a race, fetching one
 * race's info, next-race and sync broadcasts, per-frame race data and a timed alarm. Each class
 * implements IMessage the same way. GetLength adds up the size of every field, Save writes the
 * fields, and Load reads them back in the same order, so any change must touch all three together.
 * Unless the sub-message flag is set, a message starts with its own four-byte ID in network byte
 * order, and Load checks that ID before reading anything else. Lists go out as a four-byte count
 * followed by the entries.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Xml.Serialization;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Answer to entering a race. After the ID it carries the error code and message, the current race
/// order, the race and sync records, the user's bet list, betting limits, win-streak counts, the
/// reserve-bet flag, three long broadcast timings and two float speed-up times, in that order.
/// </summary>
public sealed class Cmd_HorseRace_Enter_Race_Ans : IMessage
{
    /// <summary>
    /// Save writes this as the first four bytes of a standalone message, and Load throws if the
    /// first int it reads differs from it.
    /// </summary>
    public const int nMsgID = 67472874;

    #region Data

    /// <summary>
    /// When true, GetLength, Save and Load all skip the leading ID. Writer and reader must use the
    /// same setting, or every later field is read four bytes off.
    /// </summary>
    private bool bSubMessageFlag;

    public  int                    nErrorCode;        // 실패원인
    public  string                 strErrorMessage; 

    public  int                    nCurRaceOrder; 
    /// <summary>
    /// Created here because Load passes this existing instance to LoadMessage instead of assigning
    /// a new one. Any reference to it held elsewhere sees the newly loaded values.
    /// </summary>
    public  HorseRace_NewRaceInfo  RaceInfo = new HorseRace_NewRaceInfo();      // 현재경주 정보
    public  HorseRace_SyncInfo     RaceSyncInfo = new HorseRace_SyncInfo();     // 현재경주 동기화 정보
    /// <summary>
    /// On the wire this is a big-endian count followed by each entry's own serialized form. Load
    /// empties the list before refilling it.
    /// </summary>
    public  List<HorseRace_BettingInfo> vecUserBettingInfo = new List<HorseRace_BettingInfo>();    // 사용자 베팅 정보
    public  int                    nChannelLevel;     // 사용자 채널 등급
    public  int                    nBettingCount;     // 가능한 베팅 수..

    // 연승정보
    public  int                    nRemainBetCountCurRace;  // 현 경주에 대한 남은 베팅 수..
    public  int                    nOEConsecutiveWinCnt;    // 현경주 홀짝에 대한 연승 카운트 
    public  int                    nHLConsecutiveWinCnt;    // 현경주 대소에 대한 연승 카운트 

    public  bool                   bExistReserveBetting;    //예약베팅 존재여부


    // 방송 스크립트 타이밍
    public long      llIntroTime;      // 오프닝 멘트 시작 시간(Second)
    public long      llAttentionTime;  // "경주에 쓰이거나 나가는 말을 자극하지 마세요!" 방송 시간(Second)
    public long      llOutroTime;      // 경주 종료 후 멘트 시작 시간(Second)

    // 특수 배속 타이밍
    public float     fSpeed3xStartTm ; // 3배속 시작 시간(Second)
    public float     fSpeed3xEndTm ;   //3배속 종료 시간(Second)

    #endregion
    

    /// <summary>
    /// Starts with the flag cleared, so a newly built message is standalone and includes its ID.
    /// </summary>
    public Cmd_HorseRace_Enter_Race_Ans() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_Enter_Race_Ans"; }

    /// <summary>
    /// Returns the number of bytes Save writes, term by term in Save's order. A field added to Save
    /// without a matching term here makes the two disagree.
    /// </summary>
    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetIntLength(nErrorCode);  
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);  
        nLength += Serializer.GetIntLength(nCurRaceOrder);  
        nLength += Serializer.GetMessageLength(RaceInfo);  
        nLength += Serializer.GetMessageLength(RaceSyncInfo);
        // The count takes a plain four bytes because Save writes it with stream.Write of an int
        // rather than SaveInt. For example, two bets add 4 bytes plus the GetMessageLength of each
        // entry.
        nLength += sizeof(int); // vecUserBettingInfo.Count

        foreach (var v in vecUserBettingInfo)
            nLength += Serializer.GetMessageLength(v);

        nLength += Serializer.GetIntLength(nChannelLevel);  
        nLength += Serializer.GetIntLength(nBettingCount); 
        nLength += Serializer.GetIntLength(nRemainBetCountCurRace); 
        nLength += Serializer.GetIntLength(nOEConsecutiveWinCnt); 
        nLength += Serializer.GetIntLength(nHLConsecutiveWinCnt);  
        nLength += Serializer.GetBooleanLength(bExistReserveBetting);

        nLength += Serializer.GetLongLength(llIntroTime);
        nLength += Serializer.GetLongLength(llAttentionTime);
        nLength += Serializer.GetLongLength(llOutroTime);

        nLength += Serializer.GetFloatLength(fSpeed3xStartTm);
        nLength += Serializer.GetFloatLength(fSpeed3xEndTm);

        return nLength;
    }
    /// <summary>
    /// Writes the fields in exactly the order Load reads them. IPAddress.HostToNetworkOrder makes
    /// the ID big-endian whatever the host's byte order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, nErrorCode);  
        Serializer.SaveString(stream, strErrorMessage, string.Empty);  
        Serializer.SaveInt(stream, nCurRaceOrder);  
        Serializer.SaveMessage(stream, RaceInfo); 
        Serializer.SaveMessage(stream, RaceSyncInfo); 
        // The count goes out before the entries so Load knows how many to read. An empty list
        // writes only this count of 0.
        stream.Write(IPAddress.HostToNetworkOrder(vecUserBettingInfo.Count));

        foreach (var v in vecUserBettingInfo)
            Serializer.SaveMessage(stream, v); 
        
        Serializer.SaveInt(stream, nChannelLevel); 
        Serializer.SaveInt(stream, nBettingCount); 
        Serializer.SaveInt(stream, nRemainBetCountCurRace); 
        Serializer.SaveInt(stream, nOEConsecutiveWinCnt); 
        Serializer.SaveInt(stream, nHLConsecutiveWinCnt);  
        Serializer.SaveBoolean(stream, bExistReserveBetting); 

        Serializer.SaveLong(stream, llIntroTime);          
        Serializer.SaveLong(stream, llAttentionTime);      
        Serializer.SaveLong(stream, llOutroTime);  

        Serializer.SaveFloat(stream, fSpeed3xStartTm);          
        Serializer.SaveFloat(stream, fSpeed3xEndTm);  
    }
    /// <summary>
    /// Unless the flag is set, it reads the ID and throws XDRException on a mismatch, after those
    /// four bytes have already been consumed. It then fills the fields in Save's order.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Enter_Race_Ans.Load() - Invalid message identifier");
        }
        nErrorCode = Serializer.LoadInt(stream);  
        strErrorMessage = Serializer.LoadString(stream, string.Empty);  
        nCurRaceOrder = Serializer.LoadInt(stream);  
        Serializer.LoadMessage(stream, RaceInfo);  
        Serializer.LoadMessage(stream, RaceSyncInfo);  
        // Clearing first means the list ends up with exactly the number of entries read, even if
        // this object was loaded before.
        vecUserBettingInfo.Clear();
        // Read as big-endian to mirror Save. A count of zero or less leaves the list empty because
        // the loop body never runs.
        int cnt = IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int i = 0; i < cnt; ++i)
        {
            // A new object is made for each entry, so no two list elements share state.
            HorseRace_BettingInfo kInfo = new HorseRace_BettingInfo();
            Serializer.LoadMessage(stream, kInfo);  
            vecUserBettingInfo.Add(kInfo);
        }
        nChannelLevel = Serializer.LoadInt(stream); 
        nBettingCount = Serializer.LoadInt(stream); 
        nRemainBetCountCurRace = Serializer.LoadInt(stream); 
        nOEConsecutiveWinCnt = Serializer.LoadInt(stream); 
        nHLConsecutiveWinCnt = Serializer.LoadInt(stream); 
        bExistReserveBetting = Serializer.LoadBoolean(stream); 

        llIntroTime = Serializer.LoadLong(stream);          
        llAttentionTime = Serializer.LoadLong(stream);      
        llOutroTime = Serializer.LoadLong(stream);  
        fSpeed3xStartTm = Serializer.LoadFloat(stream);          
        fSpeed3xEndTm = Serializer.LoadFloat(stream);  
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Request with no fields. As a standalone message its whole body is the four-byte ID. With the
/// flag set, it is zero bytes long.
/// </summary>
public sealed class Cmd_HorseRace_Leave_Race_Req : IMessage
{
    public const int nMsgID = 166028906;

    #region Data

    private bool bSubMessageFlag;
    
    #endregion

    public Cmd_HorseRace_Leave_Race_Req() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_Leave_Race_Req"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        // Only the ID term is added, so this returns the ID length, or 0 when the sub-message flag
        // is set.
        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

    }
    /// <summary>
    /// Only validates the ID. Nothing else is read, so a standalone message moves the stream
    /// forward by exactly four bytes.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Leave_Race_Req.Load() - Invalid message identifier");
        }

    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Answer carrying only an error code and message after the ID, in that order.
/// </summary>
public sealed class Cmd_HorseRace_Leave_Race_Ans : IMessage
{
    public const int nMsgID = 138046570;

    #region Data

    private bool bSubMessageFlag;

    public  int                    nErrorCode;        // 실패원인
    public  string                 strErrorMessage;
    
    #endregion

    public Cmd_HorseRace_Leave_Race_Ans() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_Leave_Race_Ans"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        // The string term passes string.Empty as the extra argument, the same value that Save and
        // Load pass, so the three calls stay consistent.
        nLength += Serializer.GetIntLength(nErrorCode);  
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty); 

        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, nErrorCode);
        Serializer.SaveString(stream, strErrorMessage, string.Empty);
    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Leave_Race_Ans.Load() - Invalid message identifier");
        }

        nErrorCode = Serializer.LoadInt(stream);
        strErrorMessage = Serializer.LoadString(stream, string.Empty);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}



/// <summary>
/// Requests one race by index. The index is the only field after the ID.
/// </summary>
public sealed class Cmd_HorseRace_RaceInfo_Req : IMessage
{
    public const int nMsgID = 107613834;

    #region Data

    private bool bSubMessageFlag;

    public  int     nRaceIndex;  // 요청인덱스(너무 과거경주나 이후경주 요청은 처리불가)

    #endregion

    public Cmd_HorseRace_RaceInfo_Req() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_RaceInfo_Req"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        // One int term. Both the standalone message and the flagged one carry this field.
        nLength += Serializer.GetIntLength(nRaceIndex); 


        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        Serializer.SaveInt(stream, nRaceIndex);

    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_RaceInfo_Req.Load() - Invalid message identifier");
        }
        nRaceIndex = Serializer.LoadInt(stream); 
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}



/// <summary>
/// Answer holding the current main race order followed by that race's info. Load fills RaceInfo in
/// place, like the entry answer does.
/// </summary>
public sealed class Cmd_HorseRace_RaceInfo_Ans : IMessage
{
    public const int nMsgID = 238773994;

    #region Data

    private bool bSubMessageFlag;

    public  int                    nCurMainRaceOrder;   // 현재 메인경주오더
    public  HorseRace_NewRaceInfo  RaceInfo = new HorseRace_NewRaceInfo();			// 경주정보


    #endregion

    public Cmd_HorseRace_RaceInfo_Ans() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_RaceInfo_Ans"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetIntLength(nCurMainRaceOrder); 
        // The nested record's size comes from its own GetMessageLength, so changing that record's
        // layout changes this total too.
        nLength += Serializer.GetMessageLength(RaceInfo); 

        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        Serializer.SaveInt(stream, nCurMainRaceOrder);
        Serializer.SaveMessage(stream, RaceInfo);

    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_RaceInfo_Ans.Load() - Invalid message identifier");
        }
        nCurMainRaceOrder = Serializer.LoadInt(stream); 
        Serializer.LoadMessage(stream, RaceInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Broadcast with the user's money, the next main race order, the next race's info, then the same
/// three long timings and two float speed-up times as the entry answer. Here, though, llMoney comes
/// first and there is no error code, so the entry answer's layout cannot be reused for it.
/// </summary>
public sealed class Cmd_HorseRace_NextRaceInfo_Sig : IMessage
{
    public const int nMsgID = 214491658;

    #region Data

    private bool bSubMessageFlag;

    public  long                   llMoney;				// 사용자 머니 
    public  int                    nNextMainRaceOrder;  // 다음 메인 경주 오더
    public  HorseRace_NewRaceInfo  RaceInfo = new HorseRace_NewRaceInfo();		// 다음경주정보
    public  long      llIntroTime;      // 오프닝 멘트 시작 시간(Second)
    public  long      llAttentionTime;  // "경주에 쓰이거나 나가는 말을 자극하지 마세요!" 방송 시간(Second)
    public  long      llOutroTime;      // 경주 종료 후 멘트 시작 시간(Second)

    /// <summary>
    /// Written right after the three long timings, start before end, through the float helpers.
    /// </summary>
    public float fSpeed3xStartTm;
    public float fSpeed3xEndTm;
    #endregion

    public Cmd_HorseRace_NextRaceInfo_Sig() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_NextRaceInfo_Sig"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetLongLength(llMoney); 
        nLength += Serializer.GetIntLength(nNextMainRaceOrder);
        nLength += Serializer.GetMessageLength(RaceInfo);
        nLength += Serializer.GetLongLength(llIntroTime);
        nLength += Serializer.GetLongLength(llAttentionTime);
        nLength += Serializer.GetLongLength(llOutroTime);
        nLength += Serializer.GetFloatLength(fSpeed3xStartTm);
        nLength += Serializer.GetFloatLength(fSpeed3xEndTm);
        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        // Money is the first field after the ID, and Load reads it first. Moving it breaks every
        // field that follows.
        Serializer.SaveLong(stream, llMoney);
        Serializer.SaveInt(stream, nNextMainRaceOrder);
        Serializer.SaveMessage(stream, RaceInfo);
        Serializer.SaveLong(stream, llIntroTime);
        Serializer.SaveLong(stream, llAttentionTime);
        Serializer.SaveLong(stream, llOutroTime);
        Serializer.SaveFloat(stream, fSpeed3xStartTm);
        Serializer.SaveFloat(stream, fSpeed3xEndTm);
    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_NextRaceInfo_Sig.Load() - Invalid message identifier");
        }
        llMoney = Serializer.LoadLong(stream);
        nNextMainRaceOrder = Serializer.LoadInt(stream);
        Serializer.LoadMessage(stream, RaceInfo);
        llIntroTime = Serializer.LoadLong(stream);
        llAttentionTime = Serializer.LoadLong(stream);
        llOutroTime = Serializer.LoadLong(stream);
        fSpeed3xStartTm = Serializer.LoadFloat(stream);
        fSpeed3xEndTm = Serializer.LoadFloat(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Request with no fields, laid out like the leave request: just the ID, or nothing when flagged.
/// </summary>
public sealed class Cmd_HorseRace_RaceSyncInfo_Req : IMessage
{
    public const int nMsgID = 225981258;

    #region Data

    private bool bSubMessageFlag;
    
    #endregion

    public Cmd_HorseRace_RaceSyncInfo_Req() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_RaceSyncInfo_Req"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);


        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));


    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_RaceSyncInfo_Req.Load() - Invalid message identifier");
        }

    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Answer with an error code followed by the sync record. It differs from the sync broadcast below
/// only by that leading int.
/// </summary>
public sealed class Cmd_HorseRace_RaceSyncInfo_Ans : IMessage
{
    public const int nMsgID = 33547226;

    #region Data

    private bool bSubMessageFlag;
    public int                nErrorCode;		// 실패원인
    public HorseRace_SyncInfo RaceSyncInfo = new HorseRace_SyncInfo();	        // 경주동기화 정보

    

    #endregion

    public Cmd_HorseRace_RaceSyncInfo_Ans() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_RaceSyncInfo_Ans"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetIntLength(nErrorCode); 
        // The nested sync record supplies its own length. This is the last term, matching the last
        // write in Save.
        nLength += Serializer.GetMessageLength(RaceSyncInfo);


        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, nErrorCode);
        Serializer.SaveMessage(stream, RaceSyncInfo); 
    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_RaceSyncInfo_Ans.Load() - Invalid message identifier");
        }

        nErrorCode = Serializer.LoadInt(stream); 
        Serializer.LoadMessage(stream, RaceSyncInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}



/// <summary>
/// Broadcast carrying only the sync record after the ID. With no error code, a reader expecting the
/// answer's layout would take the record's first bytes as an error code.
/// </summary>
public sealed class Cmd_HorseRace_RaceSyncInfo_Sig : IMessage
{
    public const int nMsgID = 200830362;

    #region Data

    private bool bSubMessageFlag;
    public HorseRace_SyncInfo RaceSyncInfo = new HorseRace_SyncInfo();	    // 경주동기화 정보

    #endregion

    public Cmd_HorseRace_RaceSyncInfo_Sig() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_RaceSyncInfo_Sig"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);
        // With the flag set, the length is just the sync record's own length.
        nLength += Serializer.GetMessageLength(RaceSyncInfo);


        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveMessage(stream, RaceSyncInfo); 
    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_RaceSyncInfo_Sig.Load() - Invalid message identifier");
        }
        Serializer.LoadMessage(stream, RaceSyncInfo);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Broadcast of one chunk of race frame data. After the ID come the race number (long), the frame
/// order, an int field named nRaceFrameDataCount, then the float list with its own count. Load
/// refills the list from the stream count.
/// </summary>
public sealed class Cmd_HorseRace_RaceFrameInfo_Sig : IMessage
{
    public const int nMsgID = 74092570;

    #region Data

    private bool bSubMessageFlag;
    public long            llRaceNo;				// 경주넘버
    public int             nFrameOrder;
    /// <summary>
    /// Sent and loaded as an ordinary int through SaveInt and LoadInt. No code here ties it to
    /// vecRaceFrameData.Count, so filling the list does not change it.
    /// </summary>
    public int             nRaceFrameDataCount;
    public List<float>     vecRaceFrameData = new List<float>();	// 경주프레임정보


    #endregion

    public Cmd_HorseRace_RaceFrameInfo_Sig() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_RaceFrameInfo_Sig"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        nLength += Serializer.GetLongLength(llRaceNo); 
        nLength += Serializer.GetIntLength(nFrameOrder); 
        nLength += Serializer.GetIntLength(nRaceFrameDataCount);
        // Raw four bytes, matching the stream.Write of the list count in Save. For example, ten
        // floats add 4 bytes plus ten GetFloatLength terms.
        nLength += sizeof(int); // vecRaceFrameData.Count
        foreach (var v in vecRaceFrameData)
            nLength += Serializer.GetFloatLength(v); 

        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        Serializer.SaveLong(stream, llRaceNo);
        Serializer.SaveInt(stream, nFrameOrder); 
        Serializer.SaveInt(stream, nRaceFrameDataCount); 
        // This count is taken from the list itself, separate from nRaceFrameDataCount written just
        // before it. Load relies on this value to know how many floats follow.
        stream.Write(IPAddress.HostToNetworkOrder(vecRaceFrameData.Count));
        foreach (var v in vecRaceFrameData)
            Serializer.SaveFloat(stream, v);
    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_RaceFrameInfo_Sig.Load() - Invalid message identifier");
        }
        llRaceNo = Serializer.LoadLong(stream);
        nFrameOrder = Serializer.LoadInt(stream); 
        nRaceFrameDataCount = Serializer.LoadInt(stream); 
        // Emptied first so the list holds only this message's floats, even if the object is
        // reused.
        vecRaceFrameData.Clear();
        // Big-endian, as Save wrote it. Zero or a negative value leaves the list empty.
        int cnt = IPAddress.NetworkToHostOrder(stream.ReadInt32());

        for (int i = 0; i < cnt; ++i)
        {
            // Each float is read through LoadFloat, the counterpart of the SaveFloat used per
            // element in Save.
            float kInfo = Serializer.LoadFloat(stream);
            vecRaceFrameData.Add(kInfo);
        } 
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}


/// <summary>
/// Broadcast with a single int alarm type after the ID. This class does not define what the values
/// mean.
/// </summary>
public sealed class Cmd_HorseRace_Race_TimeAlarm_Sig : IMessage
{
    public const int nMsgID = 120379018;

    #region Data

    private bool bSubMessageFlag;
    public int nAlarmType;

	#endregion

    public Cmd_HorseRace_Race_TimeAlarm_Sig() : base() { bSubMessageFlag = false; }
    public override int GetID() { return nMsgID; }
    public override string GetName() { return "Cmd_HorseRace_Race_TimeAlarm_Sig"; }

    public override int GetLength() 
    {
        int  nLength = 0;

        if (!bSubMessageFlag)
            nLength += Serializer.GetIntLength(nMsgID);

        // The only field term. A standalone message is the ID term plus this int term.
        nLength += Serializer.GetIntLength(nAlarmType); 

        return nLength;
    }
    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, nAlarmType);
    }
    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (_nMsgID != nMsgID)
                throw new XDRException("Cmd_HorseRace_Race_TimeAlarm_Sig.Load() - Invalid message identifier");
        }
        // Read last and only after the ID check, so a mismatched ID throws before nAlarmType is
        // changed.
        nAlarmType = Serializer.LoadInt(stream);
    }
    public override void SetSubMessageFlag(bool bSubMessageFlag) { this.bSubMessageFlag = bSubMessageFlag; }
    public override bool GetSubMessageFlag() { return bSubMessageFlag; }
}
