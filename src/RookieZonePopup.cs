/*
 * Runs a single rookie mission popup. Given one mission record, it fills the stage gauge, the
 * per-stage dots, the per-order icons, the difficulty stars, the reward labels and a banner, and
 * it routes button clicks to scenes, the shop or other windows. Create must come before
 * SetRookieMissionLevel, which calls GetBannerTexture and SetReward. Both the static Destroy and
 * OnDestroy clear s_instance, so a later Create builds a fresh popup. The go-to handler reads the
 * mission from RookieMissionManager, not from the record last passed in.
 */
#define CAssert

using System.Collections.Generic;
using UnityEngine;
using XDR;

public class RookieZonePopup : PopupBase 
{
	[SerializeField] UILabel				lbRookieMissionLevel;
	[SerializeField] RookieMissionIcon[]	riRookieMissionIcons;
	[SerializeField] UISlider				sliderGauge;
	[SerializeField] GaugeDot				gaugeStartDot;
	[SerializeField] GaugeDot[]				gaugeDots;
	[SerializeField] UISprite[]				spStarCount;
	[SerializeField] UILabel				lbRookieMissionState;
	[SerializeField] UILabel				lbRewardCount;
	[SerializeField] UILabel				lbStageRewardCount;
	[SerializeField] GameObject				objReward;
	[SerializeField] GameObject				objStageReward;
	[SerializeField] UISprite				spBanner;
	[SerializeField] UILabel				lbRookieMissionContent;
	[SerializeField] UILabel				lbRookieMissionPosition;
	[SerializeField] UITexture				textureAttendBanner;
	[SerializeField] UITexture				textureTimeOnlineBanner;
	[SerializeField] GameObject				objGotoButton;
	[SerializeField] GameObject				objIndicator;

	/// <summary>
	/// Set to the package index minus two (0, 1 or 2) when a shop banner is chosen, and kept
	/// unchanged (initially -1) when the event textures are shown instead.
	/// </summary>
	int _nPageItemIndex = -1;

	protected static RookieZonePopup s_instance = null;
	public static RookieZonePopup Inst { get { return s_instance; } }
	
	/// <summary>
	/// Instantiates the prefab only when no popup exists; a second call trips the assertion and
	/// returns the existing instance.
	/// </summary>
	public static RookieZonePopup Create()
	{
		if( null == s_instance ){
			s_instance = MibeRel.Instantiate_UIRoot<RookieZonePopup>("Prefabs/Popups/RookieZonePopup");
		}else{
			CAssert.Test(false);
		}
		return s_instance;
	}    // End of Create()
	
