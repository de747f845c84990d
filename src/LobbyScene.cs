/*
 * Drives the lobby screen once the player is logged in. On Start it decodes tutorial flags from
 * the packed option value and requests each piece of data that GlobalData does not hold yet. It
 * also starts the tutorial when flagged and hooks update and network callbacks that refresh the
 * rookie-mission indicator, the level-up mark and the sale popups. OnDestroy removes the same four
 * callbacks Start adds and cancels the delayed and repeating invokes. The rookie-mission indicator
 * is kept as at most one instance, placed under a parent chosen by name.
 */
using UnityEngine;
using Toast.Analytics;
using XDR;

public class LobbyScene : MonoBehaviour
{

    public AudioSource audioBGM;
    public GameObject _promotionOn;
    public ButtonEvent _buttonEvent;
    public GameObject _objMission;
    public GameObject _objEventSceneButton;
    public GameObject _objRookieMission;
    public UIFont font;
    public UILabel _label;

    public GameObject objRookieIndicator;
    public GameObject[] objRookieIndicatorParents;
    private GameObject objShowRookieIndicator;
    
    /// <summary>
    /// Names are matched against the indicator name from RookieMissionManager, and the matching
    /// index picks the parent in objRookieIndicatorParents, so both arrays must keep the same
    /// order. For example, "shop" at index 2 places the indicator under parent 2.
    /// </summary>
    private string[] strRookieIndicaotrName = new string[] { "event", "notice", "shop", "timebonus", "race", "carrotbox", "collection", "quickmenu" };

    public LobbyBanner lobbyBanner;

    /// <summary>
    /// Adding the escape receiver in Awake means it exists before any Start code runs, and
    /// unremovable is set on the instance just added.
    /// </summary>
    private void Awake()
    {
        gameObject.AddComponent<EscapeSignalReceiver>();
        gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;
    }

