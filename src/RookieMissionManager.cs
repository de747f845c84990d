/*
 * Tracks the player's current rookie mission from the shared mission list in GlobalData. It
 * decides which guide markers to show for that mission in each scene, and it applies progress
 * updates along with their rewards and completion popups. GetMyRookieMission picks the first
 * mission that is not in the END state, stores it and its index, and fills a per-mission marker
 * table once through SetIndicatorsInfo. GetIndicator and GetIndicatorList then filter that table
 * by scene. SetUpdate applies server updates, grants rewards and moves to the next mission, and it
 * may hold a completion popup until ShowCompletePopup is called from a matching scene.
 */
using UnityEngine;
using System.Collections.Generic;
using DataStruct;
using XDR;

/// <summary>
/// Cast from the int passed to SetUpdate. The first and second values let SetUpdate add a G-coin
/// mission reward, and the first and third let it call GetRewardGem.
/// </summary>
public enum ENUM_REWARD_OVER
{
    OVER_ROOKIE_COPMPLETE = 0,
    OVER_ROOKIE_GEM,
    OVER_ROOKIE_GOLD
}

/// <summary>
/// Sent to the server as its int value, starting at 1: CHECK_NOTICE is 1 and CHECK_QUICK_BETTING is
/// 8.
/// </summary>
public enum ENUM_SEND_ACTION_TYPE
{
    RC_CLIENT_ACTION_TYPE_CHECK_NOTICE = 1,
    RC_CLIENT_ACTION_TYPE_CHECK_RANKING,
    RC_CLIENT_ACTION_TYPE_ENTER_SHOP,
    RC_CLIENT_ACTION_TYPE_MOVE_SCENE,
    RC_CLIENT_ACTION_TYPE_MOVE_FARM_SCENE,
    RC_CLIENT_ACTION_TYPE_FIRST_RACE,
    RC_CLIENT_ACTION_TYPE_NORMAL_RACE,
    RC_CLIENT_ACTION_TYPE_CHECK_QUICK_BETTING
}

/// <summary>
/// Values run from 6 for LOBBY to 10 for CARROTBOX.
/// </summary>
public enum ENUM_MOVE_SCENE
{
    LOBBY = 6,
    RACETRACK,
    COLLECTION,
    FARM,
    CARROTBOX
}

/// <summary>
/// Passed to ShowCompletePopup to say which scene is asking. NONE and TIMEBOUNS_TICKET match none
/// of its branches, so they can only release the all-complete popup and never a held single-mission
/// popup.
/// </summary>
public enum ENUM_DELAY_MISSION_INDEX
{
    NONE = -1,
    LOBBY,
    RACE_TRACK,
    LUCKY_DRAW,
    FARM_CARROT,
    TIMEBOUNS_TICKET
}

/// <summary>
/// Pairs a mission number with a scene. CheckMoveSceneMission sends a MOVE_SCENE action when that
/// mission is current and that scene is entered.
/// </summary>
public class RookieGOTOScene
{
    public int nMissionNo = 0;
    public SCENE sceneMoveTo;
    
    public RookieGOTOScene(int nMissionNo, SCENE sceneMoveto)
    {
        this.nMissionNo = nMissionNo;
        this.sceneMoveTo = sceneMoveto;
    }
}

/// <summary>
/// Pairs a mission number with an action type. CheckRookieMissionSend sends the action only when
/// both match the current mission and the reported action.
/// </summary>
public class RookieMissionSend
{
    public int nMissionNo = 0;
    public ENUM_SEND_ACTION_TYPE eActionType;
}

/// <summary>
/// Placement of one guide marker: the scene it belongs to, its local offset, its name key from the
/// strIndicator constants and its scale. An empty strName is how GetIndicator signals that no
/// marker applies.
/// </summary>
public class Indicator
{
    public SCENE scene;
    public GameObject objParent;
    public Vector3 veclocal;
    public string strName;
    public Vector3 vecScale;

    public Indicator()
    {
        scene = SCENE.NONE;
        veclocal = Vector3.zero;
        strName = string.Empty;
        vecScale = Vector3.one;
    }    
}

/// <summary>
/// Per-player rookie mission state, kept as a singleton. OnClose from the UI listener interface is
/// used to report the notice check.
/// </summary>
public class RookieMissionManager : Singleton<RookieMissionManager>, HSPUiLauncher.HSPUiEventListener
{
    /// <summary>
    /// Set through SetJackpot. IsShowIndicator shows markers for mission 100000025 only while this
    /// equals 1.
    /// </summary>
    private int _nJackpotRace = 0;