	// Close 함수.
	public static void Destroy()
	{
		if (null != s_instance ){
			Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();

		// Also clears the reference when the object is destroyed some other way, but only if this
		// object is the registered instance.
		if(this == s_instance) {
			s_instance = null;
		}
	}

	public void SetRookieMissionLevel(Rookie_Mission_info rmMission)
	{
		// Stages outside 0 to 6 leave the popup untouched.
		if(rmMission.nStage < 0 || rmMission.nStage > 6) 
			return;

		// Static 설정.
		lbRookieMissionContent.text = Singleton<RookieMissionManager>.Inst.GetMissionContent(rmMission);
		// Stage 5 keeps whatever location text the label already had, and further down its go-to
		// button is hidden.
		if(rmMission.nStage != 5)
			lbRookieMissionPosition.text = MonoSingleton<Global>.Inst.GetLocalizationRookieMission(string.Format("{0}_Location", rmMission.nMissionNo));
		// gauge 설정
		sliderGauge.value = (float)((rmMission.nStage - 1) * 0.2 + 0.04 * (rmMission.nOrder - 1));

		// The gauge set above fills 0.2 per stage plus 0.04 per finished order, so stage 3, order
		// 2 gives 0.4 + 0.04 = 0.44. The start dot is always drawn as complete.
		gaugeStartDot.SetDotInfo(ENUM_ROOKIEMISSION_STATE.COMPLETE, MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionLevelStart"));
		string szLevelFormat = MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionLevel");

		ENUM_ROOKIEMISSION_STATE eState;
		// Dots follow the stage and icons follow the order, so both arrays need five entries. At
		// stage 3, order 2, dots 1–2 are complete, dot 3 is in progress and dots 4–5 are not
		// started, while icon 1 is complete, icon 2 is in progress and icons 3–5 are not started.
		for(int i = 1;i<6;i++)
		{
			if(i < rmMission.nStage)
				eState = ENUM_ROOKIEMISSION_STATE.COMPLETE;
			else if(rmMission.nStage == i)
				eState = ENUM_ROOKIEMISSION_STATE.ING;
			else
				eState = ENUM_ROOKIEMISSION_STATE.NONE;

			gaugeDots[i - 1].SetDotInfo(eState, string.Format(szLevelFormat, i));

			if(i < rmMission.nOrder)
				eState = ENUM_ROOKIEMISSION_STATE.COMPLETE;
			else if(rmMission.nOrder == i)
				eState = ENUM_ROOKIEMISSION_STATE.ING;
			else
				eState = ENUM_ROOKIEMISSION_STATE.NONE;
			
			riRookieMissionIcons[i - 1].SetRookieMissionIcon(eState,i);

		}

		lbRewardCount.text = string.Format("{0:n0}", rmMission.nRewardCount);
		// RookieMission level 설정.
		lbStageRewardCount.text = lbRookieMissionLevel.text = string.Format(szLevelFormat, rmMission.nStage);

		// RookieMission 상태 설정.
		lbRookieMissionState.text = Singleton<RookieMissionManager>.Inst.GetMissionState();

		// 스타 설정.
		for (int i=0; i<3; ++i) {
			// nDifficulty lights stars from the left: 2 lights the first two of three, and 0 or
			// less lights none.
			if (rmMission.nDifficulty > i) {
				spStarCount[i].spriteName = "icon_rookiestar_on";
			}
			else {
				spStarCount[i].spriteName = "icon_rookiestar_off";
			}
		}

		spBanner.gameObject.SetActive(true);
		textureAttendBanner.gameObject.SetActive(false);
		textureTimeOnlineBanner.gameObject.SetActive(false);

		bool bIsJPY = Singleton<GlobalData>.Inst.isCurrencyJPY();
		// Package index 2, 3 or 4 picks banner 01, 02 or 03, with the _JA variant under JPY
		// currency. Any other index hides the sprite and shows the two event textures.
		if(MonoSingleton<Global>.Inst._nPopupShopPackageIdx == 2)
		{
			_nPageItemIndex = 0;
			if(bIsJPY)
				spBanner.spriteName = "Popup_Buy_01_JA";
			else
				spBanner.spriteName = "Popup_Buy_01";
		}
		else if(MonoSingleton<Global>.Inst._nPopupShopPackageIdx == 3)
		{
			_nPageItemIndex = 1;
			if(bIsJPY)
				spBanner.spriteName = "Popup_Buy_02_JA";
			else
				spBanner.spriteName = "Popup_Buy_02";
		}
		else if(MonoSingleton<Global>.Inst._nPopupShopPackageIdx == 4)
		{
			_nPageItemIndex = 2;
			if(bIsJPY)
				spBanner.spriteName = "Popup_Buy_03_JA";
			else
				spBanner.spriteName = "Popup_Buy_03";
		}
		else {
			spBanner.gameObject.SetActive(false);
			// A texture can still be empty after this call if only a download was started; both
			// objects are shown anyway.
			GetBannerTexture();
			textureAttendBanner.gameObject.SetActive(true);
			textureTimeOnlineBanner.gameObject.SetActive(true);
		}

		if(rmMission.nStage == 5)
		{
			objGotoButton.SetActive(false);
		}
		else
			objGotoButton.SetActive(true);

		// Runs last so that, for order 5, it can replace the level text just written to
		// lbStageRewardCount with the stage reward amount.
		SetReward(rmMission);
		objIndicator.SetActive(Singleton<RookieMissionManager>.Inst.IsShowIndicator());
	}

	/// <summary>
	/// For each banner entry matching the current language, type 2 fills the attendance texture and
	/// type 3 the online-time texture from BannerManager's cache. On a cache miss it requests a
	/// download and leaves the texture as it was.
	/// </summary>
	private void GetBannerTexture()
	{
		foreach(KeyValuePair<string, HorseRace_BannerInfo> pair in MonoSingleton<BannerManager>.Inst.m_sig.mapBannerInfo) {
			if(MonoSingleton<Global>.Inst.GetCurrentLanguageCode() == pair.Value.nLanguageCode) {
				if(pair.Value.nType == 2) {
					if(null != MonoSingleton<BannerManager>.Inst.GetTexture(pair.Key))
						textureAttendBanner.mainTexture = MonoSingleton<BannerManager>.Inst.GetTexture(pair.Key);
					else {
						MonoSingleton<BannerManager>.Inst.SpecificBannerDownLoad(pair.Key, pair.Value.strFileName);
					}
				}
				else if(pair.Value.nType == 3) {
					if(null != MonoSingleton<BannerManager>.Inst.GetTexture(pair.Key))
						textureTimeOnlineBanner.mainTexture = MonoSingleton<BannerManager>.Inst.GetTexture(pair.Key);
					else {
						MonoSingleton<BannerManager>.Inst.SpecificBannerDownLoad(pair.Key, pair.Value.strFileName);
					}
				}
			}
		}
	}

	/// <summary>
	/// Order 5 shows the stage reward block and moves the normal reward to x = -93. The stage
	/// amount is read at index stage minus 1 only if that index is valid; otherwise the label keeps
	/// the level text. Other orders hide the block and recentre the reward.
	/// </summary>
	public void SetReward(Rookie_Mission_info rmRookie)
	{
		if(rmRookie.nOrder == 5)
		{
			objStageReward.SetActive(true);
			objReward.transform.localPosition = new Vector3(-93f, 0f, 0f);
			if(Singleton<RookieMissionManager>.Inst.IsValidStageRewardIndex(rmRookie.nStage - 1))
				lbStageRewardCount.text = Singleton<GlobalData>.Inst._RookieMissionInfo.vecStageRewardInfo[rmRookie.nStage - 1].nRewardCount.ToString();
		}
		else
		{
			objStageReward.SetActive(false);
			objReward.transform.localPosition = new Vector3(0f, 0f, 0f);
			lbRewardCount.text = string.Format("{0:n0}", rmRookie.nRewardCount);
		}
	}

	/// <summary>
	/// Stage 2 always goes to the race track and keeps the popup open. Otherwise the mission number
	/// picks the target, and unlisted numbers do nothing.
	/// </summary>
	public void OnClickGoTo()
	{
		int nMissionStage = Singleton<RookieMissionManager>.Inst._rmMission.nStage;
		int nMissionNo = Singleton<RookieMissionManager>.Inst._rmMission.nMissionNo;
		if(nMissionStage == 2)
		{
			// RaceTrack으로 이동
			MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.RaceTrackScene);
		}
		else
		{
			// help, point_help
			if(nMissionNo == 100000011)
			{
				// Event로 이동
				MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
				// Branches that change scene or open another window close this popup afterwards;
				// the web view branch below leaves it open.
				Destroy();
			}
			else if(nMissionNo == 100000012)
			{
				// fcb_share
				// 페이스북 웹뷰 팝업
				Singleton<RookieMissionManager>.Inst._bNoticPopup = true;
				MonoSingleton<Global>.Inst.OpenHSPWebView(Defines.EVENT_URL_SOCIAL);
			}
			else if(nMissionNo == 100000013)
			{
				// ranking_help
				// Ranking 이동
				MonoSingleton<Global>.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.RANKING);
				Destroy();
			}
			else if(nMissionNo == 100000014)
			{
				//shop_join
				// shop으로 이동
				MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Main);
				Destroy();
			}
			else if(nMissionNo == 100000015)
			{
				//racetrack_limit
				// Lobby로 이동
				MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
				Destroy();
			}
			else if(nMissionNo == 100000031 || nMissionNo == 100000035)
			{
				// luckydraw
				MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Start_LuckyDraw_Req();
				Destroy();
			}
			else if(nMissionNo == 100000032)
			{
				// carrotfarm
				// CarrotFarm으로 이동
				MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.CarrotFarmScene);
				Destroy();
			}
			else if(nMissionNo == 100000033 || nMissionNo == 100000034)
			{
				// myhorse_chang, ownercard_chang
				// HorseCollection으로 이동
				MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.HorseCollectionScene);
				Destroy();
			}
			else if(nMissionNo == 100000041)
			{
				MonoSingleton<Global>.Inst.ShowFriendRecommendOpen();
				Destroy();
			}
			else if(nMissionNo == 100000042 
				|| nMissionNo == 100000043 
				|| nMissionNo == 100000044 
				|| nMissionNo == 100000045 )
			{
				//friend_fcb_gift, friend_addfcb, friend_gift, silent_gift
				// 친구팝업으로 이동
				MonoSingleton<Global>.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.FRIEND);
				Destroy();
			}
			
		}
	}

	public void OnClickClose()
	{
		Destroy();
	}

	public void OnClickBuyItem()
	{
		LobbyScene lobby = FindObjectOfType<LobbyScene>();
		if(lobby != null)
		{
			lobby.OnClickBuyShopPackage();
		}
	}

	public void OnClickAttendEvent()
	{
		// During iOS review both event buttons do nothing.
		if(MonoSingleton<Global>.Inst.IsiOSReview())
		{
			return;
		}
			
		// Stored in GlobalData before the scene change; this button uses 2, the online-time button
		// uses 3, and neither closes the popup.
		Singleton<GlobalData>.Inst.m_nEventSceneStatus = 2;
		MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
	}

	public void OnClickTimeOnlineEvent()
	{
		if(MonoSingleton<Global>.Inst.IsiOSReview())
		{
			return;
		}

		Singleton<GlobalData>.Inst.m_nEventSceneStatus = 3;
		MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
	}
}
