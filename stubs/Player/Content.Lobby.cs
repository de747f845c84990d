// Part of the start that stands in for the Unity player: the lobby scene (profile, currencies, race buttons, the game carousel).
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static partial void RegisterLobby()
		{
			// an entry of the carousel (LobbyItemListView._prefabLobbyItem): icon, name (localized from the Lobby table), carrot count, selection mark
			Engine.RegisterPrefab("Prefabs/Lobby/LobbyItem", () =>
			{
				GameObject root = Build.Object("LobbyItem");
				root.AddComponent<UIWidget>();
				LobbyItem item = root.AddComponent<LobbyItem>();
				item._labelItemName = Build.Object<UILabel>("Name", root);
				item._labelItemName.gameObject.AddComponent<UILocalize>();
				// the mark of the tile in the middle; a click on a tile centers the carousel on it
				item._spriteSel = Build.Object<UISprite>("Selected", root);
				item._spriteSel.gameObject.SetActive(false);
				root.AddComponent<UICenterOnClick>();
				return root;
			});

			// the mark the rookie mission puts on a lobby button (LobbyScene.objRookieIndicator)
			Engine.RegisterPrefab("Prefabs/Lobby/RookieIndicator", () => Build.Object("RookieIndicator"));

			// the first-run tutorial PanelTutorial opens in the lobby (characters with their text, touch regions, skip)
			Engine.RegisterPrefab("Prefabs/Tutorial", () =>
			{
				GameObject root = Build.Object("Tutorial");
				root.AddComponent<UIPanel>();
				Tutorial tutorial = root.AddComponent<Tutorial>();
				// the touch region's arrow keeps its animations one level further down than the blank fields reach
				tutorial._tutoTouchRegion = Build.Object<TutorialTouchRegion>("_tutoTouchRegion", root);
				// the click blocker is a widget (the race steps move its anchor)
				tutorial._goProtectClick = Build.Object<UIWidget>("_goProtectClick", root).gameObject;
				// the regions the steps highlight, one a value of the type that indexes them (ShowTouchRegion, ShowScreenIntro, ShowRectRegion)
				GameObject regions = tutorial._tutoTouchRegion.gameObject;
				tutorial._tutoTouchRegion._widgetTouchRegion = Build.Array<UIWidget>(regions, "TouchRegion", System.Enum.GetValues(typeof(TOUCHREGION_TYPE)).Length);
				tutorial._tutoTouchRegion._widgetScreenIntro = Build.Array<UIWidget>(regions, "ScreenIntro", System.Enum.GetValues(typeof(SCREENINTRO_TYPE)).Length);
				tutorial._tutoTouchRegion._widgetRectRegion = Build.Array<UIWidget>(regions, "RectRegion", System.Enum.GetValues(typeof(RECTREGION_TYPE)).Length);
				return root;
			});

			// the tutorial's start question and its rewards
			Build.Popup<PopupTutorialStart>("Prefabs/Popups/PopupTutorialStart");
			Build.Popup<PopupTutorialBasicReward>("Prefabs/Popups/PopupTutorialBasicReward");
			Build.Popup<PopupTutorialCompleteReward>("Prefabs/Popups/PopupTutorialCompleteReward");

			// the tutorial's skip question (Tutorial.OnClickSkip): Yes goes on with the tutorial, No ends it
			Engine.RegisterPrefab("Prefabs/Popups/PopupTutorialSkip", () =>
			{
				GameObject root = Build.Object("PopupTutorialSkip");
				root.AddComponent<UIPanel>();
				root.AddComponent<PopupTutorialSkip>();
				return root;
			});

			Engine.RegisterScene("LobbyScene", () =>
			{
				Build.Launcher();
				GameObject ui = Build.UIRoot();

				// the quick-menu root kept across scenes, made once
				Build.Object<QuickMenuResourceLauncher>("QuickMenuResourceLauncher").m_goQuickMenuRootPrefab = Resources.Load<GameObject>("Prefabs/QuickMenuRoot");

				LobbyScene lobby = Build.Controller<LobbyScene>(ui);
				lobby.objRookieIndicator = Resources.Load<GameObject>("Prefabs/Lobby/RookieIndicator");
				// the buttons a rookie-mission indicator can sit on, in the order of LobbyScene's names
				// (event, notice, shop, timebonus, race, carrotbox, collection, quickmenu)
				lobby.objRookieIndicatorParents = Build.Objects(lobby.gameObject, "RookieIndicatorParent", 8);
				lobby.objRookieIndicatorParents[3] = FreeTicketWidget(ui);
				lobby._promotionOn = Build.Object("PromotionOn", lobby.gameObject);
				lobby._promotionOn.SetActive(false);
				// the debug label TestFontTexture writes the font's size to, not shown
				lobby._label = Build.Object<UILabel>("FontTextureLabel", lobby.gameObject);
				lobby._label.gameObject.SetActive(false);
				lobby._tempPopupForShowLanaguage = LanguageShowingSettings(ui);

				// the player's header: nickname, level, club badge, experience
				Build.Object<LobbyProfile>("LobbyProfile", ui);

				// the currencies: gem, carrot, horse tickets, G coins
				LobbyTitle title = Build.Object<LobbyTitle>("LobbyTitle", ui);
				title.gameObject.AddComponent<UIWidget>();

				// the race buttons: betting, race info, my bets, booking
				Build.Object<LobbyRaceInfo>("LobbyRaceInfo", ui);

				// the carousel of game areas from the Lobby table
				LobbyItemListView list = Build.Object<LobbyItemListView>("LobbyItemListView", ui);
				GameObject scrollView = Build.Object("ScrollView", list.gameObject);
				UIPanel clip = scrollView.AddComponent<UIPanel>();
				clip.clipping = UIDrawCall.Clipping.SoftClip;
				clip.baseClipRegion = new Vector4(0f, 0f, 780f, 300f);
				scrollView.AddComponent<UIScrollView>();
				GameObject grid = Build.Object("Grid", scrollView);
				grid.AddComponent<UICenterOnChild>();
				Build.Set(list, "_goScrollView", scrollView);
				Build.Set(list, "_grid", grid);
				Build.Set(list, "_prefabLobbyItem", Resources.Load<GameObject>("Prefabs/Lobby/LobbyItem"));

				PopupList(ui);

				// the package button (LobbyScene._buttonEvent): shown while the server offers a package, it buys that package
				ButtonEvent package = Build.Object<ButtonEvent>("ButtonEvent", ui);
				UIButton packageButton = package.gameObject.AddComponent<UIButton>();
				packageButton.onClick.Add(new EventDelegate(lobby, "OnClickBuyShopPackage"));
				Build.Set(package, "_button", packageButton);
				Build.Label(package.gameObject, "PackageButtonLabel", "Package");
				package.gameObject.SetActive(false);
				lobby._buttonEvent = package;

				// the notices: the lobby's notice button (the rookie indicator's notice slot) shows PopupNotice
				PopupNotice notice = Notices(ui);
				GameObject noticeButton = lobby.objRookieIndicatorParents[1];
				noticeButton.name = "NoticeButton";
				noticeButton.AddComponent<UIButton>().onClick.Add(new EventDelegate(notice, "Show"));
			});

			// the scene GlobalSceneControl.GoToReloadScene passes through to show the current scene anew (the settings'
			// language change): it goes back to the scene that was shown; its script is not among the sources, so a
			// tween of no length whose end is wired to GoToPrevScene stands in for it
			Engine.RegisterScene("ReloadLobbyScene", () =>
			{
				Build.Launcher();
				TweenAlpha back = Build.Object<TweenAlpha>("GoToPrevScene");
				back.duration = 0f;
				back.onFinished.Add(new EventDelegate(Global.Inst.SceneControl, "GoToPrevScene"));
			});

			// a notice's line in PopupNotice's list: its title; a tap opens the notice
			Engine.RegisterPrefab("Prefabs/Lobby/NoticeListItem", () =>
			{
				GameObject root = Build.Object("NoticeListItem");
				root.AddComponent<UIWidget>();
				NoticeListItem item = root.AddComponent<NoticeListItem>();
				Build.Set(item, "_labelTitle", Build.Object<UILabel>("Title", root));
				// the popup that lists it sets its _popupNotice
				Engine.LeaveEmpty(item, "_popupNotice");
				return root;
			});
		}

		/// <summary>
		/// The free tickets of the lobby's and the race course's title bar (FreeTicket): the all-in recharge button and the
		/// time bonus (its state marks, its ticket counts and time, its gauge, the gained tickets' animation), each a button (a
		/// collider the widget switches); both hidden until the server's answers show one.
		/// </summary>
		static GameObject FreeTicketWidget(GameObject parent)
		{
			FreeTicket free = Build.Object<FreeTicket>("FreeTicket", parent);
			free.m_widget = free.gameObject.AddComponent<UIWidget>();
			free.m_objAIC = Build.Object("AllInCharge", free.gameObject);
			free.m_objAIC.AddComponent<BoxCollider>();
			free.m_objAIC.SetActive(false);
			GameObject tb = free.m_objTB = Build.Object("TimeBonus", free.gameObject);
			tb.AddComponent<BoxCollider>();
			free.m_objTBIng = Build.Object("Ing", tb);
			free.m_objTBTicket0 = Build.Object("Ticket0", tb);
			free.m_objTBMax = Build.Object("Max", tb);
			free.m_objTBTicketBg = Build.Object("TicketBg", tb);
			free.m_objTBGaugeBg = Build.Object("GaugeBg", tb);
			// the gained tickets play their animation when shown; its end reaches FreeTicket.OnAnimation
			Animation getTicket = MiniGames.Reporting(Build.Object<Animation>("Ani_GetTicket", tb), "Ani_GetTicket", 1f);
			getTicket.playAutomatically = true;
			free.m_objTBGetTicket = getTicket.gameObject;
			free.m_labelTBTicketNow = Build.Object<UILabel>("TicketNow", free.m_objTBTicketBg);
			free.m_labelTBTicketMax = Build.Object<UILabel>("TicketMax", free.m_objTBTicketBg);
			free.m_labelTBTicketGet = Build.Object<UILabel>("TicketGet", free.m_objTBGetTicket);
			free.m_labelTBTime = Build.Object<UILabel>("Time", free.m_objTBGaugeBg);
			free.m_spriteTBBar = Build.Object<UISprite>("Bar", free.m_objTBGaugeBg);
			tb.SetActive(false);
			return free.gameObject;
		}

		/// <summary>
		/// The notice popup the lobby holds inactive: the list (its own panel, a scroll bar and a grid the notices' lines
		/// are put in) and the detail of one notice (title and text), which the list gives way to.
		/// </summary>
		static PopupNotice Notices(GameObject ui)
		{
			GameObject root = Build.Object("PopupNotice", ui);
			root.AddComponent<UIPanel>();
			PopupNotice popup = root.AddComponent<PopupNotice>();
			UIPanel list = Build.Object<UIPanel>("NoticeList", root);
			UIGrid grid = Build.Object<UIGrid>("Grid", list.gameObject);
			Build.Set(popup, "_panelChild", list);
			Build.Set(popup, "_parent", grid.transform);
			Build.Set(popup, "_grid", grid);
			Build.Set(popup, "_scrollBar", Build.Object<UIScrollBar>("ScrollBar", list.gameObject));
			Build.Set(popup, "_prefab", Resources.Load<GameObject>("Prefabs/Lobby/NoticeListItem"));
			Build.Set(popup, "_nItemHeight", 40);
			NoticeDetail detail = Build.Object<NoticeDetail>("NoticeDetail", root);
			Build.Set(detail, "_labelTitle", Build.Object<UILabel>("Title", detail.gameObject));
			Build.Set(detail, "_labelMsg", Build.Object<UILabel>("Message", detail.gameObject));
			Build.Set(popup, "_noticeDetail", detail);
			root.SetActive(false);
			return popup;
		}

		/// <summary>
		/// The scene's CommonPopupList: each popup it names, held inactive under the UI root until a wired button or the
		/// code shows it (the prefab of that popup where one is registered, e.g. _popupSetting is the settings window).
		/// </summary>
		static void PopupList(GameObject ui)
		{
			CommonPopupList list = Build.Object<CommonPopupList>("CommonPopupList", ui);
			foreach (System.Reflection.FieldInfo field in typeof(CommonPopupList).GetFields())
			{
				string name = field.FieldType == typeof(PopupFriendInfo) ? "PopupFriendInfo" + field.Name.Substring(field.Name.Length - 1) : field.FieldType.Name;
				GameObject prefab = Resources.Load<GameObject>("Prefabs/Popups/" + name);
				GameObject popup = prefab != null ? Object.Instantiate(prefab) : Build.Object(name).AddComponent<UIPanel>().gameObject;
				popup.name = name;
				popup.transform.parent = list.transform;
				if (prefab == null) popup.AddComponent(field.FieldType);
				popup.SetActive(false);
				field.SetValue(list, popup.GetComponent(field.FieldType));
			}
		}

		/// <summary>
		/// The settings popup the lobby holds only so that its language page is drawn once (LobbyScene.TestFontTexture
		/// turns it off and on): opened on that page, and invisible (its panel's alpha is 0).
		/// </summary>
		static PopupSetting LanguageShowingSettings(GameObject parent)
		{
			PopupSetting popup = Build.Object<PopupSetting>("PopupSettingForShowLanguage", parent);
			popup.gameObject.AddComponent<UIPanel>().alpha = 0f;
			// each option is an on/off pair of toggles in a group of its own; then the tabs, then the languages
			int group = 100;
			popup._finishingNoticeForBooking = TogglePair(popup.gameObject, "FinishingNoticeForBooking", ++group);
			popup._noticeWhenCarrotIsDone = TogglePair(popup.gameObject, "NoticeWhenCarrotIsDone", ++group);
			popup._eventNotification = TogglePair(popup.gameObject, "EventNotification", ++group);
			popup._soundBGM = TogglePair(popup.gameObject, "SoundBGM", ++group);
			popup._soundEffect = TogglePair(popup.gameObject, "SoundEffect", ++group);
			popup._showChatBalloon = TogglePair(popup.gameObject, "ShowChatBalloon", ++group);
			popup._soundComment = TogglePair(popup.gameObject, "SoundComment", ++group);
			popup._tabBtn = Build.Array<UIToggle>(popup.gameObject, "Tab", 4);
			++group;
			foreach (UIToggle tab in popup._tabBtn) tab.group = group;
			popup._ChangeLanguage = Build.Object("ChangeLanguage", popup.gameObject);
			popup._languageSelect = Build.Array<UIToggle>(popup._ChangeLanguage, "Language", 6);
			++group;
			foreach (UIToggle language in popup._languageSelect)
			{
				language.group = group;
				Build.Object<UILabel>("Label", language.gameObject);
			}
			Build.Set(popup, "_defLanguageOpen", true);
			return popup;
		}

		static UIToggle[] TogglePair(GameObject parent, string name, int group)
		{
			UIToggle[] pair = Build.Array<UIToggle>(parent, name, 2);
			foreach (UIToggle toggle in pair) toggle.group = group;
			return pair;
		}
	}
}
