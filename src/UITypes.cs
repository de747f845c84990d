/// <summary>
/// Enums and two small structs shared by the UI, covering touch targets, tutorials, goods and
/// update notices, directions, guide pages and widget states. Most members take implicit values
/// counted up from 0 in declaration order. Inserting a member therefore renumbers every later one
/// and shifts any integer that is stored, sent or used as an index.
/// </summary>
public enum TOUCHREGION_TYPE
{
    /// <summary>
    /// Values run from 0 here to 34 at BETTING_100TICKET, so adding new regions at the end keeps
    /// the existing numbers.
    /// </summary>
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

public enum TUTORIAL_TYPE
{
    /// <summary>
    /// Numbering starts at 1, so default(TUTORIAL_TYPE), which is 0, names no tutorial.
    /// </summary>
    MAINRACE = 1,
    CARROTFARM = 2,
    COLLECTION = 3,
}

/// <summary>
/// One history entry: a custom select type paired with its bShow flag.
/// </summary>
public struct UNDO_HIST
{
    public RACEINFO_CUSTOMSELECT_TYPE_ORDER customSelectType;
    public bool bShow;
}

public enum UPDATE_GOODS
{
    /// <summary>
    /// GEM 0, GCoin 1, Ticket 2 and Carrot 3 share values with the first four UPDATE_TYPE members.
    /// Heart 4 does not, because UPDATE_TYPE has World there.
    /// </summary>
    GEM,
    GCoin,
    Ticket,
    Carrot,
    Heart,
}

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
    UserRankingList,
}

public enum UPDATE_TYPE_EX
{
    /// <summary>
    /// Numbered apart from UPDATE_TYPE, so Cmd_HorseRace_Allin_Sig is 0, the same value as GEM
    /// there. A bare integer can't tell the two enums apart.
    /// </summary>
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

public enum eTextColor
{
    /// <summary>
    /// NONE is the only member, so this enum's default value is its only named one.
    /// </summary>
    NONE,
}

public enum ARROWDIRECTION_TYPE
{
    LEFT,
    TOP,
    BOTTOM,
    RIGHT,
    /// <summary>
    /// Go is 4, after LEFT, TOP, BOTTOM and RIGHT at 0 to 3.
    /// </summary>
    Go,
}

/// <summary>
/// Betting guide pages; the value indexes BettingHowToPopup._bettingContent (35 slots).
/// </summary>
public enum BETTINGHOWTO_TYPE
{
    /// <summary>
    /// content_1_1_1 is 0 and content_7 is 34, so the 35 members fill the 35 slots one to one. For
    /// example, content_2_1 is 17 and content_6 is 33.
    /// </summary>
    content_1_1_1,
    content_1_2_1,
    content_1_2_2,
    content_1_2_3,
    content_1_2_4,
    content_1_2_5,
    content_1_2_6,
    content_1_3_1,
    content_1_3_2,
    content_1_3_3,
    content_1_3_4,
    content_1_4_1,
    content_1_4_2,
    content_1_5_1,
    content_1_5_2,
    content_1_5_3,
    content_1_5_4,
    content_2_1,
    content_2_2,
    content_2_3,
    content_2_4,
    content_2_5,
    content_2_6,
    content_2_7,
    content_3_1,
    content_3_2,
    content_3_3,
    content_3_4,
    content_4_1,
    content_4_2,
    content_5_1,
    content_5_2,
    content_5_3,
    content_6,
    content_7,
}

/// <summary>
/// Chat channel states whose tags ChatInfo strips from a channel name; no state is named in code,
/// so the Defines state tables are empty.
/// </summary>
public enum CHAT_CHANNEL_STATE
{
    /// <summary>
    /// MAX_CNT is both the only member and 0, so a count taken from it sizes nothing.
    /// </summary>
    MAX_CNT,
}

/// <summary>
/// Indexes of HorseRace_SIM_HorseInfo.szLast5Record, oldest race first.
/// </summary>
public enum Define
{
    eRANKINFO_RANK1 = 0,
    eRANKINFO_RANK2 = 1,
    eRANKINFO_RANK3 = 2,
    eRANKINFO_RANK4 = 3,
    /// <summary>
    /// eRANKINFO_RANK5, at 4, is therefore the most recent of the five races.
    /// </summary>
    eRANKINFO_RANK5 = 4,
}

public enum DIRECTION_TYPE
{
    /// <summary>
    /// Value is row times 3 plus column, with rows TOP, BOTTOM, MID and columns RIGHT, LEFT, MID.
    /// For example, MID_MID is 2 * 3 + 2 = 8 and BOTTOM_LEFT is 1 * 3 + 1 = 4.
    /// </summary>
    TOP_RIGHT,
    TOP_LEFT,
    TOP_MID,
    BOTTOM_RIGHT,
    BOTTOM_LEFT,
    BOTTOM_MID,
    MID_RIGHT,
    MID_LEFT,
    MID_MID,
}

public enum ENUM_FACEBOOK_STATE
{
    FACEBOOK_LOGIN,
    FACEBOOK_GETNAME,
    FACEBOOK_FEED,
}

public enum ENUM_INDICATOR_DIRECTION
{
    /// <summary>
    /// Order differs from ARROWDIRECTION_TYPE: RIGHT is 1 here but 3 there, and TOP is 2 here but 1
    /// there. Values can't be cast between the two.
    /// </summary>
    DIRECTION_LEFT,
    DIRECTION_RIGHT,
    DIRECTION_TOP,
    DIRECTION_BOTTOM,
}

/// <summary>
/// States of a level-up reward tile; 0 is a tile no state was set on, which LevelUpEventItem treats
/// as NORMAL.
/// </summary>
public enum ENUM_LEVELUPITEM_STATE
{
    /// <summary>
    /// Starting at 1 leaves 0 unnamed; REWARD is 2 and NORMAL is 3.
    /// </summary>
    COMPLETE = 1,
    REWARD,
    NORMAL,
}

public enum ENUM_PLANTSEED_STATE
{
    /// <summary>
    /// SEED_STATE_NORMAL is 0, so it is the default state.
    /// </summary>
    SEED_STATE_NORMAL,
    SEED_STATE_DISABLE,
}

/// <summary>
/// Quick-menu windows; the value indexes QuickMenuManager's prefab slots. No code names a member.
/// </summary>
public enum ENUM_QUICKMENU_TYPE
{
}

public enum ENUM_RANKING_TYPE
{
    ERT_RACE,
    ERT_RESOURCE,
    ERT_CARROTBOX,
}
