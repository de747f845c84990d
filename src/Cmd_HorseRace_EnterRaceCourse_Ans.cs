/*
 * Serializes the reply to entering the race course as one binary message. The reply holds an error
 * code and message, many scalar settings, two nested messages and seven lists. GetLength, Save and
 * Load walk the fields in one fixed wire order, which differs from the order in which the fields
 * are declared. Each list goes on the wire as a big-endian Int32 count followed by its elements.
 * Load refills this object's existing nested messages and lists instead of building a new reply.
 * The leading message ID is written and checked only while the sub-message flag is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class Cmd_HorseRace_EnterRaceCourse_Ans : IMessage
{
    public const int nMsgID = 188718074;
    /// <summary>
    /// Set it through SetSubMessageFlag before calling GetLength, Save or Load. All three read it
    /// to decide whether to handle the four-byte ID at the front.
    /// </summary>
    private bool bSubMessageFlag;

    public  int    nErrorCode = 0;  //< 오류코드
    public  string strErrorMessage;  //< 오류 메시지 문구
    public  sbyte  nSidValid = 0;  //유효한 세션인지 : 1 이면 유효 아니면 비유효
    /// <summary>
    /// Load passes this existing instance to Serializer.LoadMessage rather than allocating a new
    /// one, so the object must already exist when Load runs.
    /// </summary>
    public  HorseRace_UserDetailInfo UserDetailInfo = new HorseRace_UserDetailInfo();  //유저 상세 경마 정보
    public  int   nChannelLevel = 0;  //채널 Level ( 현재 유저의 정보이므로 MAX 값이 나옴 )
    public  long  llCurRaceNo = 0;  //현재 진행 중인 레이스 번호
    public  long  llClientOptionInfo = 0;  //클라이언트별 셋팅값 (64비트)
    public  long  llChatPunishEndDate = 0;  //채팅 제한 종료일
    public  long  llCRCCode = 0;  //리소스 버전 정보(리소스 크래시 체크 필요할 시 이 값 활용)
    public  bool  bHaveOverMoney = false;  //TRUE : 돈이 넘쳐 경고창을 띄워야 할 정도로 보유 중일 경우 FALSE : 해당되지 않음
    /// <summary>
    /// Each list starts non-null, because GetLength and Save read .Count and iterate over it.
    /// Assigning null to any list would make those calls throw NullReferenceException.
    /// </summary>
    public  List<HorseRace_WorldInfo> vecWorldInfo = new List<HorseRace_WorldInfo>();  //월드 정보
    public  long  llExtraInfo = 0;  //월드최초진입시각(64비트)
    public  long  llCurServerTime = 0;  //현재서버시각(64비트)
    public  bool  biOSReviewMode = false;  //현재 iOS 리뷰가 진행중인지 여부
    /// <summary>
    /// Like UserDetailInfo, Load reads into this instance in place instead of replacing it.
    /// </summary>
    public  HorseRace_SeasonInfo CurrentSeasonInfo = new HorseRace_SeasonInfo();  //현재 시즌 정보(시즌이 종료되면 정보 없음이 내려감)
    /// <summary>
    /// Declared after CurrentSeasonInfo but written before it. The wire order comes from GetLength,
    /// Save and Load, not from the order of these declarations.
    /// </summary>
    public bool bIsShowRaceTutorialICON = false; // 경마장 튜토리얼 ICON을 보여 줄지 여부 (true : 보여주기, false : 보여주지 않음)
    public int nLimitBettingTicketPerRace = 0;  // 한 레이스 당 개인별 베팅 가능한 총 당첨금
    public int nLimitBettingCountPerRace = 0; // 한 레이스 당 개인별 베팅 가능한 총 배팅 횟수
    
    public List<HorseRace_ClubK_LevelInfo> vecClubKLevelMast = new List<HorseRace_ClubK_LevelInfo>(); // Club-K Level Mast(0: 제외)
    public bool bNewCompleteDailyMission = false; // 완료한 일일미션이 있음을 알린다 (기존의 일일 미션 중 하나라도 완료하면 미션 완료를 알려주고 새로운 일일미션이 들어오면 일일 미션메세지 전송)
    public List<HorseRace_MissionUserInfo> vecUserDailyMissionInfo = new List<HorseRace_MissionUserInfo>(); // 일일미션(0개 이상)
    public bool bNewCompleteWorldMission = false; // 완료한 월드미션이 있음을 알린다 (새로운 월드 미션이 들어오거나 기존 월드 미션을 완료하면 월드 미션 메세지 전송)
    public List<HorseRace_MissionUserInfo> vecUserWorldMissionInfo = new List<HorseRace_MissionUserInfo>(); // 월드미션(0개 이상)

    public List<HorseRace_RankingRewardInfo> vecRankingRewardInfoEarnMoney = new List<HorseRace_RankingRewardInfo>(); // 획득금액 랭킹 보상 항목
    public List<HorseRace_RankingRewardInfo> vecRankingRewardInfoMoney = new List<HorseRace_RankingRewardInfo>(); // 소지금 랭킹 보상 항목
    public List<HorseRace_RankingRewardInfo> vecRankingRewardInfoCarrot = new List<HorseRace_RankingRewardInfo>(); // 당근 랭킹 보상 항목


    public Cmd_HorseRace_EnterRaceCourse_Ans()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return Cmd_HorseRace_EnterRaceCourse_Ans.nMsgID;
    }

    public override string GetName()
    {
        return "Cmd_HorseRace_EnterRaceCourse_Ans";
    }

    /// <summary>
    /// Adds each field's size in the order Save writes them. Each list costs 4 bytes for its count
    /// plus the length of each element. For example, with all seven lists empty, the count fields
    /// alone add 28 bytes.
    /// </summary>
    public override int GetLength()
    {
        int nLength = 0;
        
        if( !bSubMessageFlag )
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        
        nLength += Serializer.GetIntLength(nErrorCode);
        nLength += Serializer.GetStringLength(strErrorMessage, string.Empty);
        nLength += Serializer.GetSByteLength(nSidValid);
        nLength += Serializer.GetMessageLength(UserDetailInfo);
        nLength += Serializer.GetIntLength(nChannelLevel);
        nLength += Serializer.GetLongLength(llCurRaceNo);
        nLength += Serializer.GetLongLength(llClientOptionInfo);
        nLength += Serializer.GetLongLength(llChatPunishEndDate);
        nLength += Serializer.GetLongLength(llCRCCode);
        nLength += Serializer.GetBooleanLength(bHaveOverMoney);
        // A literal 4 because Save writes this count as a raw Int32 through BinaryWriter rather
        // than through Serializer.
        nLength += 4; // vecWorldInfo.Count
        foreach( IMessage m in vecWorldInfo )
        {
            nLength += Serializer.GetMessageLength(m);
        }
        
        nLength += Serializer.GetLongLength(llExtraInfo);
        nLength += Serializer.GetLongLength(llCurServerTime);
        nLength += Serializer.GetBooleanLength(biOSReviewMode);
        // Counted before CurrentSeasonInfo to follow Save's order, not the declaration order.
        nLength += Serializer.GetBooleanLength(bIsShowRaceTutorialICON);
        nLength += Serializer.GetMessageLength(CurrentSeasonInfo);
        nLength += Serializer.GetIntLength(nLimitBettingTicketPerRace);
        nLength += Serializer.GetIntLength(nLimitBettingCountPerRace);

        nLength += 4;  // GetCount
        foreach( IMessage m in  vecClubKLevelMast )
        {
            nLength += Serializer.GetMessageLength(m);
        }
        // Each mission flag is sized right before its own list, matching the flag-then-list pairs
        // in Save.
        nLength += Serializer.GetBooleanLength(bNewCompleteDailyMission);
        nLength += 4;  // GetCount
        foreach (IMessage m in vecUserDailyMissionInfo)
        {
            nLength += Serializer.GetMessageLength(m);
        }
        nLength += Serializer.GetBooleanLength(bNewCompleteWorldMission);
        nLength += 4;  // GetCount
        foreach (IMessage m in vecUserWorldMissionInfo)
        {
            nLength += Serializer.GetMessageLength(m);
        }

        // The three ranking lists come last, in the order EarnMoney, Money, Carrot. Save and Load
        // use the same order.
        nLength += 4; // GetCount
        foreach (IMessage m in vecRankingRewardInfoEarnMoney)
        {
            nLength += Serializer.GetMessageLength(m);
        }
        nLength += 4; // GetCount
        foreach (IMessage m in vecRankingRewardInfoMoney)
        {
            nLength += Serializer.GetMessageLength(m);
        }
        nLength += 4; // GetCount
        foreach (IMessage m in vecRankingRewardInfoCarrot)
        {
            nLength += Serializer.GetMessageLength(m);
        }

        return nLength;        
    }

    /// <summary>
    /// Writes the fields in wire order. The reader works out field boundaries only from this order
    /// and from the count in front of each list, since no field carries a tag.
    /// </summary>
    public override void Save( System.IO.BinaryWriter stream )
    {
        if( !bSubMessageFlag )
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        
        Serializer.SaveInt( stream, nErrorCode );
        Serializer.SaveString( stream, strErrorMessage, string.Empty );
        Serializer.SaveSByte( stream, nSidValid );
        Serializer.SaveMessage( stream, UserDetailInfo );
        Serializer.SaveInt( stream, nChannelLevel );
        Serializer.SaveLong( stream, llCurRaceNo );
        Serializer.SaveLong( stream, llClientOptionInfo );
        Serializer.SaveLong( stream, llChatPunishEndDate );
        Serializer.SaveLong( stream, llCRCCode );
        Serializer.SaveBoolean( stream, bHaveOverMoney );
        // The count is converted with HostToNetworkOrder, as the message ID is, so Load can undo
        // it with NetworkToHostOrder before looping.
        stream.Write(IPAddress.HostToNetworkOrder(vecWorldInfo.Count));
        foreach( IMessage m in vecWorldInfo )
        {
            Serializer.SaveMessage(stream , m);
        }
        
        Serializer.SaveLong( stream, llExtraInfo );
        Serializer.SaveLong( stream, llCurServerTime );
        Serializer.SaveBoolean( stream, biOSReviewMode );
        // Written ahead of CurrentSeasonInfo. Moving either line without moving the matching lines
        // in GetLength and Load would misread everything after it.
        Serializer.SaveBoolean(stream, bIsShowRaceTutorialICON);
        Serializer.SaveMessage( stream, CurrentSeasonInfo );
        Serializer.SaveInt(stream, nLimitBettingTicketPerRace);
        Serializer.SaveInt(stream, nLimitBettingCountPerRace);

        // The same count-then-elements pattern repeats for each of the remaining six lists.
        stream.Write(IPAddress.HostToNetworkOrder(vecClubKLevelMast.Count));
        foreach( IMessage m in vecClubKLevelMast )
        {
            Serializer.SaveMessage( stream, m );
        }
        Serializer.SaveBoolean(stream, bNewCompleteDailyMission);
        stream.Write(IPAddress.HostToNetworkOrder(vecUserDailyMissionInfo.Count));
        foreach (IMessage m in vecUserDailyMissionInfo)
        {
            Serializer.SaveMessage(stream, m);
        }
        Serializer.SaveBoolean(stream, bNewCompleteWorldMission);
        stream.Write(IPAddress.HostToNetworkOrder(vecUserWorldMissionInfo.Count));
        foreach (IMessage m in vecUserWorldMissionInfo)
        {
            Serializer.SaveMessage(stream, m);
        }
        
        stream.Write(IPAddress.HostToNetworkOrder(vecRankingRewardInfoEarnMoney.Count));
        foreach (IMessage m in vecRankingRewardInfoEarnMoney)
        {
            Serializer.SaveMessage(stream, m);
        }
        stream.Write(IPAddress.HostToNetworkOrder(vecRankingRewardInfoMoney.Count));
        foreach (IMessage m in vecRankingRewardInfoMoney)
        {
            Serializer.SaveMessage(stream, m);
        }
        stream.Write(IPAddress.HostToNetworkOrder(vecRankingRewardInfoCarrot.Count));
        foreach (IMessage m in vecRankingRewardInfoCarrot)
        {
            Serializer.SaveMessage(stream, m);
        }
    }

    /// <summary>
    /// Reads the fields in exactly the order Save wrote them. A missing or extra read shifts every
    /// later field, and it often fails only later, when a list count decodes to a wrong number.
    /// </summary>
    public override void Load( System.IO.BinaryReader stream )
    {
        if( !bSubMessageFlag )
        {
            // A mismatch stops Load before any field of this object is overwritten.
            int nCheckMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
            if(nCheckMsgID != nMsgID)
            {
            	throw new XDRException("Cmd_HorseRace_EnterRaceCourse_Ans.Load() - Invalid message identifier");
            }
        }
        
        nErrorCode = Serializer.LoadInt( stream );
        strErrorMessage = Serializer.LoadString( stream, string.Empty );
        nSidValid = Serializer.LoadSByte( stream );
        Serializer.LoadMessage( stream, UserDetailInfo );
        nChannelLevel = Serializer.LoadInt( stream );
        llCurRaceNo = Serializer.LoadLong( stream );
        llClientOptionInfo = Serializer.LoadLong( stream );
        llChatPunishEndDate = Serializer.LoadLong( stream );
        llCRCCode = Serializer.LoadLong( stream );
        bHaveOverMoney = Serializer.LoadBoolean( stream );
        // Cleared first, so that loading into a reused reply replaces the old entries instead of
        // adding to them.
        vecWorldInfo.Clear();
        // Counts down from the received count. For example, a count of 3 runs with i = 3, 2, 1 and
        // adds three elements. A count of zero or a negative count adds none, so the list stays
        // empty.
        for( int i=IPAddress.NetworkToHostOrder(stream.ReadInt32()) ; i>0 ; i-- )
        {
            // A new element on each pass, because every entry added to the list must be a separate
            // object.
            HorseRace_WorldInfo m = new HorseRace_WorldInfo();
            Serializer.LoadMessage( stream , m );
            vecWorldInfo.Add( m );
        }
        
         llExtraInfo = Serializer.LoadLong( stream );
         llCurServerTime = Serializer.LoadLong( stream );
         biOSReviewMode = Serializer.LoadBoolean( stream );
         bIsShowRaceTutorialICON = Serializer.LoadBoolean(stream);
         // Read after the tutorial flag, matching the order Save writes them in.
         Serializer.LoadMessage( stream, CurrentSeasonInfo );
         nLimitBettingTicketPerRace = Serializer.LoadInt(stream);
         nLimitBettingCountPerRace = Serializer.LoadInt(stream);

        // Each list below is cleared and then filled from its own count, for the same reason as
        // vecWorldInfo.
        vecClubKLevelMast.Clear();
        for( int i=IPAddress.NetworkToHostOrder(stream.ReadInt32()) ; i>0 ; i-- )
        {
            HorseRace_ClubK_LevelInfo m = new HorseRace_ClubK_LevelInfo();
            Serializer.LoadMessage( stream, m );
            vecClubKLevelMast.Add( m );
        }
        // Flag and list are read as a pair, in the same position as in Save.
        bNewCompleteDailyMission = Serializer.LoadBoolean(stream);
        vecUserDailyMissionInfo.Clear();
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            HorseRace_MissionUserInfo m = new HorseRace_MissionUserInfo();
            Serializer.LoadMessage(stream, m);
            vecUserDailyMissionInfo.Add(m);
        }
        bNewCompleteWorldMission = Serializer.LoadBoolean(stream);
        vecUserWorldMissionInfo.Clear();
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            HorseRace_MissionUserInfo m = new HorseRace_MissionUserInfo();
            Serializer.LoadMessage(stream, m);
            vecUserWorldMissionInfo.Add(m);
        }

        // All three ranking lists use HorseRace_RankingRewardInfo, so only their position tells
        // them apart. Reordering these blocks would silently swap their contents.
        vecRankingRewardInfoEarnMoney.Clear();
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            HorseRace_RankingRewardInfo m = new HorseRace_RankingRewardInfo();
            Serializer.LoadMessage(stream, m);
            vecRankingRewardInfoEarnMoney.Add(m);
        }
        vecRankingRewardInfoMoney.Clear();
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            HorseRace_RankingRewardInfo m = new HorseRace_RankingRewardInfo();
            Serializer.LoadMessage(stream, m);
            vecRankingRewardInfoMoney.Add(m);
        }
        vecRankingRewardInfoCarrot.Clear();
        for (int i = IPAddress.NetworkToHostOrder(stream.ReadInt32()); i > 0; i--)
        {
            HorseRace_RankingRewardInfo m = new HorseRace_RankingRewardInfo();
            Serializer.LoadMessage(stream, m);
            vecRankingRewardInfoCarrot.Add(m);
        }
    }
    
    /// <summary>
    /// Changing the flag between Save and Load of the same bytes breaks the read, because one side
    /// then expects four ID bytes the other did not write.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
    
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
