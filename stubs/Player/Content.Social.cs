// Part of the start that stands in for the Unity player: the scenes and popups of friends, mail, missions, shop, coupons, notices, settings and profiles.
using UnityEngine;

namespace Player
{
	public static partial class Content
	{
		static partial void RegisterSocial()
		{
			RegisterAchievementScene();
			RegisterFriendPopups();
			RegisterShopPopups();
			RegisterRookiePopups();
			RegisterSettingPopups();
		}

		/// <summary>The daily and world missions, a scene of their own (SCENE.AchievementScene).</summary>
		static void RegisterAchievementScene()
		{
			Engine.RegisterPrefab("Prefabs/Achievement/AchievementItem", () =>
			{
				AchievementItem item = Build.Object<AchievementItem>("AchievementItem");
				item.objAccept = Build.Object<UISprite>("Accept", item.gameObject).gameObject;
				item.spAcceptButton = Build.Object<UISprite>("AcceptButton", item.objAccept);
				item.spAcceptButton.gameObject.AddComponent<UIButton>();
				Animation ani = Build.Object<Animation>("AniComplete", item.gameObject);
				ani.clip = new AnimationClip { name = "Complete", length = 1f };
				Build.Set(item, "aniComplete", ani);
				Engine.FillFields(item.gameObject);
				return item.gameObject;
			});

			Engine.RegisterScene("AchievementScene", () =>
			{
				Build.Launcher();
				Build.Object<QuickMenuResourceLauncher>("QuickMenuResourceLauncher").m_goQuickMenuRootPrefab = Resources.Load<GameObject>("Prefabs/QuickMenuRoot");
				GameObject ui = Build.UIRoot();
				Build.Object<AchievementScene>("AchievementScene", ui);
				AchievementCtrl ctrl = Build.Controller<AchievementCtrl>(ui);
				Build.Set(ctrl, "_AchievementListViewDaily", AchievementList(ctrl.gameObject, "AchievementListViewDaily"));
				Build.Set(ctrl, "_AchievementListViewWorld", AchievementList(ctrl.gameObject, "AchievementListViewWorld"));
				UIToggle[] tabs = Build.Array<UIToggle>(ctrl.gameObject, "TabAchieveType", 2);
				tabs[0].group = tabs[1].group = 34;
				Build.Set(ctrl, "UITgAchieveTypes", tabs);
				Build.Set(ctrl, "objReceiveAllButton", Build.Object<UIWidget>("BtnReceiveAll", ctrl.gameObject).gameObject);
			});
		}

		static AchievementListView AchievementList(GameObject parent, string name)
		{
			AchievementListView view = Build.Object<AchievementListView>(name, parent);
			Build.Set(view, "_DerbyInfiniteListPopulator", SocialData.List(view.gameObject, "Prefabs/Achievement/AchievementItem"));
			return view;
		}

		/// <summary>Profiles of other players, friend lists to pick from, and writing a message.</summary>
		static void RegisterFriendPopups()
		{
			RegisterPopupFriendInfo("Prefabs/Popups/PopupFriendInfo1");
			RegisterPopupFriendInfo("Prefabs/Popups/PopupFriendInfo2");
			Build.Popup<PopupNewMessage>("Prefabs/Popups/PopupNewMessage", p =>
			{
				Build.Set(p, "_inputMsg", SocialData.Input(p.gameObject, "InputMsg"));
			});
			Build.Popup<PopupTypeDirectly>("Prefabs/Popups/PopupTypeDirectly", p =>
			{
				p._inputNick = SocialData.Input(p.gameObject, "InputNick");
				Build.Get<UIButton>(p, "_btnOK").gameObject.SetActive(false);
			});

			Engine.RegisterPrefab("Prefabs/Popups/ItemFriendInPopup", () =>
			{
				ItemFriendInPopup item = Build.Object<ItemFriendInPopup>("ItemFriendInPopup");
				Engine.FillFields(item.gameObject);
				return item.gameObject;
			});
			Build.Popup<PopupFriendList>("Prefabs/Popups/PopupFriendList", p => FriendPickList<PopupFriendListScrollView>(p.gameObject));
			Build.Popup<PopupGiftFriendList>("Prefabs/Popups/PopupGiftFriendList", p => FriendPickList<PopupGiftFriendListScrollView>(p.gameObject));
		}

		/// <summary>
		/// A player's profile popup: the info and likes pages under their tabs (the popup sets the tabs' group), one
		/// script each that both of its fields name, and the add-friend button's label that takes the button's colour.
		/// </summary>
		static void RegisterPopupFriendInfo(string path)
		{
			Engine.RegisterPrefab(path, () =>
			{
				GameObject root = Build.Object(path.Substring(path.LastIndexOf('/') + 1));
				root.AddComponent<UIPanel>();
				PopupFriendInfo p = root.AddComponent<PopupFriendInfo>();
				User_DetailInfo detail = Build.Object<User_DetailInfo>("Info", root);
				User_Like likes = Build.Object<User_Like>("Like", root);
				Build.Set(likes, "_prefabItemFriendLike", Resources.Load<GameObject>("Prefabs/QuickMenu/ItemLikeFriend"));
				Build.Set(p, "_goInfo", detail.gameObject);
				Build.Set(p, "_goLike", likes.gameObject);
				Build.Set(p, "_info", detail);
				Build.Set(p, "_detailinfo", detail);
				Build.Set(p, "_like", likes);
				Build.Set(p, "_userlike", likes);
				Build.Set(p, "_tabInfo", SocialData.Tab(root, "TabInfo", 0, detail.gameObject));
				Build.Set(p, "_tabLike", SocialData.Tab(root, "TabLike", 0, likes.gameObject));
				Build.Set(p, "_labelColorAddFriend", Build.Object<UILabel>("LabelAddFriend", root).gameObject.AddComponent<UILabelColor>());
				return root;
			});
		}

