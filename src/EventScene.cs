/*
 * Runs the event screen. Awake registers the escape receiver and the network-restore handler.
 * Start asks for the friend-invitation info when logged in, replays any banner click stored in
 * GlobalData, and fills the two banner lists if BannerManager already has its items.
 * MakeBannerList sends banners of type 1 to the rotating list and every other type to the fixed
 * grid, then pads the grid to an even count. The invitation answer fills the invite popup, and
 * OnDestroy removes the restore-network and level handlers added in Awake and Start.
 */
using UnityEngine;

public class EventScene : MonoBehaviour
{
    [SerializeField]
    private EventSceneBannerListING bannerList1;

    [SerializeField]
    private EventSceneBannerListConstant bannerList2;

    [SerializeField]
    private InviteFriendEventPopup _InviteFriendEventPopup;

    private void Awake()
    {
        MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
        base.gameObject.AddComponent<EscapeSignalReceiver>();
        base.gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;
        MonoSingleton<Global>.Inst.onRestoreNetwork += this.OnRestoreNetwork;
    }

    private void Update()
    {
        // Update runs every frame, but the online-time check only runs while the time-online new
        // mark is not set.
        if (!Singleton<GlobalData>.Inst.GetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_TIMEONLINE))
        {
            Singleton<GlobalData>.Inst.IsUpdateTimeEvnet();
        }
    }

    private void Start()
    {
        if (MonoSingleton<Global>.Inst.IsLogined())
        {
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_FriendInvitationEventInfo_Req();
        }

        // Any value other than -1 is treated as a banner type to open at once. Resetting it to -1
        // stops the same click from being replayed the next time the scene starts.
        if (Singleton<GlobalData>.Inst.m_nEventSceneStatus != -1)
        {
            this.bannerList2.OnClickBanner((ENUM_BANNER_TYPE)Singleton<GlobalData>.Inst.m_nEventSceneStatus);
            Singleton<GlobalData>.Inst.m_nEventSceneStatus = -1;
        }

        Singleton<RookieMissionManager>.Inst.CheckMoveSceneMission(SCENE.EventScene);
        // If BannerManager has not reported its items yet, no banners are built here.
        if (MonoSingleton<BannerManager>.Inst._bSucessSetBannerItems)
        {
            this.MakeBannerList();
        }
        MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.Level, new Global.CallFunc(this.UpdateLevel));
    }

    public void MakeBannerList()
    {
        int nCountING = 0;
        int nCountNOT = 0;

        // With no signal data nothing is built, and neither list gets its count or reposition
        // call.
        if (MonoSingleton<BannerManager>.Inst.m_sig == null)
        {
            return;
        }
        foreach (System.Collections.Generic.KeyValuePair<string, HorseRace_BannerInfo> bannerSet in MonoSingleton<BannerManager>.Inst.m_sig.mapBannerInfo)
        {
            // Only banners whose language code matches the current language are shown.
            if (MonoSingleton<Global>.Inst.GetCurrentLanguageCode() == bannerSet.Value.nLanguageCode)
            {
                for (int nSizeIndex = 0; nSizeIndex < bannerSet.Value.vecWhere.Count; nSizeIndex++)
                {
                    // Each vecWhere entry packs two 16-bit fields, so 0x00030008 gives width 8 and
                    // height 3. A banner is added once for every entry whose low field is 8, so
                    // two such entries add it twice.
                    int nWidth = (int)(bannerSet.Value.vecWhere[nSizeIndex] & 0xffff);
                    int nHeight = (int)(bannerSet.Value.vecWhere[nSizeIndex] >> 16 & 0xffff);
                    if (nWidth == 8)
                    {
                        // Type 1 goes to the rotating list with its target URL. Any other type
                        // goes to the fixed grid, where nType is cast to ENUM_BANNER_TYPE and the
                        // running count is passed as the index.
                        if (bannerSet.Value.nType == 1)
                        {
                            nCountING++;
                            this.bannerList1.SetItem(MonoSingleton<BannerManager>.Inst.GetTexture(bannerSet.Key), bannerSet.Value.strTargetURL);
                        }
                        else
                        {
                            nCountNOT++;
                            this.bannerList2.SetItem(nCountNOT, (ENUM_BANNER_TYPE)bannerSet.Value.nType, MonoSingleton<BannerManager>.Inst.GetTexture(bannerSet.Key));
                        }
                    }
                }
            }
        }

        // An odd grid count gets an empty BANNER_TYPE_NONE cell with no texture, so 3 banners
        // become 4 cells. Clicking that cell opens nothing, since OnClickBanner ignores NONE.
        if (nCountNOT % 2 != 0)
        {
            this.bannerList2.SetItem(nCountNOT, ENUM_BANNER_TYPE.BANNER_TYPE_NONE, null);
        }
        
        // SetBannerCount returns at once for 0, so with no type-1 banners there are no dots and no
        // automatic scrolling.
        this.bannerList1.SetBannerCount(nCountING);
        this.bannerList2.Reposition();
    }

    public void OnReceiveEscape()
    {
        MonoSingleton<Global>.Inst.GoToPrevScene();
    }

    private void OnDestroy()
    {
        // Global may already be gone when the scene is torn down, so the handlers are only removed
        // if an instance still exists.
        if (MonoSingleton<Global>.GetInstance() != null)
        {
            MonoSingleton<Global>.Inst.onRestoreNetwork -= this.OnRestoreNetwork;
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.Level, new Global.CallFunc(this.UpdateLevel));
        }
    }

    private void OnRestoreNetwork()
    {
        MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
    }

    public void Cmd_HorseRace_FriendInvitationEventInfo_Ans(XDR.IMessage message)
    {
        // The cast throws if the message is not this answer type.
        Cmd_HorseRace_FriendInvitationEventInfo_Ans ans = (Cmd_HorseRace_FriendInvitationEventInfo_Ans)message;
        this._InviteFriendEventPopup.SetInviteCount(ans.nFriendInvitationCount);

        // Both times come as time_t values. The period shows month and day only, without leading
        // zeros, for example 3/5 ~ 3/19.
        System.DateTime tmBeginDate = Global.ConvertFromTime_T(ans.tmBeginDate);
        System.DateTime tmEndDate = Global.ConvertFromTime_T(ans.tmEndDate);
        string strPeriod = string.Format("{0}/{1} ~ {2}/{3}", tmBeginDate.Month, tmBeginDate.Day, tmEndDate.Month, tmEndDate.Day);

        this._InviteFriendEventPopup.SetPeriodLabel(strPeriod);
    }

    public void UpdateLevel()
    {
        // The level-up new mark follows whether EventMasterManager reports a new reward.
        Singleton<GlobalData>.Inst.SetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_LEVELUP, Singleton<EventMasterManager>.Inst.IsNewReward());
    }
}
