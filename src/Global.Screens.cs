using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// The calls that reach the screens: quick menu windows and panels, shop, betting and race info
/// windows, popups of events and rookie missions, friends, chat, tutorial flags and navigation.
/// </summary>
public partial class Global
{
	#region Finding the screens

	/// <summary>
	/// The quick menu's panels sit under the persistent UIRootQuickMenu and switch themselves off
	/// when hidden, so they are looked for under it whether active or not.
	/// </summary>
	private T FindQuickMenuPanel<T>() where T : Component
	{
		UIRootQuickMenu root = FindObjectOfType<UIRootQuickMenu>();
		if (root == null)
		{
			return null;
		}

		return root.GetComponentInChildren<T>(true);
	}

	private QuickMenuManager FindQuickMenuManager()
	{
		return FindQuickMenuPanel<QuickMenuManager>();
	}

	#endregion

	#region Quick menu

	public void ShowQuickMenuWnd(QUICKMENUWND_TYPE type)
	{
		// One window at a time: the window opened last replaces the one before.
		HideQuickMenuWnd(false);

		QuickMenuManager.ShowQuickMenuWnd((ENUM_QUICKMENU_TYPE)(int)type, true);

		QuickMenuManager qmm = FindQuickMenuManager();
		if (qmm != null)
		{
			qmm._panelBG.ShowBG(true);
			qmm._quickMenuTitle.ShowQuickMenu(true);
		}

		// The friend window explains itself once; the tutorial marks itself done when shown.
		if (type == QUICKMENUWND_TYPE.FRIEND && _bFriendTutorial)
		{
			FriendTutorial friendTutorial = FindQuickMenuPanel<FriendTutorial>();
			if (friendTutorial != null)
			{
				friendTutorial.ShowFriendTutorial();
			}
		}
	}

	/// <summary>
	/// Closes every quick menu window, with its background and title. bClose is true when the
	/// player closed the window (its previous button); the closing is the same either way.
	/// </summary>
	public void HideQuickMenuWnd(bool bClose)
	{
		foreach (QUICKMENUWND_TYPE type in Enum.GetValues(typeof(QUICKMENUWND_TYPE)))
		{
			QuickMenuManager.ShowQuickMenuWnd((ENUM_QUICKMENU_TYPE)(int)type, false);
		}

		QuickMenuManager qmm = FindQuickMenuManager();
		if (qmm != null)
		{
			qmm._panelBG.ShowBG(false);
			qmm._quickMenuTitle.ShowQuickMenu(false);
		}
	}

	/// <summary>
	/// Closes the windows and the shop together.
	/// </summary>
	public void ClearQuickMenuWnd()
	{
		HideShop();
		HideQuickMenuWnd(false);
	}