    /// <summary>
    /// Runs every 10 seconds from Start. While the online-time new mark is off, it asks GlobalData
    /// to re-check the time event and discards the result. It does nothing before login or before
    /// the time event data has arrived.
    /// </summary>
    void CheckTimeEventNewMark()
    {
        if (!Global.Inst.IsLogined())
            return;

        if (!Singleton<GlobalData>.Inst.IsReceiveTimeEvent())
            return;

        if (Singleton<GlobalData>.Inst.GetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_TIMEONLINE) == false)
        {
            Singleton<GlobalData>.Inst.IsUpdateTimeEvnet();
        }
    }

	void Start()
    {
        // Nothing below runs before login, so no requests, callbacks or invokes are set up and
        // OnDestroy then only removes what was never added.
        if (!Global.Inst.IsLogined())
            return;

        if (GameAnalytics.isPromotionAvailable())
        {
            string imagePath = GameAnalytics.getPromotionButtonImagePath();
            _promotionOn.SetActive(true);
        }

        long Option = Singleton<GlobalData>.Inst.GetOption();

        // Each flag reads one decimal digit of Option, and the flag is true unless that digit is
        // exactly 1. For example, with Option = 10000000000000000, Option % 10^17 / 10^16 = 1, so
        // _bFriendTutorial is false. A 0, any other digit or a negative remainder leaves the flag
        // true.
        Global.Inst._bFriendTutorial = Option % 100000000000000000 / 10000000000000000 == 1 ? false : true;
        Global.Inst._bCarrotBoxTutorial = Option % 10000000000000000 / 1000000000000000 == 1 ? false : true;
        Global.Inst._bCarrotFarmTutorial = Option % 1000000000000000 / 100000000000000 == 1 ? false : true;

        Global.Inst.Option.GetOption();

        // The main tutorial flag sits one digit higher at 10^17. A 1 there means the tutorial is
        // skipped, and that skip is logged on the next line.
        Global.Inst._bTutorial = Option % 1000000000000000000 / 100000000000000000 == 1 ? false : true;

        if (!Global.Inst._bTutorial)
            Global.Inst.SendInflowLog_ForFirstRun_TutoSkip(1, 12, "Tutor_start", "Skip", 0);

        // Runs before the tutorial block below can set _bFirstTutorial, so a flag set there by an
        // earlier Start is consumed here on a later one.
        CheckFirstTutorial();
        SendPacketProcessing.Inst.Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req();

        Global.Inst.Sound.Play(audioBGM, 2, 0);

        // 첫 접속시만 보내줘여한다.
        if (!Singleton<GlobalData>.Inst._bReceivedChatChannel)
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_ChatChannelList_Req();
        }

        // Each request below is sent only while GlobalData lacks the matching data, so re-entering
        // the lobby does not fetch it again.
        if (!Singleton<GlobalData>.Inst.IsJoinedChatChannel()) 
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_JoinChatChannel_Req();
        }
        
       
        if (!Singleton<GlobalData>.Inst.IsReceiveMemoList())
            SendPacketProcessing.Inst.Cmd_HorseRace_MemoList_Req();


        if (!Singleton<GlobalData>.Inst.IsReceiveJackpotInfo())
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_JackpotInfo_Req();
        }

        if (!Singleton<GlobalData>.Inst.IsReceiveUserCollectionInfo())
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_MyCollection_Req();;
        }

        if (!Singleton<GlobalData>.Inst.IsReceiveMyRankingInfo())
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_MyRankingInfo_Req();
        }
        if (!Singleton<GlobalData>.Inst.IsReceiveMarketInfo())
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_MarketInfo_Req();
        }
        if (!Singleton<GlobalData>.Inst.IsReceiveFriendList())
        {
            // The friend list is requested twice with different states: once for accepted friends
            // and once for requests waiting for acceptance. Each request is tracked by its own
            // received check.
            SendPacketProcessing.Inst.Cmd_HorseRace_FriendList_Req((int)FRIEND_STATE.FRIEND, (int)FRIEND_STATE_MODE.FRIEND_MODE);
        }
        if (!Singleton<GlobalData>.Inst.IsReceiveAcceptFriendList())
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_FriendList_Req((int)FRIEND_STATE.WAIT_ACCEPT, (int)FRIEND_STATE_MODE.FRIEND_MODE);
        }
            
        // Unlike the guarded requests above, these are sent on every Start.
        SendPacketProcessing.Inst.Cmd_HorseRace_PackagePopup_Req();

        SendPacketProcessing.Inst.Cmd_HorseRace_LevelRewardEventInfo_Req();

        //튜토리얼
        if (Global.Inst._bTutorial || Global.Inst._bSettingPopupTutorial)
        {

            //RookieZonePopup에서 튜토리얼시작
            if (Global.Inst._bSettingPopupTutorial)
            {
                // Clearing the flag consumes the request made from another scene, so the next
                // lobby entry does not restart the tutorial.
                Global.Inst._bSettingPopupTutorial = false;

                Global.Inst.SetTutorial(true, false);
            }
            else
            {
                //상단에 튜토리얼보이게
                Global.Inst._bFirstTutorial = true;
                Global.Inst.SetTutorial(true, true);
            }

            GlobalCamera.Inst.ShowIndicator(false);
            SendPacketProcessing.Inst.Cmd_HorseRace_Enter_Tutorial1_Req();
        }

        //Mission
        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null)
        {
            SendPacketProcessing.Inst.Cmd_HorseRace_Rookie_Mission_Req();
        }
        else
        {
            // Mission data already present is shown at once; otherwise the icon waits for the
            // answer to the request above.
            Global.Inst.ShowMissionIconLobby(Singleton<GlobalData>.Inst._RookieMissionInfo.bIsComplete);
        }

        RookieMissionManager.Inst.ShowCompletePopup(ENUM_DELAY_MISSION_INDEX.RACE_TRACK);

        Global.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
        Global.Inst.AddDelegate(UPDATE_TYPE.Level, UpdateLevel);

        // Called once directly so the indicator reflects the current mission state without waiting
        // for the first update.
        UpdateRookieMission();

        SendPacketProcessing.Inst.Cmd_HorseRace_LevelRewardEventInfo_Req();

        Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Allin_Sig, OnNet_Cmd_HorseRace_Allin_Sig);
        Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_MarketInfo_Ans, OnNet_Cmd_HorseRace_MarketInfo_Ans);
        // Created now and again whenever an all-in signal or a market info answer arrives, through
        // the two listeners registered just above.
        PopupSale1Pack.CreateShow();
        PopupSale3Pack.CreateShow();

        Invoke("TestFontTexture", 1.0f);

        // A zero delay makes the first check run right away; CancelInvoke in OnDestroy stops the
        // repetition.
        InvokeRepeating("CheckTimeEventNewMark", 0, 10);
        _objEventSceneButton.SetActive(!Global.Inst.IsiOSReview());
    }

    void TestFontTexture()
    {
        string strMSG = "Font Texture's width : {0}, height : {1}";
        strMSG = string.Format(strMSG, font.texture.width, font.texture.height);
        _label.text = strMSG;
        // Turning the settings popup off and on makes Unity run its OnDisable and OnEnable again.
        _tempPopupForShowLanaguage.gameObject.SetActive(false);
        _tempPopupForShowLanaguage.gameObject.SetActive(true);
    }

    public PopupSetting _tempPopupForShowLanaguage;

    #region Net_Listener_Functions
    void OnNet_Cmd_HorseRace_Allin_Sig(XDR.IMessage msg)
    {
        PopupSale1Pack.CreateShow();
    }

    // 룰렛 판매품목을 변경한다.
    void OnNet_Cmd_HorseRace_MarketInfo_Ans(XDR.IMessage msg)
    {
        PopupSale1Pack.CreateShow();
        PopupSale3Pack.CreateShow();
    }
    #endregion

    void OnDestroy()
    {
        // Removal is skipped when the Global instance is already gone, while CancelInvoke still
        // runs.
        if (null != Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.Level, UpdateLevel);
            Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Allin_Sig, OnNet_Cmd_HorseRace_Allin_Sig);
            Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_MarketInfo_Ans, OnNet_Cmd_HorseRace_MarketInfo_Ans);
        }
        CancelInvoke();
    }

    public void HideButtonEvent()
    {
        _buttonEvent.gameObject.SetActive(false);
    }

	/// <summary>
	/// The popup stays closed in iOS review mode or when no package index is set. Indices 2, 3 and
	/// 4 open items 0, 1 and 2, but only outside the tutorial and when a currency ISO code exists.
	/// Any other non-zero index, such as 1, only shows the event button.
	/// </summary>
	public void OpenPopupShopPackage()
	{
        if (Global.Inst.IsiOSReview())
            return;

        if (Global.Inst._nPopupShopPackageIdx == 0)
            return;

        if (!Global.Inst.IsTutorial() && Global.Inst.IsExistCurrencyISOCode())
        {
            if(Global.Inst._nPopupShopPackageIdx == 2)
            {
                PopupPackagePopup.Create();
                PopupPackagePopup.Inst.SetItem(0);
                PopupPackagePopup.Inst.InstantShow();
            }
            else if(Global.Inst._nPopupShopPackageIdx == 3)
            {
                PopupPackagePopup.Create();
                PopupPackagePopup.Inst.SetItem(1);
                PopupPackagePopup.Inst.InstantShow();
            }
            else if (Global.Inst._nPopupShopPackageIdx == 4)
            {
                PopupPackagePopup.Create();
                PopupPackagePopup.Inst.SetItem(2);
                PopupPackagePopup.Inst.InstantShow();
            }
        }

        _buttonEvent.Show(true);
	}

	/// <summary>
	/// Uses the same index-to-item mapping as OpenPopupShopPackage, with index minus 2 as the item,
	/// but through the static setter and without that method's checks. Indices other than 2 to 4 do
	/// nothing.
	/// </summary>
	public void OnClickBuyShopPackage()
	{
        if(Global.Inst._nPopupShopPackageIdx == 2)
        {
            PopupPackagePopup.SetItemStatic(0);
            PopupPackagePopup.ClickBuy();
        }
        else if (Global.Inst._nPopupShopPackageIdx == 3)
        {
            PopupPackagePopup.SetItemStatic(1);
            PopupPackagePopup.ClickBuy();
        }
        else if (Global.Inst._nPopupShopPackageIdx == 4)
        {
            PopupPackagePopup.SetItemStatic(2);
            PopupPackagePopup.ClickBuy();
        }
	}

    public void SetButtonEventTime(long llEventStartTime)
    {
        _buttonEvent.SetEventStartTime(llEventStartTime);
    }

    public void ShowButtonEvent(bool bShow)
    {
        _buttonEvent.gameObject.SetActive(bShow);
    }

    public void EnableButtonEvent(bool bEnable)
    {
        _buttonEvent.EnableButton(bEnable);
    }
 
    ////////////////////////////////////////////////////////////
    public void OnReceiveEscape()
    {
        // A true result means a global back handler has already consumed the key. During the
        // tutorial the key is ignored.
        if (Global.Inst.GlobalBackBtnProcess())
            return;

        if (!Global.Inst.IsTutorial())
        {
            MsgBox msgbox = PopupManager.CreateMsgBox();
            // When reward minutes remain, the exit text gets a blank line and the reward text in
            // parentheses. For 5 minutes, that gives the exit message, a blank line, then "(…5…)".
            if (Singleton<GlobalData>.Inst.GetTimeEventRewarNeedMinute() != 0)
            {             
                string timeevnet = string.Format(Global.Inst.GetLocalizationValue("Msg_ExitGame_Reward"), Singleton<GlobalData>.Inst.GetTimeEventRewarNeedMinute());
                msgbox.SetMsg(string.Format("{0}\n\n({1})", Global.Inst.GetLocalizationValue("Msg_ExitGame"), timeevnet));
            }
            else
            {
                msgbox.SetMsg(Global.Inst.GetLocalizationValue("Msg_ExitGame"));
            }
            
            msgbox.SetButtonType(1);
            msgbox.InstantShow();
            // The handler is attached after showing, which still precedes any click, and OnBtnYes
            // quits the application.
            msgbox.YESBtnDelegate += OnBtnYes;
        }
    }

    public void OnBtnYes()
    {
        Application.Quit();
    }

    // Called from OnClick()
    public void OnClickPromotionOn()
    {
        GameAnalytics.launchPromotionPage();

        // The promotion request is sent with zero type, an empty string and zero row, and does not
        // wait for the page to close.
        long     nType      = 0;
        string   strInfo    = string.Empty;
        long     nRow       = 0;

        SendPacketProcessing.Inst.Cmd_HorseRace_Toast_Promotion_Req(nType, strInfo, nRow);
    }

    public void OnClickRookieMission()
    {
        Global.Inst.OpenRookieZonePopup();
    }

    public void ShowMissionIcon(bool bMission)
    {
        // The two mission objects are kept mutually exclusive.
        _objMission.SetActive(bMission);
        _objRookieMission.SetActive(!bMission);
    }

    public void SetRookieMissionIndicator()
    {
        // The previous indicator is destroyed first, so repeated calls leave at most one instance,
        // and none at all once the mission is complete or missing.
        if (null != objShowRookieIndicator)
        {
            Destroy(objShowRookieIndicator);
            objShowRookieIndicator = null;
        }

        if (Singleton<GlobalData>.Inst._RookieMissionInfo == null || Singleton<GlobalData>.Inst._RookieMissionInfo.bIsComplete)
            return;

        Indicator indicator = RookieMissionManager.Inst.GetIndicator(SCENE.LobbyScene);
        for (int i = 0; i < strRookieIndicaotrName.Length; i++)
        {
            if (indicator.strName.Equals(strRookieIndicaotrName[i]))
            {
                objShowRookieIndicator = Instantiate(objRookieIndicator) as GameObject;
                // Reparenting happens before the local position and scale are set, so both apply
                // relative to the chosen parent. A name with no match creates nothing.
                objShowRookieIndicator.transform.parent = objRookieIndicatorParents[i].transform;
                objShowRookieIndicator.transform.localPosition = indicator.veclocal;
                objShowRookieIndicator.transform.localScale = indicator.vecScale;
                break;
            }
        }
    }

    public void CheckFirstTutorial()
    {
        if (Global.Inst._bFirstTutorial)
        {
            Global.Inst._bFirstTutorial = false;
            FirstMainTutoEnd();
         }
    }

    /// <summary>
    /// Runs at most once per set of _bFirstTutorial, because CheckFirstTutorial clears the flag
    /// before calling it.
    /// </summary>
    public void FirstMainTutoEnd()
    {
        //팝업..
        Global.Inst.OpenRookieZonePopup();
        SetRookieMissionIndicator();

        //출근부.
        SendPacketProcessing.Inst.Cmd_HorseRace_Attendance_req(true);
    }

    public void GotoLuckyDraw()
    {
        SendPacketProcessing.Inst.Cmd_HorseRace_Start_LuckyDraw_Req();
    }

    public void GotoFriend()
    {
        Global.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.FRIEND);
    }

    void UpdateRookieMission()
    {
        SetRookieMissionIndicator();
    }

    public void BannerDownLoadDone()
    {
        lobbyBanner.MakeBannerList();
    }

    public void UpdateLevel()
    {
        // The level-up new mark is set to the current new-reward state, so it turns off again when
        // no reward is pending.
        Singleton<GlobalData>.Inst.SetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_LEVELUP, Singleton<EventMasterManager>.Inst.IsNewReward());
    }
}