    /// <summary>
    /// OnClose sends the notice action only while this is true, then clears it so a second close
    /// sends nothing.
    /// </summary>
    public bool _bNoticPopup;
    /// <summary>
    /// Set when the final mission completes in RaceTrackScene. ShowCompletePopup then opens the
    /// all-complete popup later and clears this flag.
    /// </summary>
    private bool bDelayAllMission = false;
    
    /// <summary>
    /// Current mission, or null when none is in progress. Most methods return early on null.
    /// </summary>
    public Rookie_Mission_info _rmMission;
    /// <summary>
    /// This field and the next one are stored by SetCompleteData and read back only through their
    /// getters.
    /// </summary>
    private Rookie_Mission_info _rmCompleteUpdateMission;
    private Rookie_Mission_info _rmCompleteNextMission;

    /// <summary>
    /// Keyed by mission number. One mission can hold several markers, either for different scenes
    /// or for several elements in the same scene, kept in insertion order.
    /// </summary>
    private Dictionary<int, List<Indicator>> dicRookieIndicators = new Dictionary<int, List<Indicator>>();

    /// <summary>
    /// Scene-move missions. Each matching row sends one MOVE_SCENE packet.
    /// </summary>
    public RookieGOTOScene[] rookieGOTO = new RookieGOTOScene[]
    {
        new RookieGOTOScene(100000011, SCENE.EventScene)
    };

    /// <summary>
    /// Action missions. A packet goes out only when both the mission number and the action type
    /// match one row.
    /// </summary>
    public RookieMissionSend[] _rookieMissionSends = new RookieMissionSend[4]
    {
        new RookieMissionSend{nMissionNo = 100000012, eActionType = ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_NOTICE},
        new RookieMissionSend{nMissionNo = 100000013, eActionType = ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_RANKING},
        new RookieMissionSend{nMissionNo = 100000014, eActionType = ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_ENTER_SHOP},
        new RookieMissionSend{nMissionNo = 100000023, eActionType = ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_QUICK_BETTING}
    };

    /// <summary>
    /// Index of _rmMission in vecMissionInfo, and -1 until GetMyRookieMission finds one. SetUpdate
    /// writes updates to this slot and advances it by one.
    /// </summary>
    public int _nMyIndex = -1;
    
    /// <summary>
    /// Name keys stored in Indicator.strName. The same key, such as race or carrotbox, is reused by
    /// several missions.
    /// </summary>
    public const string strIndicatorEvent       = "event";
    public const string strIndicatorNotice      = "notice";
    public const string strIndicatorShop        = "shop";
    public const string strIndicatorTimeBonus   = "timebonus";
    public const string strIndicatorRace        = "race";
    public const string strIndicatorCarrotBox   = "carrotbox";
    public const string strIndicatorCollection  = "collection"; 
    public const string strIndicatorBetting     = "betting";
    public const string strIndicatorAutoBetting = "autobetting";
    public const string strIndicatorQuickBetting = "quickbetting";
    public const string strIndicatorBookBetting = "bookbetting";
    public const string strIndicatorRanking     = "ranking";
    public const string strIndicatorQuickMenu   = "quickmenu";
    public const string strIndicatorFriend      = "friend";
    public const string strIndicatorFriendCommand = "friendCommand";
    public const string strIndicatorFriendMemo    = "friendmemo";
    public const string strIndicatorFriendLike1   = "friendlike1";
    public const string strIndicatorFriendLikeTab = "friendliketab";
    public const string strIndicatorFriendSendCarrot = "friendsendcarrot";
    public const string strIndicatorFriendRecCarrot = "friendreccarrot";
    public const string strIndicatorCollectionCarrot = "collectioncarrot";
    public const string strIndicatorCollectionBookBetting = "collectionbookbetting";
    public const string strIndicatorCarrotFarm = "carrotfarm";
    public const string strIndicatorLuckyDraw = "luckdraw";
    public const string strIndicatorOrganicSeed = "organicseed";

