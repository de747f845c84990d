/*
 * Shows a player's profile popup with an info tab and a like tab. Create's like flag picks one of
 * two separately tracked instances: one from the PopupFriendInfo1 prefab held in s_instance, and
 * one from PopupFriendInfo2 held in s_instanceLike. OnEnable calls UpdateFriendInfo, which does
 * nothing while _userDetailInfo is null, so the data has to be assigned before enabling or
 * UpdateFriendInfo called again afterwards. UpdateFriendInfo fills the header, the add-friend
 * button state and the photo, and hands the same detail data to the info and like child views. The
 * photo arrives through a PlayerPhotoManager handler keyed by member number; the handler is
 * swapped on each refresh and removed on destroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

public class PopupFriendInfo : PopupBase
{
	[SerializeField]
	private UIPanel _childPanel;
	[SerializeField]
	private UILabel _labelNickInfo;
	[SerializeField]
	private UISprite _spriteClubK;
	[SerializeField]
	private UIButton _buttonAddFriend;
	[SerializeField]
	private UILabelColor _labelColorAddFriend;
	[SerializeField]
	private GameObject _goInfo;
	[SerializeField]
	private User_DetailInfo _info;
	[SerializeField]
	private GameObject _goLike;
	[SerializeField]
	private User_Like _like;
	[SerializeField]
	private UIToggle _tabInfo;
	[SerializeField]
	private UIToggle _tabLike;
	[SerializeField]
	private User_Like _userlike;
	[SerializeField]
	private User_DetailInfo _detailinfo;
	[SerializeField]
	protected UITexture _texPhoto;
	/// <summary>
	/// Member number whose photo handler is currently registered; OnPlayerPhotoDownload also uses
	/// it to filter callbacks.
	/// </summary>
	private long _llMemberNo;
	public PopupFriendInfo()
	{
	}
	public static PopupFriendInfo InstLike
	{
		get
		{
			return PopupFriendInfo.s_instanceLike;
		}
	}
	public static PopupFriendInfo Inst
	{
		get
		{
			return PopupFriendInfo.s_instance;
		}
	}
	/// <summary>
	/// Creates the requested variant only when its slot is empty; an existing instance is not
	/// replaced, and CAssert.Test is called with false instead. The two slots are independent, so
	/// both variants can be open at once.
	/// </summary>
	public static PopupFriendInfo Create(bool like)
	{
		if ((null == PopupFriendInfo.s_instance && !like) || (null == PopupFriendInfo.s_instanceLike && like))
		{
			if (like)
			{
				PopupFriendInfo.s_instanceLike = MibeRel.Instantiate_UIRoot<PopupFriendInfo>("Prefabs/Popups/PopupFriendInfo2");
			}
			else
			{
				PopupFriendInfo.s_instance = MibeRel.Instantiate_UIRoot<PopupFriendInfo>("Prefabs/Popups/PopupFriendInfo1");
			}
		}
		else
		{
			CAssert.Test(false, new object[0]);
		}
		if (like)
		{
			return PopupFriendInfo.s_instanceLike;
		}
		return PopupFriendInfo.s_instance;
	}
	public static void Destroy(bool like)
	{
		if (like)
		{
			if (null != PopupFriendInfo.s_instanceLike)
			{
				UnityEngine.Object.Destroy(PopupFriendInfo.s_instanceLike.gameObject);
				PopupFriendInfo.s_instanceLike = null;
			}
		}
		else if (null != PopupFriendInfo.s_instance)
		{
			UnityEngine.Object.Destroy(PopupFriendInfo.s_instance.gameObject);
			PopupFriendInfo.s_instance = null;
		}
	}
	/// <summary>
	/// Closes both variants, the like one first.
	/// </summary>
	public static void Destroy()
	{
		PopupFriendInfo.Destroy(true);
		PopupFriendInfo.Destroy(false);
	}
	/// <summary>
	/// Clears whichever static slot points at this object, so any way of destroying it leaves the
	/// slot empty for the next Create. Unregistering the photo handler is skipped when no
	/// PlayerPhotoManager instance exists.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this == PopupFriendInfo.s_instance)
		{
			PopupFriendInfo.s_instance = null;
		}
		if (this == PopupFriendInfo.s_instanceLike)
		{
			PopupFriendInfo.s_instanceLike = null;
		}
		if (null != MonoSingleton<PlayerPhotoManager>.GetInstance())
		{
			MonoSingleton<PlayerPhotoManager>.Inst.RemovePlayerPhotoHandler(this._llMemberNo, new PlayerPhotoManager.delegatePhotoDownload(this.OnPlayerPhotoDownload));
		}
	}
	/// <summary>
	/// Handlers are keyed by member number, but the number is checked again here so a photo for
	/// anyone else is ignored. A photo recognised as a guest photo for the current login type is
	/// replaced by the default guest texture.
	/// </summary>
	private void OnPlayerPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		if (this._llMemberNo == llMemberNo)
		{
			if (MonoSingleton<PlayerPhotoManager>.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType(), 3))
			{
				this._texPhoto.mainTexture = MonoSingleton<PlayerPhotoManager>.Inst.GetDefaultGuestTexture();
			}
			else
			{
				this._texPhoto.mainTexture = texPhoto;
			}
		}
	}
	protected override void OnEnable()
	{
		// Keeps the child panel one depth above this popup's panel so its contents draw on top;
		// Update repeats this whenever the popup's depth changes.
		this._depth = base.gameObject.GetComponent<UIPanel>().depth;
		this._childPanel.depth = base.gameObject.GetComponent<UIPanel>().depth + 1;
		// The prefab name gives each variant its own toggle group, so the tabs of two open popups
		// do not switch each other. It also tells the like view which list it serves.
		if (base.gameObject.name.Contains("PopupFriendInfo1"))
		{
			this._tabInfo.group = 21;
			this._tabLike.group = 21;
			this._like._likeListType = LIKELIST_TYPE.LIST1;
		}
		else if (base.gameObject.name.Contains("PopupFriendInfo2"))
		{
			this._tabInfo.group = 20;
			this._tabLike.group = 20;
			this._like._likeListType = LIKELIST_TYPE.LIST2;
		}
		// optionCanBeNone is relaxed while the tabs are forced to info on and like off, then
		// restored so the user can't leave both tabs off.
		this._tabInfo.optionCanBeNone = true;
		this._tabLike.optionCanBeNone = true;
		this._tabInfo.value = true;
		this._tabLike.value = false;
		this._tabInfo.optionCanBeNone = false;
		this._tabLike.optionCanBeNone = false;
		this.UpdateFriendInfo();
		// Registers for rookie mission updates and draws the indicator once now; OnDisable
		// unregisters.
		if (null != MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RookieMission, new Global.CallFunc(this.UpdateRookieMission));
			this.UpdateRookieMission();
		}
	}
	protected override void OnDisable()
	{
		if (null != MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, new Global.CallFunc(this.UpdateRookieMission));
		}
	}
	private void Update()
	{
		if (this._depth != base.gameObject.GetComponent<UIPanel>().depth)
		{
			this._depth = base.gameObject.GetComponent<UIPanel>().depth;
			this._childPanel.depth = base.gameObject.GetComponent<UIPanel>().depth + 1;
		}
	}
	public void UpdateFriendInfo()
	{
		if (this._userDetailInfo == null)
		{
			return;
		}
		// Unregisters the handler for the previously shown member before _llMemberNo is
		// overwritten below, so no registration for the old member is left behind.
		MonoSingleton<PlayerPhotoManager>.Inst.RemovePlayerPhotoHandler(this._llMemberNo, new PlayerPhotoManager.delegatePhotoDownload(this.OnPlayerPhotoDownload));
		this._info._userDetailInfo = this._userDetailInfo;
		this._like._userDetailInfo = this._userDetailInfo;
		string value = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("MyInfo_Info"), this._userDetailInfo.strNickName);
		this._labelNickInfo.text = value;
		this._spriteClubK.gameObject.SetActive(true);
		this._spriteClubK.spriteName = MonoSingleton<Global>.Inst.GetClubKSpriteName(this._userDetailInfo.nClubK);
		// Adding is disabled for an existing friend or for the player's own profile. Otherwise the
		// button stays enabled unless a request to this nickname is already in _vecReqFriendList;
		// in that case the label still keeps its normal colour.
		if (Singleton<GlobalData>.Inst.IsFriend(this._userDetailInfo.strNickName))
		{
			this._buttonAddFriend.isEnabled = false;
			this._labelColorAddFriend.state = UILabelColor.State.Disabled;
		}
		else if (Singleton<GlobalData>.Inst.GetMyUserNo() == this._userDetailInfo.llUserNo)
		{
			this._buttonAddFriend.isEnabled = false;
			this._labelColorAddFriend.state = UILabelColor.State.Disabled;
		}
		else
		{
			bool bRequestPending = false;
			for (int i = 0; i < Singleton<GlobalData>.Inst._vecReqFriendList.Count; i++)
			{
				if (Singleton<GlobalData>.Inst._vecReqFriendList[i].strNickName == this._userDetailInfo.strNickName)
				{
					bRequestPending = true;
					break;
				}
			}
			this._buttonAddFriend.isEnabled = !bRequestPending;
			this._labelColorAddFriend.state = UILabelColor.State.Normal;
		}
		this._llMemberNo = this._userDetailInfo.llMemberNo;
		// Member number 0 gets the bundled guest picture without any download. Any other number
		// registers the handler before requesting, so the handler is in place for whatever the
		// request delivers.
		if (this._llMemberNo == 0L)
		{
			this._texPhoto.mainTexture = (Resources.Load("Avatar/dummy_pic_guest") as Texture2D);
		}
		else
		{
			MonoSingleton<PlayerPhotoManager>.Inst.AddPlayerPhotoHandler(this._llMemberNo, new PlayerPhotoManager.delegatePhotoDownload(this.OnPlayerPhotoDownload));
			MonoSingleton<PlayerPhotoManager>.Inst.GetPlayerPhoto(this._llMemberNo);
		}
		this._detailinfo.InitUserDetailInfo();
	}
	public void OnClickExit()
	{
		// Destroy closes both variants. Unity defers destruction to the end of the frame, so this
		// object's name can still be read. Closing the object named exactly PopupFriendInfo2
		// reopens the plain popup with the detail info kept in Global.
		PopupFriendInfo.Destroy();
		if (base.gameObject.name == "PopupFriendInfo2")
		{
			MonoSingleton<Global>.Inst._bLikeFriendInfo = false;
			MonoSingleton<Global>.Inst.OpenPopupFriendInfo(MonoSingleton<Global>.Inst._userDetailInfo);
		}
	}
	public void OnAddFriend()
	{
		// Sends the add-friend request with the shown user's number, nickname and world.
		HorseRace_FriendInfo horseRace_FriendInfo = new HorseRace_FriendInfo();
		horseRace_FriendInfo.llUserNo = this._userDetailInfo.llUserNo;
		horseRace_FriendInfo.strNickName = this._userDetailInfo.strNickName;
		horseRace_FriendInfo.nWorld = this._userDetailInfo.nWorld;
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Add_Friend_Req(this._userDetailInfo.llUserNo, this._userDetailInfo.strNickName, horseRace_FriendInfo);
	}
	private void UpdateRookieMission()
	{
		this.SetRookieMissionIndicator();
	}
	[SerializeField]
	private GameObject objRookieIndicator;
	[SerializeField]
	private GameObject objRookieIndicatorParents;
	private GameObject objShowRookieIndicator;
	private string strRookieIndicaotrName = "friendliketab";
	public HorseRace_UserDetailInfo _userDetailInfo;
	private int _depth;
	protected static PopupFriendInfo s_instance;
	protected static PopupFriendInfo s_instanceLike = null;
	/// <summary>
	/// Removes any earlier indicator first so repeated updates never stack copies. It then
	/// instantiates one for the first entry named friendliketab, under objRookieIndicatorParents
	/// with that entry's local position and scale. With no match, nothing is shown.
	/// </summary>
	public void SetRookieMissionIndicator()
	{
		if (null != this.objShowRookieIndicator)
		{
			UnityEngine.Object.Destroy(this.objShowRookieIndicator);
			this.objShowRookieIndicator = null;
		}
		List<Indicator> indicatorList = Singleton<RookieMissionManager>.Inst.GetIndicatorList(SCENE.NONE);
		for (int i = 0; i < indicatorList.Count; i++)
		{
			if (indicatorList[i].strName.Equals(this.strRookieIndicaotrName))
			{
				this.objShowRookieIndicator = UnityEngine.Object.Instantiate<GameObject>(this.objRookieIndicator);
				this.objShowRookieIndicator.transform.parent = this.objRookieIndicatorParents.transform;
				this.objShowRookieIndicator.transform.localPosition = indicatorList[i].veclocal;
				this.objShowRookieIndicator.transform.localScale = indicatorList[i].vecScale;
				break;
			}
		}
	}
}