	public bool IsShowQuickeMenuWnd()
	{
		foreach (QUICKMENUWND_TYPE type in Enum.GetValues(typeof(QUICKMENUWND_TYPE)))
		{
			if (QuickMenuManager.IsShowQuickMenuWnd((ENUM_QUICKMENU_TYPE)(int)type))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True while the quick menu's title is up, which it is while a window is open.
	/// </summary>
	public bool IsQuickMenuOpen()
	{
		QuickMenuManager qmm = FindQuickMenuManager();
		return qmm != null && qmm._quickMenuTitle.IsShowQuickMenu();
	}

	public bool IsShopOrQuickMenu()
	{
		return IsShowShop() || IsShowQuickeMenuWnd();
	}

	/// <summary>
	/// The back key: closes the shop's sub tab, the shop, a quick menu window, the betting window or
	/// the race info, the first one open. False when nothing was open.
	/// </summary>
	public bool GlobalBackBtnProcess()
	{
		if (IsShowShop())
		{
			ShopManager shopManager = FindObjectOfType<ShopManager>();
			if (shopManager == null || !shopManager.GoShopMainPrev())
			{
				HideShop();
			}
			return true;
		}

		if (IsShowQuickeMenuWnd())
		{
			HideQuickMenuWnd(true);
			return true;
		}

		if (BettingMain.Inst != null)
		{
			ShowBettingInfo(false, false);
			return true;
		}

		if (IsShowRaceInfo())
		{
			HideRaceInfo();
			return true;
		}

		return false;
	}

	public void GoToPrevScene()
	{
		SceneControl.GoToPrevScene();
	}

	#endregion

	#region Race info, betting and results windows

	/// <summary>
	/// The race info window. bSwitch: it replaces the betting window (the betting window's race
	/// info button), which is closed.
	/// </summary>
	public void ShowRaceInfo(bool bShow, bool bSwitch = false)
	{
		if (bShow && bSwitch)
		{
			ShowBettingInfo(false, false);
		}

		PanelRaceInfo panel = FindQuickMenuPanel<PanelRaceInfo>();
		if (panel != null)
		{
			panel.ShowRaceInfo(bShow);
		}
	}

	public void HideRaceInfo()
	{
		ShowRaceInfo(false, false);
	}

	public bool IsShowRaceInfo()
	{
		PanelRaceInfo panel = FindQuickMenuPanel<PanelRaceInfo>();
		return panel != null && panel.IsShowRaceInfo();
	}

	/// <summary>
	/// The betting window (BettingMain). The title's back button becomes its close button while it
	/// is open. bSwitch: it replaces the race info window (the race info's betting button), which
	/// is closed.
	/// </summary>
	public void ShowBettingInfo(bool bShow, bool bSwitch = false)
	{
		if (bShow)
		{
			if (bSwitch)
			{
				ShowRaceInfo(false, false);
			}

			if (BettingMain.Inst == null)
			{
				BettingMain.Create();
			}
		}
		else
		{
			BettingMain.Destroy();
		}

		Title title = FindObjectOfType<Title>();
		if (title != null)
		{
			title.ShowBackButton(bShow);
		}
	}

	public void ShowBettingResult(bool bShow)
	{
		PanelBettingResult panel = FindQuickMenuPanel<PanelBettingResult>();
		if (panel != null)
		{
			panel.ShowBettingResult(bShow);
		}
	}

	/// <summary>
	/// Closes the popups over the betting window (the bet popup and its message boxes).
	/// </summary>
	public void HideBettingPopup()
	{
		if (BettingMain.Inst != null)
		{
			BettingMain.Inst.CloseBettingPopup();
		}
	}

	public GameObject GetHighLowBetButton()
	{
		return BettingMain.Inst.GetHighLowBetButton();
	}

	#endregion

	#region Shop

	public SHOPTYPE _shopType = SHOPTYPE.Main;

	/// <summary>
	/// Opens the shop on the tab of the type; ShopManager picks the tab from _shopType when it is
	/// enabled, so a shop already open is opened again.
	/// </summary>
	public void GoToShop(SHOPTYPE shopType)
	{
		_shopType = shopType;

		PanelShop panel = FindQuickMenuPanel<PanelShop>();
		if (panel == null)
		{
			return;
		}

		if (IsShowShop())
		{
			panel.Show(false);
		}
		panel.Show(true);
	}

	public void HideShop()
	{
		PanelShop panel = FindQuickMenuPanel<PanelShop>();
		if (panel != null)
		{
			panel.Show(false);
		}
	}

	private bool IsShowShop()
	{
		PanelShop panel = FindQuickMenuPanel<PanelShop>();
		return panel != null && panel.IsShowShop();
	}

	public string GetPriceString(int nPayType, float fPrice)
	{
		return MibeRel.GetPrice((PAYTYPE)nPayType, fPrice);
	}

	public string GetCurrencyISOCode()
	{
		return Singleton<GlobalData>.Inst._strCurrencyIsoCode;
	}

	public bool IsExistCurrencyISOCode()
	{
		return !string.IsNullOrEmpty(Singleton<GlobalData>.Inst._strCurrencyIsoCode);
	}

	/// <summary>
	/// The store price of the package a shop-package index (2 to 4) names.
	/// </summary>
	public float GetCurrencyPackagePrice(int nPackageIdx)
	{
		return Singleton<GlobalData>.Inst._packageItemInfo[nPackageIdx - 2].vecPriceInfo[0].fSalePrice;
	}

	/// <summary>
	/// Whether the iOS store review runs; the server says so at login.
	/// </summary>
	public bool IsiOSReview()
	{
		Cmd_HorseRace_EnterRaceCourse_Ans myInfo = Singleton<GlobalData>.Inst._myInfo;
		return myInfo != null && myInfo.biOSReviewMode;
	}

	#endregion

	#region Shop package button

	/// <summary>
	/// Package popup of the shop (2 to 4), or 0 when there is none.
	/// </summary>
	public int _nPopupShopPackageIdx = 0;

	/// <summary>
	/// PlayerPrefs key of the time the package popup was first shown; a purchase sets it back to
	/// "0" (DerbyHSPCallBack).
	/// </summary>
	private const string KEY_PACKAGE_DATE = "ShopPackageDate";

	public void EnablePackageBtn(bool bEnable)
	{
		LobbyScene lobbyScene = FindObjectOfType<LobbyScene>();
		if (lobbyScene != null)
		{
			lobbyScene.EnableButtonEvent(bEnable);
		}
	}

	public void HidePackageBtn()
	{
		LobbyScene lobbyScene = FindObjectOfType<LobbyScene>();
		if (lobbyScene != null)
		{
			lobbyScene.HideButtonEvent();
		}
	}

	/// <summary>
	/// The lobby's package button, counting from the time the popup was first shown.
	/// </summary>
	public void ShowCheckPopupShowPackageBtn(long llShowTime)
	{
		LobbyScene lobbyScene = FindObjectOfType<LobbyScene>();
		if (lobbyScene != null)
		{
			lobbyScene.SetButtonEventTime(llShowTime);
			lobbyScene.ShowButtonEvent(true);
		}
	}

	/// <summary>
	/// True when the package popup has not been shown yet (no time kept).
	/// </summary>
	public bool GetCheckPopupShopPackageShow()
	{
		return GetCheckPopupShowPackageTime() == 0;
	}

	public long GetCheckPopupShowPackageTime()
	{
		long llTime;
		if (!long.TryParse(PlayerPrefs.GetString(KEY_PACKAGE_DATE, "0"), out llTime))
		{
			return 0;
		}
		return llTime;
	}

	public void SetCheckPopupShowPackageTime()
	{
		PlayerPrefs.SetString(KEY_PACKAGE_DATE, GetCurrentUnixTimestampSeconds().ToString());
	}

	public void ClearCheckPopupShowPackageTime()
	{
		PlayerPrefs.SetString(KEY_PACKAGE_DATE, "0");
	}

	#endregion

	#region Mail box

	public void ShowMailAniReceiveGift(bool bShow, int nRewardType, long llRewardCount)
	{
		PanelMailBox panel = FindQuickMenuPanel<PanelMailBox>();
		if (panel != null)
		{
			panel.ShowAniMailIconReceive(bShow, nRewardType, llRewardCount);
		}
	}

	public void ShowMailAniReceiveAllGift(bool bShow)
	{
		PanelMailBox panel = FindQuickMenuPanel<PanelMailBox>();
		if (panel != null)
		{
			panel.ShowReceiveAllGift(bShow);
		}
	}

	public bool IsMailAniReceiveAllGift()
	{
		PanelMailBox panel = FindQuickMenuPanel<PanelMailBox>();
		return panel != null && panel.IsShowAniMailIconReceive();
	}

	#endregion

	#region Friends

	/// <summary>
	/// The detail info of the last profile opened, reopened when the likes popup is closed.
	/// </summary>
	public HorseRace_UserDetailInfo _userDetailInfo = null;
	/// <summary>
	/// Set when the detail request came from a likes list; the answer then opens the likes popup.
	/// </summary>
	public bool _bLikeFriendInfo = false;
	public long _llSetLikeTargetUserNo = 0;

	public void OpenPopupFriendInfo(HorseRace_UserDetailInfo userDetailInfo)
	{
		bool bLike = _bLikeFriendInfo;
		if (!bLike)
		{
			_userDetailInfo = userDetailInfo;
		}

		PopupFriendInfo popup = bLike ? PopupFriendInfo.InstLike : PopupFriendInfo.Inst;
		if (popup == null)
		{
			popup = PopupFriendInfo.Create(bLike);
		}

		popup._userDetailInfo = userDetailInfo;
		popup.UpdateFriendInfo();
		popup.InstantShow();
	}

	/// <summary>
	/// Takes a friend the server deleted out of the friend list (the answer then raises
	/// DeleteFriendList).
	/// </summary>
	public void DeleteFriend(HorseRace_FriendInfo friendInfo)
	{
		List<HorseRace_FriendInfo> friendList = Singleton<GlobalData>.Inst._vecFriendList;
		if (friendList == null)
		{
			return;
		}

		List<HorseRace_FriendInfo> newList = new List<HorseRace_FriendInfo>();
		foreach (HorseRace_FriendInfo info in friendList)
		{
			if (info.strNickName != friendInfo.strNickName)
			{
				newList.Add(info);
			}
		}
		Singleton<GlobalData>.Inst.SetDeleteFriendList(newList);
	}

	/// <summary>
	/// The friend state of a nickname as OnlineUserItem.SetFriend shows it: FRIEND_STATE.FRIEND (2)
	/// for a friend, 0 otherwise.
	/// </summary>
	public int IsExistFriendList(string strNickName)
	{
		if (Singleton<GlobalData>.Inst.IsFriend(strNickName))
		{
			return (int)FRIEND_STATE.FRIEND;
		}
		return 0;
	}

	/// <summary>
	/// The friend window on its recommended-friends tab.
	/// </summary>
	public void ShowFriendRecommendOpen()
	{
		ShowQuickMenuWnd(QUICKMENUWND_TYPE.FRIEND);

		FriendInfo friendInfo = FindQuickMenuPanel<FriendInfo>();
		if (friendInfo != null)
		{
			friendInfo.ShowRecommendFriend();
		}
	}

	#endregion

	#region Chat

	private bool _bFirstChattingNoti = false;

	/// <summary>
	/// The chat balloon's first showing, once per run, as soon as the quick menu exists.
	/// </summary>
	public void FirstChattingNoti()
	{
		if (_bFirstChattingNoti)
		{
			return;
		}

		QuickMenuManager qmm = FindQuickMenuManager();
		if (qmm == null)
		{
			return;
		}

		_bFirstChattingNoti = true;
		qmm._panelChattingNoti.FirstChattingNoti();
	}

	/// <summary>
	/// A received chat line in the balloon, when the chat balloon option is on.
	/// </summary>
	public void ShowChattingNotiMsg(CHATMSG_DATA chatMsgData)
	{
		if (!Option._bShowChatBalloon)
		{
			return;
		}

		QuickMenuManager qmm = FindQuickMenuManager();
		if (qmm != null)
		{
			qmm._panelChattingNoti.ShowChattingNoti(chatMsgData.chatMsgInfo);
		}
	}

	public bool IsShowChatting()
	{
		return QuickMenuManager.IsShowQuickMenuWnd((ENUM_QUICKMENU_TYPE)(int)QUICKMENUWND_TYPE.CHAT);
	}

	public void ShowChangeChatChannel()
	{
		PanelChat panel = FindQuickMenuPanel<PanelChat>();
		if (panel != null)
		{
			panel.ShowChangChatChannel();
		}
	}

	public void ShowEmoticonContainer(bool bShow)
	{
		Chatting chatting = FindObjectOfType<Chatting>();
		if (chatting != null)
		{
			chatting.ShowEmoticonContainer(bShow);
		}
	}

	/// <summary>
	/// An emoticon is typed as its text (Defines.strChatEmoticon[i, 1]) and travels as its sprite
	/// name (Defines.strChatEmoticon[i, 0]); RestoreChatMsgEmoticon turns it back.
	/// </summary>
	public string ConvertChatMsgEmoji(string strChatMsg)
	{
		for (int i = 0; i < Defines.strChatEmoticon.GetLength(0); ++i)
		{
			strChatMsg = strChatMsg.Replace(Defines.strChatEmoticon[i, 1], Defines.strChatEmoticon[i, 0]);
		}
		return strChatMsg;
	}

	public string RestoreChatMsgEmoticon(string strChatMsg)
	{
		for (int i = 0; i < Defines.strChatEmoticon.GetLength(0); ++i)
		{
			strChatMsg = strChatMsg.Replace(Defines.strChatEmoticon[i, 0], Defines.strChatEmoticon[i, 1]);
		}
		return strChatMsg;
	}

	/// <summary>
	/// How many emoticons (their typed text) the message holds.
	/// </summary>
	public int GetEmoticonCount(string strChatMsg)
	{
		int nCount = 0;
		for (int i = 0; i < Defines.strChatEmoticon.GetLength(0); ++i)
		{
			string strEmoticon = Defines.strChatEmoticon[i, 1];
			for (int nPos = strChatMsg.IndexOf(strEmoticon); nPos >= 0; nPos = strChatMsg.IndexOf(strEmoticon, nPos + strEmoticon.Length))
			{
				++nCount;
			}
		}
		return nCount;
	}

	/// <summary>
	/// False while the player's chat is restricted (the login's chat punishment end, in server
	/// time); the message is then not sent.
	/// </summary>
	public bool AddProtectChat(string strChatMsg)
	{
		Cmd_HorseRace_EnterRaceCourse_Ans myInfo = Singleton<GlobalData>.Inst._myInfo;
		if (myInfo == null)
		{
			return true;
		}

		long llServerNow = _llCurServerTime + (GetCurrentUnixTimestampSeconds() - _llCurClientTime);
		return myInfo.llChatPunishEndDate <= llServerNow;
	}

	#endregion

	#region Tutorials

	/// <summary>
	/// Tutorials still to do, from the digits of the user option (Login, LobbyScene) and packed back
	/// into it (GlobalOption.SendUserOption): the main one, friends, carrot box and carrot farm.
	/// </summary>
	public bool _bTutorial = false;
	public bool _bFriendTutorial = false;
	public bool _bCarrotBoxTutorial = false;
	public bool _bCarrotFarmTutorial = false;

	/// <summary>
	/// The main tutorial was started in the lobby on the first entry.
	/// </summary>
	public bool _bFirstTutorial = false;
	/// <summary>
	/// The tutorial was asked for outside the lobby; the lobby starts it when entered.
	/// </summary>
	public bool _bSettingPopupTutorial = false;
	public bool _bTutorialRewardGCoin = false;

	private bool _bTutorialPlay = false;

	/// <summary>
	/// True while the main (race) tutorial is being played.
	/// </summary>
	public bool IsTutorial()
	{
		return _bTutorialPlay;
	}

	/// <summary>
	/// Starts or ends the tutorial mode. bFirst marks the start on the first lobby entry; the mode
	/// is the same either way.
	/// </summary>
	public void SetTutorial(bool bTutorial, bool bFirst = false)
	{
		_bTutorialPlay = bTutorial;
	}

	public bool IsCarrotFarmTutorial()
	{
		return _bCarrotFarmTutorial;
	}

	public bool IsCarrotBoxTutorial()
	{
		return _bCarrotBoxTutorial;
	}

	/// <summary>
	/// The main tutorial is done: the mode ends and the option goes to the server.
	/// </summary>
	public void SetTutorialCompletePrefs(bool bComplete)
	{
		if (bComplete)
		{
			_bTutorialPlay = false;
		}

		if (_bTutorial == !bComplete)
		{
			return;
		}
		_bTutorial = !bComplete;
		Option.SendUserOption();
	}

	public void SetFriendTutorialCompletePrefs(bool bComplete)
	{
		if (_bFriendTutorial == !bComplete)
		{
			return;
		}
		_bFriendTutorial = !bComplete;
		Option.SendUserOption();
	}

	public void SetCarrotBoxTutorialCompletePrefs(bool bComplete)
	{
		if (_bCarrotBoxTutorial == !bComplete)
		{
			return;
		}
		_bCarrotBoxTutorial = !bComplete;
		Option.SendUserOption();
	}

	public void SetCarrotFarmTutorialPrefs(bool bComplete)
	{
		if (_bCarrotFarmTutorial == !bComplete)
		{
			return;
		}
		_bCarrotFarmTutorial = !bComplete;
		Option.SendUserOption();
	}

	/// <summary>
	/// The race tutorial's reward came: the main tutorial counts as done, and the option goes to the server.
	/// </summary>
	public void CompleteTutoal()
	{
		_bTutorial = false;
		Option.SendUserOption();
	}

	public void StopTutorial()
	{
		PanelTutorial panel = FindQuickMenuPanel<PanelTutorial>();
		if (panel != null)
		{
			panel.StopTutorial();
		}
	}

	public void ShowTutorialCompleteReward()
	{
		PanelTutorial panel = FindQuickMenuPanel<PanelTutorial>();
		if (panel != null)
		{
			panel.ShowTutorialCompleteReward();
		}
	}

	#endregion

	#region Events

	/// <summary>
	/// The connection-time and friend-invitation event popups show once per login.
	/// </summary>
	public bool m_bIsFirstTimeEvent = true;
	public bool m_bIsFirstFriendEvent = true;

	/// <summary>
	/// Announces an event (EVENT_TYPE) unless its popup was closed with "don't show today".
	/// </summary>
	public void OpenPopupEvent(long tmBeginDate, long tmEndDate, int nEventType)
	{
		string strKey = string.Empty;
		if (nEventType == (int)EVENT_TYPE.TIMEONLINE)
		{
			strKey = "TimeonlineEventNotShowToday";
		}
		else if (nEventType == (int)EVENT_TYPE.INVITEFRIEND)
		{
			strKey = "InvateFriendEventNotShowToday";
		}

		if (strKey != string.Empty && PlayerPrefs.GetString(strKey, string.Empty) == GetTodayString())
		{
			return;
		}

		DateTime dtBegin = ConvertFromTime_T(tmBeginDate);
		DateTime dtEnd = ConvertFromTime_T(tmEndDate);
		string strDate = string.Format("{0}/{1}~{2}/{3}", dtBegin.Month, dtBegin.Day, dtEnd.Month, dtEnd.Day);

		PopupEvent.Create(nEventType, strDate).Show();
	}

	/// <summary>
	/// The attendance calendar, stamping the new day.
	/// </summary>
	public void OpenPopupAttendEvent(int nAttendanceCount)
	{
		PopupAttendEventCtrl popup = PopupAttendEventCtrl.Create();
		popup.SetAttendCount(nAttendanceCount, true, true);
		popup.Show();
	}

	/// <summary>
	/// An event image popup unless it was closed with "don't show today".
	/// </summary>
	public void OpenImageURLEventPopup(int nEventType, string strImage, string strURL)
	{
		if (PlayerPrefs.GetString("SNSEventNotShowToday", string.Empty) == GetTodayString())
		{
			return;
		}

		ImageURLEventPopup popup = ImageURLEventPopup.Create();
		popup.SetEventData(nEventType, strImage, strURL);
		popup.Show();
	}

	/// <summary>
	/// Today as the "don't show today" keys store it: the year and two-digit month and day.
	/// </summary>
	private static string GetTodayString()
	{
		return string.Format("{0}{1:D2}{2:D2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
	}

	/// <summary>
	/// A page in the platform's web view.
	/// </summary>
	public void OpenHSPWebView(string strURL)
	{
		HSPUiUri uri = HSPUiFactory.GetUiUri("webview");
		uri.SetParameter("weburl", strURL);
		HSPUiLauncher.GetInstance().Launch(uri);
	}

	/// <summary>
	/// How many connection-time stages (GlobalData._nTimeEventRewardTime, minutes) the minutes
	/// reach.
	/// </summary>
	public int GetTimeOnlineIndex(int nMinute)
	{
		int[] stages = Singleton<GlobalData>.Inst._nTimeEventRewardTime;
		int nIndex = 0;
		while (nIndex < stages.Length && stages[nIndex] <= nMinute)
		{
			++nIndex;
		}
		return nIndex;
	}

	/// <summary>
	/// The connection-time event is marked new while a reached stage's reward is not taken yet.
	/// </summary>
	public void SetTimeOnlineNewMark(int nTimeOnlineIndex, List<int> vecReceivedStates)
	{
		bool bNew = false;
		for (int i = 0; i < nTimeOnlineIndex && i < vecReceivedStates.Count; ++i)
		{
			if (vecReceivedStates[i] <= 0)
			{
				bNew = true;
				break;
			}
		}
		Singleton<GlobalData>.Inst.SetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_TIMEONLINE, bNew);
	}

	/// <summary>
	/// A level reward paid (error 0; 1 means it was paid before): a reward in G is added to the
	/// player's G. The level-up event page adds tickets, gems and carrots itself
	/// (LevelUpEventPopup.Cmd_HorseRace_LevelRewardEvent_Reward_Ans).
	/// </summary>
	public void LevelRewardEventReward(Cmd_HorseRace_LevelRewardEvent_Reward_Ans ans)
	{
		if (ans.nErrorCode != 0)
		{
			return;
		}

		GlobalData globalData = Singleton<GlobalData>.Inst;
		switch ((ENUM_REWARD_TYPE)ans.nRewardType)
		{
		case ENUM_REWARD_TYPE.REWARD_TYPE_MONEY:
			globalData.SetGCoin(globalData.GetMyGCoinCount() + ans.nRewardValue);
			break;
		}
	}

	public void SetSeasonInfo(HorseRace_SeasonInfo seasonInfo)
	{
		Singleton<GlobalData>.Inst._myInfo.CurrentSeasonInfo = seasonInfo;
		UpdateDelegate(UPDATE_TYPE.SeasonInfo);
	}

	/// <summary>
	/// Bit n of a value, 0 or 1.
	/// </summary>
	public int GetAbit(long llValue, int nBit)
	{
		return (int)((llValue >> nBit) & 0x01);
	}

	/// <summary>
	/// The SNS share reward taken: bit 0 of the player's extra info for the gem reward, bit 1 for
	/// the ticket reward (SNSEvent offers them in that order).
	/// </summary>
	public void SetSNSEventReward(int nRewardType)
	{
		Cmd_HorseRace_EnterRaceCourse_Ans myInfo = Singleton<GlobalData>.Inst._myInfo;
		if (nRewardType == (int)ENUM_REWARD_TYPE.REWARD_TYPE_GEM)
		{
			myInfo.llExtraInfo = Singleton<GlobalData>.Inst.SetAbit(myInfo.llExtraInfo, 0);
		}
		else if (nRewardType == (int)ENUM_REWARD_TYPE.REWARD_TYPE_TICKET)
		{
			myInfo.llExtraInfo = Singleton<GlobalData>.Inst.SetAbit(myInfo.llExtraInfo, 1);
		}
	}

	/// <summary>
	/// A new day: both SNS share rewards are offered again.
	/// </summary>
	public void SetNSNEventDailyReset()
	{
		Cmd_HorseRace_EnterRaceCourse_Ans myInfo = Singleton<GlobalData>.Inst._myInfo;
		if (myInfo != null)
		{
			myInfo.llExtraInfo &= ~0x03L;
		}
	}

	#endregion

	#region Rookie missions

	private int _nRookieAllCompleteRewardOver = -1;

	public void ShowMissionIconLobby(bool bMission)
	{
		LobbyScene lobbyScene = FindObjectOfType<LobbyScene>();
		if (lobbyScene != null)
		{
			lobbyScene.ShowMissionIcon(bMission);
		}
	}

	/// <summary>
	/// The rookie zone on the player's current mission.
	/// </summary>
	public void OpenRookieZonePopup()
	{
		Rookie_Mission_info rmMission = Singleton<RookieMissionManager>.Inst._rmMission;
		if (rmMission == null)
		{
			return;
		}

		RookieZonePopup popup = RookieZonePopup.Create();
		popup.SetRookieMissionLevel(rmMission);
		popup.InstantShow();
	}

	/// <summary>
	/// Brings an open rookie zone up to date (mission or shop package changed).
	/// </summary>
	public void SetRookieZonePopup()
	{
		Rookie_Mission_info rmMission = Singleton<RookieMissionManager>.Inst._rmMission;
		if (RookieZonePopup.Inst != null && rmMission != null)
		{
			RookieZonePopup.Inst.SetRookieMissionLevel(rmMission);
		}
	}

	/// <summary>
	/// A mission completed: the popup shows now, or later (RookieMissionManager.ShowCompletePopup)
	/// when the mission waits for another scene.
	/// </summary>
	public void OpenRookieCompletePopup(Rookie_Mission_info rmUpdate, Rookie_Mission_info rmNext, bool bDelay, int nRewardOver)
	{
		Singleton<RookieMissionManager>.Inst.SetCompleteData(rmUpdate, rmNext, nRewardOver);

		if (!bDelay)
		{
			ShowRookieCompletePopup();
		}
	}

	public void ShowRookieCompletePopup()
	{
		RookieCompletePopup popup = RookieCompletePopup.Create();
		popup.SetRookieMission(Singleton<RookieMissionManager>.Inst.GetCompleteUpdateMission(), Singleton<RookieMissionManager>.Inst.GetCompleteNextMission());
		popup.InstantShow();
	}

	public void SetRookieAllCompletePopupRewardOver(int nRewardOver)
	{
		_nRookieAllCompleteRewardOver = nRewardOver;
	}

	/// <summary>
	/// The popup of the whole rookie chain done, held by the scene's CommonPopupList.
	/// </summary>
	public void OpenRookieAllCompletePopup()
	{
		CommonPopupList popupList = FindObjectOfType<CommonPopupList>();
		if (popupList != null && popupList._popupRookieAllComplete != null)
		{
			popupList._popupRookieAllComplete.gameObject.SetActive(true);
		}
	}

	#endregion

	#region Club K

	/// <summary>
	/// The Club K grade's text sprite; grade 0 has its own "none" sprite (as UltimateGallery).
	/// </summary>
	public string GetClubKSpriteName(int nClubK)
	{
		if (nClubK == (int)ClubK.K0)
		{
			return "icon_club_text_none";
		}
		return "icon_club_text_" + nClubK;
	}

	public string GetMyClubKSpriteName()
	{
		return GetClubKSpriteName(Singleton<GlobalData>.Inst.GetMyClubKIndex());
	}

	#endregion

	#region Housekeeping

	/// <summary>
	/// After a scene load: assets nothing refers to any more are let go.
	/// </summary>
	public void UnloadResources()
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	/// <summary>
	/// Before a scene load, where NGUI's draw calls of hidden panels would be let go
	/// (UIDrawCall.ReleaseInactive). The NGUI replacement draws nothing and keeps no draw calls, and
	/// has no such member, so there is nothing to release.
	/// </summary>
	public void ReleaseInactiveDrawCall()
	{
	}

	#endregion
}