    /// <summary>
    /// Missions whose completion popup may be held back. ShowCompletePopup refers to entries by
    /// position, so reordering this array changes which scene releases which popup.
    /// </summary>
    private int[] nDelayCompletePopupMissions = new int[] 
    {
        100000015,
        100000031,
        100000032,
        100000035,
        100000051,
        100000052,
        100000053,
        100000054,
        100000055,
    };

    /// <summary>
    /// Number of the mission whose completion popup is held, or -1 when none is held.
    /// </summary>
    private int nDelayMission = -1;

    public RookieMissionManager()
    {
    }

    /// <summary>
    /// Appends to the mission's existing list or creates one. Insertion order matters, because
    /// GetIndicator returns the first entry whose scene matches.
    /// </summary>
    private void AddIndicator(int nMissionNo, SCENE scene, Vector3 local, string strName, Vector3 vecScale)
    {
        Indicator indi = new Indicator();

        indi.scene = scene;
        indi.veclocal = local;
        indi.strName = strName;
        indi.vecScale = vecScale;

        if (dicRookieIndicators.ContainsKey(nMissionNo))
        {
            dicRookieIndicators[nMissionNo].Add(indi);
        }
        else
        {
            List<Indicator> lstIndi = new List<Indicator>();
            lstIndi.Add(indi);
            dicRookieIndicators.Add(nMissionNo, lstIndi);
        }
    }