		/// <summary>The friend list of a popup: a scroll view beside the popup script, cloning the pick row.</summary>
		static void FriendPickList<T>(GameObject popup) where T : PopupFriendListScrollView
		{
			T list = popup.AddComponent<T>();
			Build.Set(list, "_nItemHeight", 110);
			Build.Set(list, "_prefab", Resources.Load<GameObject>("Prefabs/Popups/ItemFriendInPopup"));
			Engine.FillFields(popup);
		}

		/// <summary>The shop's popups: too few goods, the package offer.</summary>
		static void RegisterShopPopups()
		{
			Build.Popup<PopupLackOfGoods>("Prefabs/Popups/PopupLackOfGoods");
			// the sale offers the lobby shows once a day when the market has them
			Build.Popup<PopupSale1Pack>("Prefabs/Popups/PopupSale1Pack");
			Build.Popup<PopupSale3Pack>("Prefabs/Popups/PopupSale3Pack");
			Build.Popup<PopupPackagePopup>("Prefabs/Popups/PopupPackagePopup", p =>
			{
				Build.Set(p, "_goPackage", Build.Objects(p.gameObject, "Package", 3));
			});
		}

		/// <summary>The rookie missions' zone and their completion.</summary>
		static void RegisterRookiePopups()
		{
			Build.Popup<RookieZonePopup>("Prefabs/Popups/RookieZonePopup", p =>
			{
				Build.Set(p, "riRookieMissionIcons", Build.Array<RookieMissionIcon>(p.gameObject, "RookieMissionIcon", 5));
				Build.Set(p, "gaugeDots", Build.Array<GaugeDot>(p.gameObject, "GaugeDot", 5));
				Build.Set(p, "spStarCount", Build.Array<UISprite>(p.gameObject, "Star", 3));
			});
			Build.Popup<RookieCompletePopup>("Prefabs/Popups/RookieCompletePopup", p =>
			{
				Build.Set(p, "spCompleteStar", Build.Array<UISprite>(p.gameObject, "CompleteStar", 3));
				Build.Set(p, "spNextStar", Build.Array<UISprite>(p.gameObject, "NextStar", 3));
				Build.Set(p, "lbRookieContent", Build.Array<UILabel>(p.gameObject, "Content", 2));
				Build.Set(p, "lbRookieLocation", Build.Array<UILabel>(p.gameObject, "Location", 2));
				Build.Set(p, "objStageReward", Build.Objects(p.gameObject, "StageReward", 2));
				Build.Set(p, "objReward", Build.Objects(p.gameObject, "Reward", 2));
				Build.Set(p, "lbRewardCount", Build.Array<UILabel>(p.gameObject, "RewardCount", 2));
				Build.Set(p, "lbStageRewardCount", Build.Array<UILabel>(p.gameObject, "StageRewardCount", 2));
			});
		}

		/// <summary>The settings popup.</summary>
		static void RegisterSettingPopups()
		{
			Build.Popup<PopupSetting>("Prefabs/Popups/PopupSetting", SetupPopupSetting);
		}

		/// <summary>
		/// What the settings prefab holds beyond its plain fields: the on/off pair of each option (exclusive), the
		/// language choices (the six languages the game offers, as SelectLanguage lists them, each with the label
		/// naming it) and the four tabs; each pair, the languages and the tabs are a toggle group of their own.
		/// </summary>
		static void SetupPopupSetting(PopupSetting p)
		{
			GameObject go = p.gameObject;
			p._finishingNoticeForBooking = SettingPair(go, "FinishingNoticeForBooking", 11);
			p._noticeWhenCarrotIsDone = SettingPair(go, "NoticeWhenCarrotIsDone", 12);
			p._eventNotification = SettingPair(go, "EventNotification", 13);
			p._soundBGM = SettingPair(go, "SoundBGM", 14);
			p._soundEffect = SettingPair(go, "SoundEffect", 15);
			p._showChatBalloon = SettingPair(go, "ShowChatBalloon", 16);
			p._soundComment = SettingPair(go, "SoundComment", 17);
			p._languageSelect = new UIToggle[6];
			for (int i = 0; i < p._languageSelect.Length; i++)
			{
				p._languageSelect[i] = Build.Object<UIToggle>("Language" + i, p._ChangeLanguage);
				p._languageSelect[i].group = 18;
				Build.Object<UILabel>("Label", p._languageSelect[i].gameObject);
			}
			p._tabBtn = new UIToggle[4];
			for (int i = 0; i < p._tabBtn.Length; i++)
			{
				p._tabBtn[i] = Build.Object<UIToggle>("Tab" + i, go);
				p._tabBtn[i].group = 19;
			}
		}

		static UIToggle[] SettingPair(GameObject parent, string name, int group)
		{
			UIToggle[] pair = { Build.Object<UIToggle>(name + "On", parent), Build.Object<UIToggle>(name + "Off", parent) };
			pair[0].group = pair[1].group = group;
			return pair;
		}
	}
}
