// Part of the start that stands in for the Unity player: the quick-menu root (menu bar and its window panels) kept across scenes.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		/// <summary>The quick-menu root's layer: its own, so that popups (layer 0) go under the scene's UI root, not under it.</summary>
		const int QuickMenuLayer = 5;

		static partial void RegisterQuickMenu()
		{
			// the window of each QUICKMENUWND_TYPE (FRIEND, MYINFO, CHAT, RANKING, MAIL), instantiated by QuickMenuManager
			string[] windows = { "Prefabs/QuickMenu/PanelFriendInfo", "Prefabs/QuickMenu/PanelMyInfo", "Prefabs/QuickMenu/PanelChat",
				"Prefabs/QuickMenu/PanelRanking", "Prefabs/QuickMenu/PanelMailBox" };
			RegisterQuickMenuWindows(windows);
			RegisterQuickMenuItems();

			// QuickMenuResourceLauncher instantiates it once; DontDestroy keeps it across scene loads
			Engine.RegisterPrefab("Prefabs/QuickMenuRoot", () =>
			{
				GameObject root = Build.Object("QuickMenuRoot");
				root.layer = QuickMenuLayer;
				root.AddComponent<UIRoot>();
				root.AddComponent<DontDestroy>();
				UIRootQuickMenu uiRoot = root.AddComponent<UIRootQuickMenu>();

				QuickMenuManager manager = Build.Object<QuickMenuManager>("QuickMenuManager", root);
				Build.Set(uiRoot, "_quickMenuManager", manager);
				GameObject[] prefabs = new GameObject[windows.Length];
				for (int i = 0; i < windows.Length; i++) prefabs[i] = Resources.Load<GameObject>(windows[i]);
				Build.Set(manager, "_goPrefab", prefabs);

				// the menu bar: one toggle per window
				QuickMenu bar = SocialData.Panel<QuickMenu>(manager.gameObject, "QuickMenu", 10, true);
				Build.Set(bar, "_toggleMenu", Build.Array<UIToggle>(bar.gameObject, "BtnMenu", windows.Length));

				// the background and the title bar shown behind and above an open window
				PanelBG bg = SocialData.Panel<PanelBG>(manager.gameObject, "PanelBG", 1, false);
				manager._panelBG = bg;
				PanelQuickMenuTitle title = SocialData.Panel<PanelQuickMenuTitle>(manager.gameObject, "PanelQuickMenuTitle", 20, false);
				Build.Set(title, "_quickMenu", Build.Object<QuickMenuTitle>("QuickMenuTitle", title.gameObject));
				manager._quickMenuTitle = title;

				// the chat balloon: the panel itself is what ShowChattingNoti switches on
				PanelChattingNoti noti = SocialData.Panel<PanelChattingNoti>(manager.gameObject, "PanelChattingNoti", 30, false);
				ChattingNoti chattingNoti = Build.Object<ChattingNoti>("ChattingNoti", noti.gameObject);
				Build.Set(noti, "_goChattingNoti", noti.gameObject);
				Build.Set(noti, "_chattingNoti", chattingNoti);
				GameObject chatMsg = Build.Object("ChatMsg", chattingNoti.gameObject);
				Build.Set(chattingNoti, "_goChattingNoti", noti.gameObject);
				Build.Set(chattingNoti, "_goChatMsg", chatMsg);
				Build.Set(chattingNoti, "_labelMsg", Build.Object<UILabel>("LabelMsg", chatMsg));
				manager._panelChattingNoti = noti;

				// the panels Global shows and hides
				PanelShop shop = SocialData.Panel<PanelShop>(manager.gameObject, "PanelShop", 100, false);
				Build.Set(shop, "_goShop", BuildShop(shop.gameObject));
				PanelRaceInfo raceInfoPanel = SocialData.Panel<PanelRaceInfo>(manager.gameObject, "PanelRaceInfo", 40, false);
				raceInfoPanel._raceInfo = BuildRaceInfo(raceInfoPanel.gameObject);
				// hidden with its panel until Global.ShowRaceInfo (Global.IsShowRaceInfo reads the window's own active state)
				raceInfoPanel._raceInfo.gameObject.SetActive(false);
				SocialData.Panel<PanelBettingResult>(manager.gameObject, "PanelBettingResult", 40, false);
				SocialData.Panel<PanelBettingHowTo>(manager.gameObject, "PanelBettingHowTo", 40, false);
				SocialData.Panel<PanelMyBetingInfoWnd>(manager.gameObject, "PanelMyBetingInfoWnd", 40, true);
				SocialData.Panel<PanelAchievement>(manager.gameObject, "PanelAchievement", 40, false);
				SocialData.Panel<PanelTutorial>(manager.gameObject, "PanelTutorial", 200, true);

				Engine.FillFields(root);
				foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = QuickMenuLayer;
				// what starts hidden in the prefab
				Build.Get<GameObject>(bg, "_bg").SetActive(false);
				Build.Get<GameObject>(Build.Get<QuickMenuTitle>(title, "_quickMenu"), "_goBtnPrev").SetActive(false);
				return root;
			});
		}

		/// <summary>The most horses a race has (lanes 1-9): the rows of each race-info list.</summary>
		const int RaceInfoRows = 9;

		/// <summary>
		/// The race info window: the tabs and views for a past race (its result and its dividends) and for the live
		/// and coming races (the chosen record columns, the overview, the records, the recent form, the jockeys), each
		/// tab a toggle of its bar showing its view; a mark per cup (RaceInfo.RACECUP_TYPE), the record columns'
		/// choice and the first-time help.
		/// </summary>
		static RaceInfo BuildRaceInfo(GameObject parent)
		{
			RaceInfo info = Build.Object<RaceInfo>("RaceInfo", parent);
			GameObject go = info.gameObject;
			GameObject tabPrev = Build.Object("TabPrev", go);
			GameObject tabLiveNext = Build.Object("TabLiveNext", go);
			Build.Set(info, "_goTabPrev", tabPrev);
			Build.Set(info, "_goTabLiveNext", tabLiveNext);

			// the views (each starts hidden: the window shows one at a time)
			RaceRecordCustom custom = RaceInfoView<RaceRecordCustom>(go, CustomRecordItem, CustomRecordRow);
			Build.Set(custom, "_raceInfo", info);
			Build.Set(custom, "_customHorseLaneNum", Build.Array<CustomHorseLaneNum>(Build.Get<UIScrollView>(custom, "_scrollView").gameObject, "LaneNum", RaceInfoRows));
			// the title bar's columns, one per record column (GlobalData._bCustomSelect)
			GameObject[] columns = Build.Objects(custom.gameObject, "Column", CustomColumns.Length);
			Build.Set(custom, "_goItems", columns);
			// a title a column, of its sort type (the columns are in RACEINFO_SORTTYPE order)
			RACEINFO_SORTTYPE[] types = new RACEINFO_SORTTYPE[columns.Length];
			for (int i = 0; i < types.Length; i++) types[i] = (RACEINFO_SORTTYPE)i;
			RaceInfoTitles(custom, types, columns);
			Build.Set(custom, "_spriteColumns", Build.Array<UISprite>(custom.gameObject, "ColumnBG", CustomColumns.Length));
			info._beforeView = new[]
			{
				RaceInfoView<RaceRecord>(go, typeof(RaceRecordItem)).gameObject,
				RaceInfoView<RaceBettingRatio>(go, typeof(RaceBettingRatioItem), row =>
				{
					RaceBettingRatioItem item = (RaceBettingRatioItem)row;
					item._spriteHorseShowNum = Build.Array<UISprite>(item.gameObject, "HorseShowNum", 5);
					item._spriteHorseShowCollec = Build.Array<UISprite>(item.gameObject, "HorseShowCollec", 5);
				}).gameObject,
			};
			info._currentComingView = new[]
			{
				custom.gameObject,
				RaceInfoTitles(RaceInfoView<RaceTotalInfo>(go, typeof(RaceTotalInfoItem)), new[] { RACEINFO_SORTTYPE.HORSE_NO, RACEINFO_SORTTYPE.STYLE, RACEINFO_SORTTYPE.IMPOST,
					RACEINFO_SORTTYPE.FRONTCLOSER, RACEINFO_SORTTYPE.CONDITION, RACEINFO_SORTTYPE.TREND, RACEINFO_SORTTYPE.JOCKEY, RACEINFO_SORTTYPE.JOCKEYWINRATE, RACEINFO_SORTTYPE.JOCKEYCONDITION }).gameObject,
				RaceInfoTitles(RaceInfoView<RaceTotalRecord>(go, typeof(RaceTotalRecordItem)), new[] { RACEINFO_SORTTYPE.HORSE_NO, RACEINFO_SORTTYPE.HORSE_NAME,
					RACEINFO_SORTTYPE.WINNINGRATE, RACEINFO_SORTTYPE.QUINELLARATE }).gameObject,
				RaceInfoTitles(RaceInfoView<RaceLastRecord>(go, typeof(RaceLastRecordItem)), new[] { RACEINFO_SORTTYPE.HORSE_NO, RACEINFO_SORTTYPE.STYLE,
					RACEINFO_SORTTYPE.AVERAGERECORD, RACEINFO_SORTTYPE.BESTRECORD }).gameObject,
				RaceInfoView<RaceJockeyInfo>(go, typeof(RaceJockeyInfoItem)).gameObject,
			};
			info._beforeDefaultTab = RaceInfoTabs(tabPrev, "BeforeTab", 51, info._beforeView);
			info._beforeDefaultToggle = System.Array.ConvertAll(info._beforeDefaultTab, tab => tab.GetComponent<UIToggle>());
			info._currentComingDefaultTab = RaceInfoTabs(tabLiveNext, "CurrentComingTab", 52, info._currentComingView);
			info._currentComingDefaultToggle = System.Array.ConvertAll(info._currentComingDefaultTab, tab => tab.GetComponent<UIToggle>());

			Transform cupInfo = Build.Object("RaceCupInfo", go).transform;
			Build.Set(info, "_trRaceCupInfo", cupInfo);
			Build.Set(info, "_goRaceCup", Build.Objects(cupInfo.gameObject, "RaceCup", 4));

			// the choice of record columns: a button for each column after the first (GlobalData._bCustomSelect), each a
			// toggle (its script before the toggle, so that a tap marks the change as the user's before it happens)
			RaceRecordCustomPopup popup = Build.Object<RaceRecordCustomPopup>("RaceRecordCustomPopup", go);
			CustomSelectBtn[] buttons = new CustomSelectBtn[CustomColumns.Length - 1];
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i] = Build.Object<CustomSelectBtn>("CustomSelectBtn" + i, popup.gameObject);
				UIToggle toggle = buttons[i].gameObject.AddComponent<UIToggle>();
				toggle.onChange.Add(new EventDelegate(buttons[i], "OnValueChange"));
				Build.Set(buttons[i], "_toggle", toggle);
			}
			Build.Set(popup, "_customSelectBtn", buttons);
			UIToggle basic = Build.Object<UIToggle>("ToggleBasicSelect", popup.gameObject);
			basic.onChange.Add(new EventDelegate(popup, "OnValueChangeBasicSelect"));
			Build.Set(popup, "_toggleBasicSelect", basic);
			Build.Set(info, "_raceRecordCustomPopup", popup);
			popup.gameObject.SetActive(false);

			RaceInfoTutorial tutorial = Build.Object<RaceInfoTutorial>("RaceInfoTutorial", go);
			Build.Set(info, "_raceInfoTutorial", tutorial);
			tutorial.gameObject.SetActive(false);
			return info;
		}

		/// <summary>
		/// A race-info tab view: T with a scroll view holding a row per horse, each a row script of itemType with its
		/// background (set up further by row); hidden.
		/// </summary>
		static T RaceInfoView<T>(GameObject parent, Type itemType, Action<Component> row = null) where T : MonoBehaviour
		{
			T view = Build.Object<T>(typeof(T).Name, parent);
			UIScrollView scroll = Build.Object<UIScrollView>("ScrollView", view.gameObject);
			scroll.gameObject.AddComponent<UIPanel>();
			Build.Set(view, "_scrollView", scroll);
			GameObject[] rows = Build.Objects(scroll.gameObject, "Row", RaceInfoRows);
			foreach (GameObject go in rows)
			{
				Component item = go.AddComponent(itemType);
				Build.Set(item, "_spriteBG", Build.Array<UISprite>(go, "BG", 1));
				if (row != null) row(item);
			}
			Build.Set(view, "_itemInfoList", rows);
			view.gameObject.SetActive(false);
			return view;
		}

		/// <summary>
		/// The column titles of a race-info view, one a column (named by its sort type, under its column object when
		/// given), each heading the view and pressed to sort its rows by that column.
		/// </summary>
		static T RaceInfoTitles<T>(T view, RACEINFO_SORTTYPE[] types, GameObject[] columns = null) where T : MonoBehaviour
		{
			RaceInfoTitle[] titles = new RaceInfoTitle[types.Length];
			for (int i = 0; i < types.Length; i++)
			{
				titles[i] = Build.Object<RaceInfoTitle>(types[i].ToString(), columns != null ? columns[i] : view.gameObject);
				Build.Set(titles[i], "_sortType", types[i]);
				Build.Set(titles[i], "_goView", view.gameObject);
			}
			Build.Set(view, "_raceInfoTitle", titles);
			Build.Set(view, "sortType", types);
			return view;
		}

		/// <summary>A bar of tabs, one per view: a toggle of the bar's group with its RaceInfoTab, showing its view while on.</summary>
		static RaceInfoTab[] RaceInfoTabs(GameObject bar, string prefix, int group, GameObject[] views)
		{
			RaceInfoTab[] tabs = new RaceInfoTab[views.Length];
			for (int i = 0; i < views.Length; i++)
			{
				UIToggle toggle = SocialData.Tab(bar, prefix + i, group, views[i]);
				tabs[i] = toggle.gameObject.AddComponent<RaceInfoTab>();
				Build.Set(tabs[i], "_toggle", toggle);
				toggle.onChange.Add(new EventDelegate(tabs[i], "OnValueChanged"));
			}
			return tabs;
		}

		/// <summary>
		/// The fields of RaceRecordCustomItem shown in each record column (RACEINFO_SORTTYPE order: lane number, horse
		/// name, style, impost, front/closer power, condition, bad habit, total record, win rate, quinella rate, recent
		/// five races, trend, average record, best record, jockey, jockey win rate, jockey quinella rate, jockey
		/// condition); the lane number has a column of its own (CustomHorseLaneNum).
		/// </summary>
		static readonly string[][] CustomColumns =
		{
			new string[0], new[] { "_labelHorseName", "_spriteWorld" }, new[] { "_labelHorseRunningStyle" }, new[] { "_labelImpost" },
			new[] { "_spriteFrontRunnerPower", "_spriteCloserPower", "_labelFrontRunnerPower", "_labelCloserPower" }, new[] { "_spriteCondition" },
			new[] { "_labelBadHabbit" }, new[] { "_labelTotalRecordCount" }, new[] { "_labelWWinRatio" }, new[] { "_labelQWinRatio" },
			new[] { "_spriteRank" }, new[] { "_spriteRecentRace" }, new[] { "_labelAverageRecRecord", "_labelAverageRecS1F", "_labelAverageRecG3F", "_spriteAvgRecRank" },
			new[] { "_labelBestRecRecord", "_labelBestRecWaterContain", "_spriteBestRecRank", "_spriteWeather" }, new[] { "_labelJockeyName" },
			new[] { "_labelJockeyWinningRate", "_spriteJockeyWinningRate" }, new[] { "_labelJockeyQuinellaRate", "_spriteJockeyQuinellaRate" },
			new[] { "_spriteJockeyCondition" },
		};

		/// <summary>The row script of the chosen record columns (internal to the game).</summary>
		static readonly Type CustomRecordItem = typeof(RaceRecordCustom).Assembly.GetType("RaceRecordCustomItem");

		/// <summary>A row of the chosen record columns: each column's widgets under its column object (shown only when chosen).</summary>
		static void CustomRecordRow(Component row)
		{
			GameObject[] columns = Build.Objects(row.gameObject, "Column", CustomColumns.Length);
			Build.Set(row, "_goItems", columns);
			Build.Set(row, "_spriteColumns", Build.Array<UISprite>(row.gameObject, "ColumnBG", CustomColumns.Length));
			for (int i = 0; i < CustomColumns.Length; i++)
				foreach (string field in CustomColumns[i])
				{
					Type type = CustomRecordItem.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FieldType;
					// the last five races: a medal each
					if (type.IsArray) Build.Set(row, field, Build.Array<UISprite>(columns[i], "Rank", 5));
					else Build.Set(row, field, Build.Object(field, columns[i]).AddComponent(type));
				}
		}

		/// <summary>The shop the shop panel holds (ShopManager and its tabs, the coupon popup).</summary>
		static GameObject BuildShop(GameObject parent)
		{
			ShopManager manager = Build.Object<ShopManager>("Shop", parent);
			GameObject go = manager.gameObject;
			ShopMain main = Build.Object<ShopMain>("ShopMain", go);
			ShopClubK clubK = Build.Object<ShopClubK>("ShopClubK", go);
			ShopGem gem = Build.Object<ShopGem>("ShopGem", go);
			ShopGTicket gTicket = Build.Object<ShopGTicket>("ShopGTicket", go);
			ShopCarrot carrot = Build.Object<ShopCarrot>("ShopCarrot", go);
			Build.Set(manager, "_shopMain", main);
			Build.Set(manager, "_shopClubK", clubK);
			Build.Set(manager, "_shopGem", gem);
			Build.Set(manager, "_shopGTicket", gTicket);
			Build.Set(manager, "_shopCarrot", carrot);

			// one slot per product the market sells in each tab (3 gem packs, 2 G packs, 2 ticket packs, 2 carrot packs for gems)
			Build.Set(gem, "_itemGem", Build.Array<ItemGem>(gem.gameObject, "ItemGem", 3));
			Build.Set(gTicket, "_itemGCoin", Build.Array<ItemGold>(gTicket.gameObject, "ItemGold", 2));
			Build.Set(gTicket, "_itemTicket", Build.Array<ItemTicket>(gTicket.gameObject, "ItemTicket", 2));
			Build.Set(carrot, "_itemCarrotLeft", Build.Array<ItemCarrot>(carrot.gameObject, "ItemCarrotGem", 2));
			Build.Set(carrot, "_itemCarrotRight", new ItemCarrot[0]);
			Build.Set(clubK, "_itemClubK", new ItemClubK[0]);

			PopupCoupon coupon = SocialData.Panel<PopupCoupon>(go, "PopupCoupon", 0, false);
			Build.Set(manager, "_coupon", coupon);
			// the shop shows when a shop button opens it
			go.SetActive(false);
			return go;
		}

		/// <summary>The windows of the quick menu, one prefab each.</summary>
		static void RegisterQuickMenuWindows(string[] paths)
		{
			Engine.RegisterPrefab(paths[0], () =>
			{
				PanelFriendInfo panel = SocialData.Window<PanelFriendInfo>("PanelFriendInfo");
				FriendInfo info = Build.Object<FriendInfo>("FriendInfo", panel.gameObject);
				FriendTutorial tutorial = Build.Object<FriendTutorial>("FriendTutorial", panel.gameObject);
				tutorial.gameObject.SetActive(false);
				Build.Set(tutorial, "_friendInfo", info);
				Build.Set(panel, "_friendInfo", info.gameObject);
				Build.Set(panel, "_friendTutorial", tutorial);

				FriendInfo_MyFriend myFriend = SocialData.FriendList<FriendInfo_MyFriend>(info.gameObject, "MyFriend");
				FriendInfo_Recommend recommend = SocialData.FriendList<FriendInfo_Recommend>(info.gameObject, "Recommend");
				FriendInfo_Accept accept = SocialData.FriendList<FriendInfo_Accept>(info.gameObject, "Accept");
				info._myFriend = myFriend.gameObject;
				info._recommend = recommend.gameObject;
				info._accept = accept.gameObject;
				Build.Set(info, "objRookieIndicatorParents", Build.Object("RookieIndicatorParent", info.gameObject));
				Build.Set(info, "_tabMyFriend", SocialData.Tab(info.gameObject, "TabMyFriend", 31, myFriend.gameObject));
				Build.Set(info, "_tabRecommend", SocialData.Tab(info.gameObject, "TabRecommend", 31, recommend.gameObject));
				Build.Set(info, "_tabAccept", SocialData.Tab(info.gameObject, "TabAccept", 31, accept.gameObject));

				// the search result row above the recommendations: a friend row of its own
				ItemSearchFriend search = Build.Object<ItemSearchFriend>("ItemSearchFriend", recommend.gameObject);
				SocialData.FriendRow(search.gameObject);
				recommend._itemSearchFriend = search;
				recommend._inputNick = SocialData.Input(recommend.gameObject, "InputNick");
				Engine.FillFields(panel.gameObject);
				return panel.gameObject;
			});

			Engine.RegisterPrefab(paths[1], () =>
			{
				MyInfo info = SocialData.Window<MyInfo>("PanelMyInfo");
				GameObject total = Build.Object("TotalInfo", info.gameObject);
				Build.Object<MyInfo_Info>("MyInfo_Info", total);
				Build.Object<MyInfo_NicknameInfo>("MyInfo_NicknameInfo", total);
				Build.Object<MyInfo_LevelInfo>("MyInfo_LevelInfo", total);
				Build.Object<MyInfo_ResourceInfo>("MyInfo_ResourceInfo", total);
				Build.Object<MyInfo_DetailInfo>("MyInfo_DetailInfo", total);
				MyInfo_Like like = Build.Object<MyInfo_Like>("MyInfo_Like", total);
				Build.Set(like, "_prefabItemFriendLike", Resources.Load<GameObject>("Prefabs/QuickMenu/ItemLikeFriend"));
				MyInfo_HorseKeepingBook book = Build.Object<MyInfo_HorseKeepingBook>("HorseKeepingBook", info.gameObject);
				Build.Set(book, "_infiniteListPanel", SocialData.List(book.gameObject, "Prefabs/QuickMenu/ItemHorseKeepingBookList"));
				MyInfo_Result result = Build.Object<MyInfo_Result>("Result", info.gameObject);
				result._infiniteListPanel = SocialData.List(result.gameObject, "Prefabs/QuickMenu/ItemBettingResultList");
				Build.Set(info, "_tabTotalInfo", SocialData.Tab(info.gameObject, "TabTotalInfo", 32, total));
				Build.Set(info, "_tabHouseKeepingBook", SocialData.Tab(info.gameObject, "TabHouseKeepingBook", 32, book.gameObject));
				Build.Set(info, "_tabResult", SocialData.Tab(info.gameObject, "TabResult", 32, result.gameObject));
				// a tab page is held hidden until its tab is chosen (their OnEnable asks for their list)
				book.gameObject.SetActive(false);
				result.gameObject.SetActive(false);
				Engine.FillFields(info.gameObject);
				return info.gameObject;
			});

			Engine.RegisterPrefab(paths[2], () =>
			{
				PanelChat panel = SocialData.Window<PanelChat>("PanelChat");
				Chatting chatting = Build.Object<Chatting>("Chatting", panel.gameObject);
				Build.Set(panel, "_chatting", chatting.gameObject);
				ChattingAll all = SocialData.ChatList<ChattingAll>(chatting.gameObject, "ChattingAll");
				ChattingWhisper whisper = SocialData.ChatList<ChattingWhisper>(chatting.gameObject, "ChattingWhisper");
				ChattingAnnounce announce = SocialData.ChatList<ChattingAnnounce>(chatting.gameObject, "ChattingAnnounce");
				UIInput allInput = SocialData.Input(all.gameObject, "InputMsg");
				Build.Set(all, "_inputMsg", allInput);
				whisper._inputMsg = SocialData.Input(whisper.gameObject, "InputMsg");
				whisper._inputNickname = SocialData.Input(whisper.gameObject, "InputNickname");
				announce._inputAnnounce = SocialData.Input(announce.gameObject, "InputAnnounce");
				Build.Set(chatting, "_goChatting", new[] { all.gameObject, whisper.gameObject, announce.gameObject });
				Build.Set(chatting, "_input", new[] { allInput, whisper._inputMsg, announce._inputAnnounce });
				Build.Set(chatting, "_tabAll", SocialData.Tab(chatting.gameObject, "TabAll", 33, all.gameObject));
				Build.Set(chatting, "_tabWhisper", SocialData.Tab(chatting.gameObject, "TabWhisper", 33, whisper.gameObject));
				Build.Set(chatting, "_tabAnnounce", SocialData.Tab(chatting.gameObject, "TabAnnounce", 33, announce.gameObject));
				// the channel number field: the label Chatting reads is the input's own label
				UIInput channelNum = SocialData.Input(chatting.gameObject, "InputChannelNum");
				Build.Set(chatting, "_inputChannelNum", channelNum);
				Build.Set(chatting, "_labelChannelNum", channelNum.label);

				// the channel drop-down: one item per chat category
				DropDownListChannel dropDown = Build.Object<DropDownListChannel>("DropDownListChannel", chatting.gameObject);
				Build.Set(chatting, "_dropDownListChannel", dropDown);
				GameObject[] channelItems = Build.Objects(dropDown.gameObject, "ChannelItem", 4);
				UILabel[] channelNames = new UILabel[channelItems.Length];
				for (int i = 0; i < channelItems.Length; i++) channelNames[i] = Build.Object<UILabel>("LabelChannelName", channelItems[i]);
				Build.Set(dropDown, "_goChannelItem", channelItems);
				Build.Set(dropDown, "_labelChannelName", channelNames);
				Engine.FillFields(panel.gameObject);
				// the emoticon picker: a button a sprite of Defines.strChatEmoticon, each passing its sprite to OnClickEmoticon
				GameObject emoticons = Build.Get<GameObject>(chatting, "_goEmoticonContainer");
				for (int i = 0; i < Defines.strChatEmoticon.GetLength(0); i++)
				{
					UISprite emoticon = Build.Object<UISprite>(Defines.strChatEmoticon[i, 0], emoticons);
					emoticon.spriteName = Defines.strChatEmoticon[i, 0];
					emoticon.gameObject.AddComponent<UIButton>().onClick.Add(Call(chatting, "OnClickEmoticon", emoticon));
				}
				emoticons.SetActive(false);
				return panel.gameObject;
			});

			// the ranking window: a tab a ranking (TabERT_RACE race winnings, TabERT_RESOURCE G held, TabERT_CARROTBOX
			// carrots), each showing a list of its own that asks for its first page when shown
			Engine.RegisterPrefab(paths[3], () =>
			{
				GameObject panel = Build.Object("PanelRanking");
				panel.AddComponent<UIPanel>().depth = 50;
				foreach (ENUM_RANKING_TYPE type in Enum.GetValues(typeof(ENUM_RANKING_TYPE)))
				{
					RankingListPopulator list = Build.Object<RankingListPopulator>("Ranking" + type, panel);
					list.gameObject.AddComponent<UIPanel>();
					list.nRankingType = (int)type;
					list.itemPrefab = Resources.Load<GameObject>("Prefabs/QuickMenu/RankingItem");
					list.sectionPrefab = Build.Object("Section", list.gameObject);
					SocialData.Tab(panel, "Tab" + type, 35, list.gameObject).value = type == ENUM_RANKING_TYPE.ERT_RACE;
					list.gameObject.SetActive(type == ENUM_RANKING_TYPE.ERT_RACE);
				}
				Engine.FillFields(panel);
				return panel;
			});

			Engine.RegisterPrefab(paths[4], () =>
			{
				PanelMailBox panel = SocialData.Window<PanelMailBox>("PanelMailBox");
				MailBox mailBox = Build.Object<MailBox>("MailBox", panel.gameObject);
				AniMailIconReceive ani = Build.Object<AniMailIconReceive>("AniMailIconReceive", panel.gameObject);
				GameObject receiveAll = Build.Object("ReceiveAllGift", panel.gameObject);
				receiveAll.SetActive(false);
				Build.Set(panel, "_mailBox", mailBox.gameObject);
				Build.Set(panel, "_aniMailIconReceive", ani);
				Build.Set(panel, "_receiveAllGift", receiveAll);
				Build.Set(mailBox, "_aniMailIconReceive", ani);
				mailBox._ItemHeight = 120;
				mailBox.ItemPrefab = Resources.Load<GameObject>("Prefabs/QuickMenu/ItemMail");
				UITable table = Build.Object<UITable>("Table", mailBox.gameObject);
				Build.Set(mailBox, "_table", table);
				mailBox.ItemCloneParent = table.gameObject;
				Engine.FillFields(panel.gameObject);
				return panel.gameObject;
			});
		}

		/// <summary>The rows the windows' lists clone.</summary>
		static void RegisterQuickMenuItems()
		{
			Engine.RegisterPrefab("Prefabs/QuickMenu/ItemFriend", () =>
			{
				GameObject row = Build.Object("ItemFriend");
				SocialData.FriendRow(row);
				return row;
			});
			// a memo opens with a scale tween (played by OK), whose end marks the memo read
			Engine.RegisterPrefab("Prefabs/QuickMenu/ItemMail", () =>
			{
				ItemMail item = Build.Object<ItemMail>("ItemMail");
				Engine.FillFields(item.gameObject);
				GameObject tween = Build.Get<GameObject>(item, "_goTween");
				TweenScale open = tween.AddComponent<TweenScale>();
				open.duration = 0.3f;
				open.enabled = false;
				open.onFinished.Add(new EventDelegate(item, "OnItemMailOpenAniFinished"));
				Build.Get<UIPlayTween>(item, "_playTween").tweenTarget = tween;
				Build.Get<GameObject>(item, "_goTweenSpriteBG").AddComponent<UISprite>();
				return item.gameObject;
			});
			Engine.RegisterPrefab("Prefabs/QuickMenu/ChatContent", () =>
			{
				ChatContent item = Build.Object<ChatContent>("ChatContent");
				Engine.FillFields(item.gameObject);
				Build.Get<UILabel>(item, "_label").fontSize = 24;
				return item.gameObject;
			});
			Engine.RegisterPrefab("Prefabs/QuickMenu/ItemLikeFriend", () =>
			{
				ItemLikeFriend item = Build.Object<ItemLikeFriend>("ItemLikeFriend");
				Engine.FillFields(item.gameObject);
				return item.gameObject;
			});
			// the rows of my bets and of my winning bets, with their column lines
			Engine.RegisterPrefab("Prefabs/QuickMenu/ItemHorseKeepingBookList", () =>
			{
				ItemHorseKeepingBookList item = Build.Object<ItemHorseKeepingBookList>("ItemHorseKeepingBookList");
				item.spriteLineV = Build.Objects(item.gameObject, "LineV", 5);
				Engine.FillFields(item.gameObject);
				return item.gameObject;
			});
			Engine.RegisterPrefab("Prefabs/QuickMenu/ItemBettingResultList", () =>
			{
				ItemBettingResultList item = Build.Object<ItemBettingResultList>("ItemBettingResultList");
				item.spriteLineV = Build.Objects(item.gameObject, "LineV", 4);
				Engine.FillFields(item.gameObject);
				return item.gameObject;
			});
			Engine.RegisterPrefab("Prefabs/QuickMenu/RankingItem", () =>
			{
				RankingItemBehavior item = Build.Object<RankingItemBehavior>("RankingItem");
				Engine.FillFields(item.gameObject);
				return item.gameObject;
			});
		}
	}

	/// <summary>Helpers for the social and quick-menu builders: what the inspector would set on the scripts' fields.</summary>
	static class SocialData
	{
		/// <summary>A panel under the parent (a UIPanel of that depth carrying T), shown or hidden as the prefab leaves it.</summary>
		public static T Panel<T>(GameObject parent, string name, int depth, bool active) where T : Component
		{
			GameObject go = Build.Object(name, parent);
			go.AddComponent<UIPanel>().depth = depth;
			T c = go.AddComponent<T>();
			go.SetActive(active);
			return c;
		}

		/// <summary>The root of a quick-menu window prefab: a panel carrying T.</summary>
		public static T Window<T>(string name) where T : Component
		{
			GameObject go = Build.Object(name);
			go.AddComponent<UIPanel>().depth = 50;
			return go.AddComponent<T>();
		}

		/// <summary>A tab: a toggle of the window's group whose UIToggledObjects shows its page while it is on.</summary>
		public static UIToggle Tab(GameObject parent, string name, int group, GameObject page)
		{
			UIToggle toggle = Build.Object<UIToggle>(name, parent);
			toggle.group = group;
			toggle.gameObject.AddComponent<UIToggledObjects>().activate.Add(page);
			return toggle;
		}

		/// <summary>A text field with the label that shows its text.</summary>
		public static UIInput Input(GameObject parent, string name)
		{
			UIInput input = Build.Object<UIInput>(name, parent);
			input.label = Build.Object<UILabel>("Label", input.gameObject);
			return input;
		}

		/// <summary>A friend row's scripts on go: ItemFriend, with the parents of its rookie-mission marks.</summary>
		public static void FriendRow(GameObject go)
		{
			ItemFriend item = go.AddComponent<ItemFriend>();
			Build.Set(item, "objRookieIndicatorParents", Build.Objects(go, "RookieIndicatorParent", 4));
			Engine.FillFields(go);
		}

		/// <summary>A friend list tab: a ScrollViewBasic cloning the friend row.</summary>
		public static T FriendList<T>(GameObject parent, string name) where T : ScrollViewBasic
		{
			T list = Build.Object<T>(name, parent);
			Build.Set(list, "_nItemHeight", 120);
			Build.Set(list, "_prefab", Resources.Load<GameObject>("Prefabs/QuickMenu/ItemFriend"));
			return list;
		}

		/// <summary>A chat list tab: a ChatScrollViewBasic cloning the chat line, in a scroll panel.</summary>
		public static T ChatList<T>(GameObject parent, string name) where T : ChatScrollViewBasic
		{
			T list = Build.Object<T>(name, parent);
			Build.Set(list, "_nItemHeight", 30);
			Build.Set(list, "_prefab", Resources.Load<GameObject>("Prefabs/QuickMenu/ChatContent"));
			Build.Set(list, "_panelScrollView", Build.Object<UIPanel>("PanelScrollView", list.gameObject));
			return list;
		}

		/// <summary>A list of infinite-list rows cloned from the item prefab at path.</summary>
		public static DerbyInfiniteListPopulator List(GameObject parent, string itemPath)
		{
			DerbyInfiniteListPopulator list = Build.Object<DerbyInfiniteListPopulator>("List", parent);
			list.gameObject.AddComponent<UIPanel>();
			list.itemPrefab = Resources.Load<GameObject>(itemPath);
			list.sectionPrefab = Build.Object("Section", list.gameObject);
			return list;
		}
	}
}