    /// <summary>
    /// Lobby race marker for the mission at this list position, placed 25 units up at 1.2 scale.
    /// </summary>
    private void AddLobbyRaceIndicator(int nIndex)
    {
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[nIndex].nMissionNo, SCENE.LobbyScene,
            new Vector3(0f, 25f, 0f), RookieMissionManager.strIndicatorRace, new Vector3(1.2f, 1.2f, 1.2f));    
    }

    /// <summary>
    /// Builds the marker table only once: a non-empty table returns at once, so the repeated calls
    /// from GetMyRookieMission are cheap. Keys are read from vecMissionInfo by position up to index
    /// 24, so the list must hold at least 25 missions, and its order decides which marker set each
    /// mission gets.
    /// </summary>
    public void SetIndicatorsInfo()
    {
        if (dicRookieIndicators.Count != 0)
        {
            return;
        }

        Vector3 vec1 = new Vector3(0f, 25f, 0f);
        // Shared lobby carrot-box offset, used by the missions at indexes 10, 11, 14 and 21.
        Vector3 vec2 = new Vector3(-267f, -70f, 0f);
        Vector3 vec3 = new Vector3(0f, 58f, 0f); // 황금콩 지급 농장
        // Lucky-draw offset inside CarrotBoxScene, used by the missions at indexes 10 and 14.
        Vector3 vec4 = new Vector3(0f, 68f, 0f);
        Vector3 vec5 = new Vector3(1.2f, 1.2f, 1.2f);

        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[0].nMissionNo, SCENE.LobbyScene, Vector3.zero, 
            RookieMissionManager.strIndicatorEvent, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[1].nMissionNo, SCENE.LobbyScene, Vector3.zero, 
            RookieMissionManager.strIndicatorNotice, new Vector3(0.7f, 0.7f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[2].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorRanking, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[3].nMissionNo, SCENE.LobbyScene, Vector3.zero, 
            RookieMissionManager.strIndicatorShop, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[4].nMissionNo, SCENE.LobbyScene, Vector3.zero, 
            RookieMissionManager.strIndicatorTimeBonus, new Vector3(1f, 1f, 1f));
        // The mission at index 4 gets a time-bonus marker in both the lobby and the race track.
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[4].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorTimeBonus, new Vector3(1f, 1f, 1f));
        // Race missions follow one pattern: a race marker in the lobby plus a betting marker in
        // RaceTrackScene.
        this.AddLobbyRaceIndicator(5);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[5].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(6);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[6].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        // Mission 6 has two RaceTrackScene markers. GetIndicator returns only the betting one
        // because it was added first, while GetIndicatorList returns both.
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[6].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorAutoBetting, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(7);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[7].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorQuickBetting, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(8);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[8].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[8].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBookBetting, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(9);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[9].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[10].nMissionNo, SCENE.LobbyScene, vec2, 
            RookieMissionManager.strIndicatorCarrotBox, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[10].nMissionNo, SCENE.CarrotBoxScene, vec4, 
            RookieMissionManager.strIndicatorLuckyDraw, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[11].nMissionNo, SCENE.LobbyScene, vec2, 
            RookieMissionManager.strIndicatorCarrotBox, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[11].nMissionNo, SCENE.CarrotBoxScene, vec3, 
            RookieMissionManager.strIndicatorCarrotFarm, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[12].nMissionNo, SCENE.LobbyScene, Vector3.zero, 
            RookieMissionManager.strIndicatorCollection, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[12].nMissionNo, SCENE.HorseCollectionScene, Vector3.zero, 
            RookieMissionManager.strIndicatorCollectionCarrot, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[13].nMissionNo, SCENE.LobbyScene, Vector3.zero, 
            RookieMissionManager.strIndicatorCollection, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[13].nMissionNo, SCENE.HorseCollectionScene, Vector3.zero, 
            RookieMissionManager.strIndicatorCollectionBookBetting, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[14].nMissionNo, SCENE.LobbyScene, vec2, 
            RookieMissionManager.strIndicatorCarrotBox, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[14].nMissionNo, SCENE.CarrotBoxScene, vec4, 
            RookieMissionManager.strIndicatorLuckyDraw, new Vector3(1f, 1f, 1f));
        // Markers with SCENE.NONE are bound to no scene. GetIndicator(SCENE.NONE) yields the
        // quick-menu entry added first, while GetIndicatorList(SCENE.NONE) yields the quick menu,
        // friend and friend-specific markers together.
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[15].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorQuickMenu, new Vector3(0.7f, 0.7f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[15].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriend, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[15].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriendCommand, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[16].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorQuickMenu, new Vector3(0.7f, 0.7f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[16].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriend, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[16].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriendMemo, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[17].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorQuickMenu, new Vector3(0.7f, 0.7f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[17].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriend, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[17].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriendLike1, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[17].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriendLikeTab, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[18].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorQuickMenu, new Vector3(0.7f, 0.7f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[18].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriend, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[18].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriendSendCarrot, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[19].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorQuickMenu, new Vector3(0.7f, 0.7f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[19].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriend, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[19].nMissionNo, SCENE.NONE, Vector3.zero, 
            RookieMissionManager.strIndicatorFriendRecCarrot, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(20);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[20].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[21].nMissionNo, SCENE.LobbyScene, vec2, 
            RookieMissionManager.strIndicatorCarrotBox, new Vector3(1.2f, 1.2f, 1.2f));
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[21].nMissionNo, SCENE.CarrotBoxScene, vec3, 
            RookieMissionManager.strIndicatorCarrotFarm, new Vector3(1f, 1f, 1f));
        // The mission at index 21 spans three scenes: the lobby carrot box, the carrot-box farm
        // entry and the organic seed spot in CarrotFarmScene.
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[21].nMissionNo, SCENE.CarrotFarmScene, new Vector3(-130f, -42f, 0f), 
            RookieMissionManager.strIndicatorOrganicSeed, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(22);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[22].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(23);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[23].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
        this.AddLobbyRaceIndicator(24);
        AddIndicator(Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[24].nMissionNo, SCENE.RaceTrackScene, Vector3.zero, 
            RookieMissionManager.strIndicatorBetting, new Vector3(1f, 1f, 1f));
    }

    /// <summary>
    /// Returns the first stored marker for the scene, or a new Indicator with an empty name when
    /// the game is in the tutorial, no mission is current, markers are hidden or nothing matches.
    /// The returned object is the stored instance, so changing it changes the table.
    /// </summary>
    public Indicator GetIndicator(SCENE currentscene)
    {
        Indicator indiscene = new Indicator();
        indiscene.strName = string.Empty;

        if (MonoSingleton<Global>.Inst.IsTutorial())
            return indiscene;

        if (_rmMission == null)
            return indiscene;

        bool bShow = IsShowIndicator();

        if (bShow)
        {
            // The dictionary indexer throws KeyNotFoundException if the current mission number has
            // no entries. This path therefore relies on the current mission having been registered
            // by SetIndicatorsInfo.
            List<Indicator> lstIndicator = dicRookieIndicators[_rmMission.nMissionNo];

            for (int i = 0; i < lstIndicator.Count; i++)
            {
                if (lstIndicator[i].scene == currentscene)
                {
                    return lstIndicator[i];
                }
            }
        }

        return indiscene;
    }

    /// <summary>
    /// Same gates and filter as GetIndicator, but collects every matching marker in insertion
    /// order. It gives an empty list instead of a placeholder.
    /// </summary>
    public List<Indicator> GetIndicatorList(SCENE currentscene)
    {
        List<Indicator> indiscene = new List<Indicator>();

        if (MonoSingleton<Global>.Inst.IsTutorial())
            return indiscene;

        if (_rmMission == null)
            return indiscene;

        bool bShow = IsShowIndicator();

        if (bShow)
        {
            List<Indicator> lstIndicator = dicRookieIndicators[_rmMission.nMissionNo];

            for (int i = 0; i < lstIndicator.Count; i++)
            {
                if (lstIndicator[i].scene == currentscene)
                {
                    indiscene.Add(lstIndicator[i]);
                }
            }
        }

        return indiscene;
    }

    public void OnShow()
    {
    }

    public void OnHide()
    {
    }

    /// <summary>
    /// Reports the notice check only while mission 100000012 is current and the notice flag is set.
    /// CheckRookieMissionSend maps CHECK_NOTICE to that same mission.
    /// </summary>
    public void OnClose()
    {
        if (_rmMission == null)
            return;

        if (_rmMission.nMissionNo == 100000012)
        {
            if (_bNoticPopup)
            {
                CheckRookieMissionSend(ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_NOTICE);
                _bNoticPopup = false;
            }
        }
    }

    /// <summary>
    /// Finds the first mission not in the END state and makes it current. For example, states END,
    /// END, ING, READY give index 2. It then builds the marker table and returns that mission.
    /// </summary>
    public Rookie_Mission_info GetMyRookieMission()
    {
        // Cleared first, so every early return below leaves no current mission.
        _rmMission = null;

        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null || Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count == 0)
        {
            Debug.LogWarning("RookiMissionManager vecMissionInfoCount is 0");

            return null;
        }

        // Once the whole rookie mission list is flagged complete, no mission becomes current.
        if (Singleton<GlobalData>.Inst._RookieMissionInfo.bIsComplete)
            return null;

        for (int i = 0; i < Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count; i++)
        {
            if (Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[i].nMissionState != (int)RookieUI.ENUM_MISSION_STATE.END)
            {
                _nMyIndex = i;
                break;
            }
        }

        // 루키 미션을 진행중임이 서버에서 온 데이터로 확인되지 않을때
        if (_nMyIndex == -1)
            return null;

        _rmMission = Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[_nMyIndex];

        SetIndicatorsInfo();

        return Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[_nMyIndex];
    }

    /// <summary>
    /// Linear search by mission number that leaves _rmMission untouched. The first match wins, and
    /// nIndex stays -1 when the list is missing, empty or has no match.
    /// </summary>
    public Rookie_Mission_info FindRookieMission(int nRookieMissionNo, ref int nIndex)
    {
        nIndex = -1;

        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null || Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count == 0)
        {
            Debug.LogWarning("RookiMissionManager vecMissionInfoCount is 0");

            return null;
        }

        for (int i = 0; i < Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count; i++)
        {
            if (nRookieMissionNo == Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[i].nMissionNo)
            {
                nIndex = i;
                return Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[i];
            }
        }

        return null;
    }
    
    /// <summary>
    /// Checks only the upper bound. For a reward list of 5 entries, indexes 0 to 4 return true and
    /// 5 returns false.
    /// </summary>
    public bool IsValidStageRewardIndex(int nIndex)
    {
        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null)
            return false;

        if (Singleton<GlobalData>.Inst._RookieMissionInfo.vecStageRewardInfo.Count == 0)
            return false;

        if (nIndex >= Singleton<GlobalData>.Inst._RookieMissionInfo.vecStageRewardInfo.Count)
            return false;

        return true;
    }

    /// <summary>
    /// Missions needing exactly 1 point show only their localized text. Others append coloured
    /// progress, for example 3 of 5 as (3/5).
    /// </summary>
    public string GetMissionContent(Rookie_Mission_info rmMission)
    {
        if(rmMission.nRequiredCompletePoint != 1)
        {
            // This mission shows its progress on a new line with thousands separators and a G
            // suffix. For example, 1500 of 10000 becomes (1,500G/10,000G), with the separator
            // depending on the current culture.
            if (rmMission.nMissionNo == 100000055)
            {
                return string.Format("{0}[f392ff]\n({1:n0}G/{2:n0}G)[-]", MonoSingleton<Global>.Inst.GetLocalizationRookieMission(rmMission.nMissionNo.ToString()), 
                    rmMission.nCurrentClearPoint, rmMission.nRequiredCompletePoint);
            }
            else
            {
                return string.Format("{0}[f392ff]({1}/{2})[-]", MonoSingleton<Global>.Inst.GetLocalizationRookieMission(rmMission.nMissionNo.ToString()), 
                    rmMission.nCurrentClearPoint, rmMission.nRequiredCompletePoint);
            }
        }        
        else
        {
            return MonoSingleton<Global>.Inst.GetLocalizationRookieMission(rmMission.nMissionNo.ToString());
        }        
    }

    /// <summary>
    /// Picks a status text by scanning up to the first READY mission. A READY first mission or an
    /// empty list gives the start text. No READY at all gives the complete text, and anything else
    /// gives the in-progress text.
    /// </summary>
    public string GetMissionState()
    {
        int nIndexState = -1;
        
        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null)
            return string.Empty;

        for (int i = 0; i < Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count; i++)
        {
            if (Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[i].nMissionState == (int)RookieUI.ENUM_MISSION_STATE.READY)
                break;

            // Ends as the last index before the first READY mission. For example, END, ING, READY
            // gives 1, and with a count of 3 that selects the in-progress text.
            nIndexState = i;
        }

        if (nIndexState == -1)
        {
            return MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionState_start");
        }
        else if (Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count - 1 == nIndexState)
        {
            return MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionState_Complete");
        }
        else
        {
            return MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionState_ing");
        }
    }

    /// <summary>
    /// Sends at most one packet. The break stops after the first row whose action and mission both
    /// match.
    /// </summary>
    public void CheckRookieMissionSend(ENUM_SEND_ACTION_TYPE eAction)
    {
        if (_rmMission == null)
        {
            return;
        }

        for (int i = 0; i < _rookieMissionSends.Length; i++)
        {
            if (eAction.Equals(_rookieMissionSends[i].eActionType) && _rmMission.nMissionNo == _rookieMissionSends[i].nMissionNo)
            {
                MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ClientActionNoti_Req((int)_rookieMissionSends[i].eActionType);
                break;
            }
        }
    }

    /// <summary>
    /// Sends one packet per table row that matches both the current mission and the entered scene.
    /// </summary>
    public void CheckMoveSceneMission(SCENE scene)
    {
        if (_rmMission == null)
        {
            return;
        }
            
        for (int i = 0; i < rookieGOTO.Length; i++)
        {
            if (_rmMission.nMissionNo == rookieGOTO[i].nMissionNo && scene == rookieGOTO[i].sceneMoveTo)
            {
                MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ClientActionNoti_Req((int)ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_MOVE_SCENE);
            }
        }
    }

    /// <summary>
    /// Applies a server update only when it is for the current mission, writing it into both the
    /// list slot and _rmMission. Completion requires the clear point to equal the required point
    /// exactly. An update for any other mission changes nothing locally and is reported back to the
    /// server as text.
    /// </summary>
    public void SetUpdate(Rookie_Mission_info rmUpdate, int nRewardover)
    {
        // Values outside 0 to 2 match none of the reward branches, so no reward is added, but the
        // completion handling still runs.
        ENUM_REWARD_OVER rewardover = (ENUM_REWARD_OVER)nRewardover;

        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null)
            return;

        // 현재 하고 있는 미션과 업데이트로 날라온 MissionNo가 같아야 업데이트 된다
        if (_rmMission.nMissionNo == rmUpdate.nMissionNo)
        {
            Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[_nMyIndex] = rmUpdate;
            _rmMission = rmUpdate;

            // nCurrentClearPoint == nRequiredCompletePoint 미션을 완료 했을때
            if (rmUpdate.nCurrentClearPoint == rmUpdate.nRequiredCompletePoint)
            {
                if (rewardover == ENUM_REWARD_OVER.OVER_ROOKIE_COPMPLETE ||
                    rewardover == ENUM_REWARD_OVER.OVER_ROOKIE_GEM)
                {
                    // The G-coin mission reward is added to the local balance only when its reward
                    // type is G coin.
                    if (rmUpdate.nRewardType == (int)eExchangeType.EXCHANGE_TYPE_G_COIN)
                    {
                        Singleton<GlobalData>.Inst.SetGCoin(Singleton<GlobalData>.Inst.GetMyGCoinCount() + rmUpdate.nRewardCount);
                    }
                }

                if (rewardover == ENUM_REWARD_OVER.OVER_ROOKIE_COPMPLETE ||
                    rewardover == ENUM_REWARD_OVER.OVER_ROOKIE_GOLD)
                {
                    // Adds the stage gem reward. GetRewardGem acts only when nOrder is 5.
                    GetRewardGem(rmUpdate);
                }

                // nOrder 5 with nStage 5 is treated as the final mission. It marks the whole set
                // complete instead of advancing.
                if (rmUpdate.nOrder == 5 && rmUpdate.nStage == 5)
                {
                    Singleton<GlobalData>.Inst._RookieMissionInfo.bIsComplete = true;
                    MonoSingleton<Global>.Inst.SetRookieAllCompletePopupRewardOver(nRewardover);

                    // In the race track, the all-complete popup is held until ShowCompletePopup is
                    // called.
                    if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
                    {
                        bDelayAllMission = true;
                    }
                    else
                    {                        
                        MonoSingleton<Global>.Inst.OpenRookieAllCompletePopup();
                    }

                    MonoSingleton<Global>.Inst.ShowMissionIconLobby(Singleton<GlobalData>.Inst._RookieMissionInfo.bIsComplete);
                }
                else
                {
                    // GetNextMission reads _nMyIndex + 1, so the index must be advanced only after
                    // this lookup. When there is no next mission, the current one stays as it is.
                    Rookie_Mission_info rookieMission_Next = GetNextMission();
                    if (rookieMission_Next != null)
                    {
                        _nMyIndex = _nMyIndex + 1;
                        _rmMission = rookieMission_Next;
                        rookieMission_Next.nMissionState = (int)RookieUI.ENUM_MISSION_STATE.ING;
                        // IsDelayCompleteMission may record nDelayMission as a side effect before
                        // the popup opens.
                        MonoSingleton<Global>.Inst.OpenRookieCompletePopup(rmUpdate, rookieMission_Next, IsDelayCompleteMission(rmUpdate), nRewardover);
                    }
                }
            }

            // Runs for every update that matches the current mission, whether completed or not.
            MonoSingleton<Global>.Inst.SetRookieZonePopup();
        }
        else
        {
            string str = string.Format
                (" RookieMission Update  MissionNo don't match current:{0} update:{1}", _rmMission.nMissionNo, rmUpdate.nMissionNo);
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ClientMessage_Req(str);
        }
    }

    /// <summary>
    /// Decides whether a completion popup is held, and records the mission in nDelayMission when it
    /// is. Missions 100000051, 100000053, 100000054 and 100000055 are held only while the current
    /// scene is RaceTrackScene. The other listed missions are always held, and unlisted ones never
    /// are.
    /// </summary>
    private bool IsDelayCompleteMission(Rookie_Mission_info rmUpdate)
    {
        for (int i = 0; i < nDelayCompletePopupMissions.Length; i++)
        {
            if (rmUpdate.nMissionNo == nDelayCompletePopupMissions[i])
            {
                if (rmUpdate.nMissionNo == 100000051 ||
                    rmUpdate.nMissionNo == 100000053 ||
                    rmUpdate.nMissionNo == 100000054 ||
                    rmUpdate.nMissionNo == 100000055)
                {
                    if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
                    {
                        nDelayMission = rmUpdate.nMissionNo;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    nDelayMission = rmUpdate.nMissionNo;
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Releases a held popup when the calling scene matches its array positions. RACE_TRACK takes
    /// positions 4, 6 and 7, LUCKY_DRAW takes 1 and 3, LOBBY takes 0, and FARM_CARROT takes 2 and
    /// 5. The all-complete popup is released only while no single-mission popup is held.
    /// </summary>
    public void ShowCompletePopup(ENUM_DELAY_MISSION_INDEX edIndex)
    {
        if (nDelayMission == -1)
        {
            if (bDelayAllMission)
            {
                bDelayAllMission = false;
                MonoSingleton<Global>.Inst.OpenRookieAllCompletePopup();
            }
        }
        else
        {
            bool bShow = false;
            
            if (edIndex == ENUM_DELAY_MISSION_INDEX.RACE_TRACK)
            {
                if (nDelayMission == nDelayCompletePopupMissions[4] ||
                    nDelayMission == nDelayCompletePopupMissions[6] ||
                    nDelayMission == nDelayCompletePopupMissions[7])
                {
                    bShow = true;
                }
            }
            else if (edIndex == ENUM_DELAY_MISSION_INDEX.LUCKY_DRAW)
            {
                if (nDelayMission == nDelayCompletePopupMissions[1] ||
                    nDelayMission == nDelayCompletePopupMissions[3])
                {
                    bShow = true;
                }
            }
            else if (edIndex == ENUM_DELAY_MISSION_INDEX.LOBBY)
            {
                if (nDelayMission == nDelayCompletePopupMissions[0])
                {
                    bShow = true;
                }
            }
            else if (edIndex == ENUM_DELAY_MISSION_INDEX.FARM_CARROT)
            {
                if (nDelayMission == nDelayCompletePopupMissions[2] || 
                    nDelayMission == nDelayCompletePopupMissions[5])
                {
                    bShow = true;
                }
            }

            if (bShow)
            {
                // Cleared before opening, so a later call from a matching scene does not open the
                // popup again.
                nDelayMission = -1;
                MonoSingleton<Global>.Inst.ShowRookieCompletePopup();
            }
        }
    }

    /// <summary>
    /// For nOrder 5, adds the stage reward at position nStage - 1. For example, nStage 3 reads
    /// vecStageRewardInfo[2]. Only gem-type rewards change the local gem count.
    /// </summary>
    public void GetRewardGem(Rookie_Mission_info rmUpdate)
    {
        if (rmUpdate.nOrder == 5 && rmUpdate.nStage - 1 < Singleton<GlobalData>.Inst._RookieMissionInfo.vecStageRewardInfo.Count)
        {
            Rookie_Stage_Reward_Info rrewardinfo;

            rrewardinfo = Singleton<GlobalData>.Inst._RookieMissionInfo.vecStageRewardInfo[rmUpdate.nStage - 1];
            if (rrewardinfo.nRewardType == (int)eExchangeType.EXCHANGE_TYPE_GEM)
            {
                Singleton<GlobalData>.Inst.SetGemCount(Singleton<GlobalData>.Inst.GetMyGemCount() + rrewardinfo.nRewardCount);
            }
        }
    }

    /// <summary>
    /// Returns the mission after the current index, or null when the current mission is the last in
    /// the list.
    /// </summary>
    public Rookie_Mission_info GetNextMission()
    {
        if ((_nMyIndex + 1) < Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo.Count)
            return Singleton<GlobalData>.Inst._RookieMissionInfo.vecMissionInfo[_nMyIndex + 1];
        else
            return null;
    }

    /// <summary>
    /// Holds completion data for later reading through the three getters below. It does not touch
    /// the current mission.
    /// </summary>
    public void SetCompleteData(Rookie_Mission_info rmUpdate, Rookie_Mission_info rmNextRookie, int nRewardOver)
    {
        _rmCompleteUpdateMission = rmUpdate;
        _rmCompleteNextMission = rmNextRookie;
        _nCompleteRewardOver = nRewardOver;
    }

    public Rookie_Mission_info GetCompleteUpdateMission()
    {
        return _rmCompleteUpdateMission;
    }

    public Rookie_Mission_info GetCompleteNextMission()
    {
        return _rmCompleteNextMission;
    }

    /// <summary>
    /// Stays at -1 until SetCompleteData stores a value.
    /// </summary>
    private int _nCompleteRewardOver = -1;

    public int GetCompleteRewardOver()
    {
        return _nCompleteRewardOver;
    }

    /// <summary>
    /// Controls marker visibility for mission 100000025 through IsShowIndicator.
    /// </summary>
    public void SetJackpot(int nJackpot)
    {
        _nJackpotRace = nJackpot;
    }

    /// <summary>
    /// Hides markers when there is no mission info or all missions are complete. Mission 100000025
    /// shows them only when the jackpot value is 1, so a value of 0 hides them, and every other
    /// mission shows them.
    /// </summary>
    public bool IsShowIndicator()
    {
        bool bShow = false;

        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null)
            return false;

        if (Singleton<GlobalData>.Inst._RookieMissionInfo.bIsComplete)
            return false;

        if (_rmMission.nMissionNo == 100000025)
        {
            if (_nJackpotRace == 1)
                bShow = true;
        }
        else
        {
            bShow = true;
        }

        return bShow;
    }
}
