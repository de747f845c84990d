/// <summary>
/// Values are implicit, so new regions must be appended to keep existing numbers stable.
/// </summary>
public enum TOUCHREGION_TYPE
{
    TOUCHREGIONTYPE_RACEINFO,
    TOUCHREGIONTYPE_RACEINFO_ALL,
    TOUCHREGIONTYPE_RACEINFO_JOCKEY,
    TOUCHREGIONTYPE_BETTING,
    TOUCHREGIONTYPE_BETTING_ODD,
    TOUCHREGIONTYPE_BETTING_EVEN,
    TOUCHREGIONTYPE_BETTING_10TICKET,
    TOUCHREGIONTYPE_BETTING_COMPLETE,
    TOUCHREGIONTYPE_BETTING_HIGHLOWA,
    TOUCHREGIONTYPE_BETTING_HIGHLOWB,
    TOUCHREGIONTYPE_BETTING_HIGHLOWC,
    TOUCHREGIONTYPE_BETTING_HIGHLOWD,
    TOUCHREGIONTYPE_BETTING_HIGHLOWTICKETINFO,
    TOUCHREGIONTYPE_RACERANKING,
    TOUCHREGIONTYPE_RACERESULTRANKING1,
    TOUCHREGIONTYPE_RESERVEBETTING,
    TOUCHREGIONTYPE_RESERVEBETTINGTYPE,
    TOUCHREGIONTYPE_RESERVEBETTING3TICKET,
    TOUCHREGIONTYPE_RESERVEBETTINGLASTRECORDTOP,
    TOUCHREGIONTYPE_RESERVEBETTINGCOMPLETE,
    TOUCHREGIONTYPE_QUICKMENU,
    TOUCHREGIONTYPE_QUICKMENUEXCHANGE,
    TOUCHREGIONTYPE_BETTINGPOPUPEXCHANGE,
    TOUCHREGIONTYPE_EXCHANGEINPUT,
    TOUCHREGIONTYPE_EXCHANGECOMPLETE,
    TOUCHREGIONTYPE_EXCHANGETOPGOODS,
    TOUCHREGIONTYPE_RESERVEBETTING5COUNT,
    TOUCHREGIONTYPE_RESERVEBETTINGTYPESHOW,
    TOUCHREGIONTYPE_CARROTFARM_TOUCHOPEN1,
    TOUCHREGIONTYPE_CARROTFARM_TOUCHOPEN2,
    TOUCHREGIONTYPE_CARROTFARM_SEEDPOPUP,
    TOUCHREGIONTYPE_CARROTFARM_FINISHNOW,
    TOUCHREGIONTYPE_CARROTFARM_X10,
    TOUCHREGIONTYPE_BETTINGTYPE_SHOW,
    TOUCHREGIONTYPE_BETTING_100TICKET,
}

/// <summary>
/// Explicit values start at 1; a default TUTORIAL_TYPE of 0 matches no named member.
/// </summary>
public enum TUTORIAL_TYPE
{
    MAINRACE = 1,
    CARROTFARM = 2,
    COLLECTION = 3,
}

public struct UNDO_HIST
{
    public RACEINFO_CUSTOMSELECT_TYPE_ORDER customSelectType;
    public bool bShow;
}

/// <summary>
/// A separate goods list from UPDATE_TYPE; the two do not share numbering, e.g. Carrot is 3 here
/// and 3 in UPDATE_TYPE too only by position.
/// </summary>
public enum UPDATE_GOODS
{
    GEM,
    GCoin,
    Ticket,
    Carrot,
    Heart,
}

/// <summary>
/// Values are implicit, so appending is the only change that keeps existing numbers.
/// </summary>
public enum UPDATE_TYPE
{
    GEM,
    GCoin,
    HorseTicket,
    Carrot,
    World,
    Level,
    Nickname,
    RaceStart,
    RaceStartLoadComplete,
    RaceResult,
    RaceSyncInfo,
    RaceInfo,
    NewRaceInfo,
    PauseService,
    BettingInfo,
    ReserveBettingInfo,
    EditReserveBettingInfo,
    BettingResult,
    ChangeUserInfoInRace,
    BettingStart,
    BettingEnd,
    ChatChannelList,
    ChangeChatChannel,
    ChatChannelUserList,
    AddChatSig,
    AnnounceInfoSig,
    ProtectChatSig,
    FriendList,
    DeleteFriendList,
    RefreshFriendList,
    RecommendFriendList,
    RecommendAddFriendList,
    AcceptFriendList,
    SearchFriendInfo,
    SearchUserInfo,
    MailList,
    JackpotMoney,
    UserWinBettingHistory,
    UserBettingHistory,
    UserMissionInfo,
    UserDetailInfo,
    RankingRewardInfo,
    RankReward,
    AttendanceRewardTalbeSig,
    UserCollectionInfo,
    TutorialInfo,
    RaceTrackTutorialStart,
    CarrotFarmTutorialStart,
    TutorialNextStep,
    TutorialNextStepBetType,
    ClubK,
    NewMemo,
    NewAcceptFriend,
    MyRankingInfo,
    MyLikeList,
    LikeList1,
    LikeList2,
    LoginType,
    MarketInfo,
    WorldInfo,
    CarrotFarmNew,
    EventNew,
    Language,
    LobbyTutorial,
    SeasonInfo,
    MyInfo,
    RookieMission,
    ChangeChannelLevel,
    ChangeJackpotMoney,
}

/// <summary>
/// Members are named after command signals and answers and are kept apart from UPDATE_TYPE.
/// </summary>
public enum UPDATE_TYPE_EX
{
    Cmd_HorseRace_Allin_Sig,
    Cmd_HorseRace_AllinRecharge_Ans,
    Cmd_HorseRace_AutoRechargeInfo_Ans,
    Cmd_HorseRace_AutoRecharge_Ans,
    Cmd_HorseRace_MarketInfo_Ans,
    Cmd_HorseRace_Notice_IDPMapping_Ans,
    Cmd_HorseRace_Gacha_Result_Sig,
    Cmd_HorseRace_Reward_Gacha_Ans,
    Cmd_HorseRace_Check_NickName_Ans,
}

public enum WORLD_TYPE
{
    BUTTONWORLD_TYPE_GOOD,
    BUTTONWORLD_TYPE_BAD,
    BUTTONWORLD_TYPE_FULL,
    BUTTONWORLD_TYPE_RECOMMEND,
}

/// <summary>
/// Only NONE exists, so every eTextColor value is 0.
/// </summary>
public enum eTextColor
{
    NONE,
}
