/*
 * Runs a friends window with three tab panels: it opens on the my-friend panel, shows a badge from
 * the global new-accept flag, and places a rookie-mission indicator. Global update delegates are
 * added in OnEnable and removed in OnDisable. Each addition is followed by an immediate refresh,
 * so the window matches the current data when it opens.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FriendInfo : MonoBehaviour
{
	public GameObject _myFriend = null;
	public GameObject _recommend = null;
	public GameObject _accept = null;

	[SerializeField]
	protected GameObject _bNewAcceptFriend = null;

	[SerializeField]
	protected UIToggle		_tabMyFriend	= null;
	[SerializeField]
	protected UIToggle		_tabRecommend	= null;
	[SerializeField]
	protected UIToggle		_tabAccept		= null;
	[SerializeField]
	private GameObject objRookieIndicator = null;
	[SerializeField]
	private GameObject objRookieIndicatorParents = null;
	// 보여지는 인디케이터 오브젝트
	private GameObject objShowRookieIndicator = null;

	private string strRookieIndicaotrName = "friendCommand";

	/// <summary>
	/// All panels start hidden; OnEnable then opens the my-friend panel.
	/// </summary>
	private void Awake()
	{
		_myFriend.SetActive(false);
		_recommend.SetActive(false);
		_accept.SetActive(false);
	}

	void OnEnable()
	{
		MonoSingleton<Global>.Inst.AddDelegate (UPDATE_TYPE.NewAcceptFriend, UpdateNewAcceptFriend);
		this.UpdateNewAcceptFriend();

		MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
		this.UpdateRookieMission();

		ShowMyFriendWnd ();
	}

	/// <summary>
	/// optionCanBeNone is raised only around each assignment, so the value can be set directly,
	/// including off, and is then restored. This method also switches the panels, while
	/// ShowRecommendFriend changes only the tabs.
	/// </summary>
	public void ShowMyFriendWnd()
	{
		_tabMyFriend.optionCanBeNone = true;
		_tabMyFriend.value = true;
		_tabMyFriend.optionCanBeNone = false;

		_tabRecommend.optionCanBeNone = true;
		_tabRecommend.value = false;
		_tabRecommend.optionCanBeNone = false;

		_tabAccept.optionCanBeNone = true;
		_tabAccept.value = false;
		_tabAccept.optionCanBeNone = false;

		_myFriend.SetActive(true);
		_recommend.SetActive(false);
		_accept.SetActive(false);
	}

	void OnDisable()
	{
		MonoSingleton<Global>.Inst.RemoveDelegate (UPDATE_TYPE.NewAcceptFriend, UpdateNewAcceptFriend);
		MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
	}

	public void UpdateNewAcceptFriend()
	{
		_bNewAcceptFriend.SetActive(Singleton<GlobalData>.Inst._bNewAcceptFriendList);
	}
	
	// 뽀글이샵 이동
	public void OnClickCarrotShop()
	{
		MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Carrot);
	}

	/// <summary>
	/// Rebuilds the quick menu only if one exists in the scene.
	/// </summary>
	public void OnClickPrev()
	{
		MonoSingleton<Global>.Inst.HideQuickMenuWnd(true);

		QuickMenu quickMenu = FindObjectOfType<QuickMenu>();
		if (quickMenu != null)
			quickMenu.SettingQuickMenu();
	}

	public void ShowRecommendFriend()
	{
		_tabMyFriend.optionCanBeNone = true;
		_tabMyFriend.value = false;
		_tabMyFriend.optionCanBeNone = false;
		
		_tabRecommend.optionCanBeNone = true;
		_tabRecommend.value = true;
		_tabRecommend.optionCanBeNone = false;
		
		_tabAccept.optionCanBeNone = true;
		_tabAccept.value = false;
		_tabAccept.optionCanBeNone = false;
	}

	// 뉴비미션 업데이트
	private void UpdateRookieMission()
	{
		SetRookieMissionIndicator();
	}

	// 뉴비미션 타입에 맞게 셋팅
	public void SetRookieMissionIndicator()
	{
		// Any indicator from an earlier call is destroyed first, so repeated updates do not stack
		// copies. Each listed indicator named strRookieIndicaotrName gets a prefab copy under the
		// parent, with that entry's local position and scale. With no match, no indicator is
		// shown.
		if (null != objShowRookieIndicator)
		{
			Destroy(objShowRookieIndicator);
			objShowRookieIndicator = null;
		}

		List<Indicator> indicatorArray = Singleton<RookieMissionManager>.Inst.GetIndicatorList(SCENE.NONE);
		for (int i = 0; i < indicatorArray.Count; ++i)
		{
			if (true == indicatorArray[i].strName.Equals(strRookieIndicaotrName))
			{
				objShowRookieIndicator = Instantiate(objRookieIndicator) as GameObject;
				objShowRookieIndicator.transform.parent = objRookieIndicatorParents.transform;
				objShowRookieIndicator.transform.localPosition = indicatorArray[i].veclocal;
				objShowRookieIndicator.transform.localScale = indicatorArray[i].vecScale;
			}
		}
	}
}
