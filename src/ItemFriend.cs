/*
 * Drives one row of a friend list. SetFriendItem fills it from a HorseRace_FriendInfo: labels,
 * online and club icons, the photo and the last-logout time. SetItemType picks which buttons show
 * for the Friend, Recommend, Accept or IDP kind. Button handlers send server requests keyed by the
 * stored friend's user number. The row listens to Global update events to refresh its add button
 * and rookie-mission markers, and to PlayerPhotoManager for the member's picture; while the carrot
 * countdown button is shown, Update recounts the remaining time every frame.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ItemFriend : MonoBehaviour
{
	public struct Data
	{
		public ITEMFRIEND_TYPE friendType;
		public HorseRace_FriendInfo friendInfo;
	}

	[SerializeField]
	protected UISprite _spriteBG;
	
	[SerializeField]
	protected UILabel _labelNick;
	
	[SerializeField]
	protected UISprite _spriteBottom;
	
	[SerializeField]
	protected UILabel _labelBottom1;
	
	[SerializeField]
	protected UILabel _labelBottom2;
	
	[SerializeField]
	protected GameObject _btnAdd1;

	[SerializeField]
	protected GameObject _btnAdd1_Dis;
	
	[SerializeField]
	protected GameObject _btnReject1;
	
	[SerializeField]
	protected GameObject _btnCheck2;
	
	[SerializeField]
	protected GameObject _btnMemo2;
	
	[SerializeField]
	protected GameObject _btnDelete3;
	
	[SerializeField]
	protected GameObject _btnSend1;
	
	[SerializeField]
	protected GameObject _btnReceive1;
	
	[SerializeField]
	protected GameObject _btnTime1;
	
	[SerializeField]
	protected UISprite _spriteSelectedBG;
	
	[SerializeField]
	protected UISprite _spriteOnline;

	[SerializeField]
	protected UILabel _labelTime;

	[SerializeField]
	protected UISprite _spriteClubK;

	[SerializeField]
	protected UISprite _spriteBottomBG;

	[SerializeField]
	protected UITexture _texPhoto;

	[SerializeField]
	private UILabel _labelLastLoginDate;
	
	[SerializeField]
	private UILabel _labelLevel;
	
	/// <summary>
	/// Member number whose photo handler is currently registered; SetFriendItem compares it to
	/// decide whether to fetch a new photo, and OnPlayerPhotoDownload uses it to drop other
	/// members' pictures.
	/// </summary>
	private	long					_llMemberNo;
	
	HorseRace_FriendInfo	_friendInfo = new HorseRace_FriendInfo();

	/// <summary>
	/// Kind last passed to SetItemType; UpdateRecommendAddFriendList only acts when this is
	/// Recommend.
	/// </summary>
	ITEMFRIEND_TYPE _friendType;

	[SerializeField]
	private GameObject				objRookieIndicator;
	[SerializeField]
	private GameObject[]			objRookieIndicatorParents;

	/// <summary>
	/// Indicator instance most recently created by SetRookieMissionIndicator; it is destroyed at
	/// the start of the next refresh.
	/// </summary>
	private GameObject				objShowRookieIndicator;

	/// <summary>
	/// Names matched against the rookie mission indicator list; a match at index j is placed under
	/// objRookieIndicatorParents[j], so that array needs at least as many entries as this one.
	/// </summary>
	string[]						strRookieIndicaotrName = new string[] { "friendmemo", "friendlike1", "friendsendcarrot", "friendreccarrot" };

	public HorseRace_FriendInfo GetFriendInfo()
	{
		return _friendInfo;
	}

	private void Start()
	{
		if (Global.GetInstance() == null)
			return;

		// Subscribes before the first refresh so later RookieMission updates also redraw the
		// marker; OnDestroy removes the subscription.
		MonoSingleton<Global>.Inst.AddDelegate (UPDATE_TYPE.RookieMission, new Global.CallFunc (UpdateRookieMission));
		UpdateRookieMission ();
	}

	private void OnDestroy()
	{
		if (null != PlayerPhotoManager.GetInstance())
			PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);

		if (Global.GetInstance() == null)
			return;
		
		MonoSingleton<Global>.Inst.RemoveDelegate (UPDATE_TYPE.RookieMission, new Global.CallFunc (UpdateRookieMission));
	}

	private void OnEnable()
	{
		// Recommend-list updates are subscribed only while logged in and while the row is enabled;
		// OnDisable unsubscribes.
		if (MonoSingleton<Global>.Inst.IsLogined ()) {
			MonoSingleton<Global>.Inst.AddDelegate (UPDATE_TYPE.RecommendAddFriendList, new Global.CallFunc (UpdateRecommendAddFriendList));
		}
	}

	private void OnDisable()
	{
		if(Global.GetInstance())
			MonoSingleton<Global>.Inst.RemoveDelegate (UPDATE_TYPE.RecommendAddFriendList, new Global.CallFunc (UpdateRecommendAddFriendList));
	}

	private void UpdateRecommendAddFriendList()
	{
		if (_friendType != ITEMFRIEND_TYPE.Recommend)
			return;

		// Matches by nickname: if the friend already appears in the sent request list, the enabled
		// add button is swapped for the disabled one.
		bool bAdd = false;
		for (int i = 0; i < Singleton<GlobalData>.Inst._vecReqFriendList.Count; i++) {
			if( Singleton<GlobalData>.Inst._vecReqFriendList[i].strNickName == _friendInfo.strNickName)
			{
				bAdd = true;
				break;
			}
		}

		_btnAdd1.SetActive (!bAdd);
		_btnAdd1_Dis.SetActive (bAdd);
	}
	
	private void OnPlayerPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		// Drops any delivered photo whose member number differs from the one this row currently
		// shows.
		if (_llMemberNo == llMemberNo)
		{
			// Photos the manager reports as guest photos are replaced with the default guest
			// texture.
			if (PlayerPhotoManager.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType(), 3))
				_texPhoto.mainTexture = 
					PlayerPhotoManager.Inst.GetDefaultGuestTexture();
			else
				_texPhoto.mainTexture = texPhoto;
		}
	}
	
	public void SetFriendItem(ITEMFRIEND_TYPE friendType,
	                          HorseRace_FriendInfo friendInfo)
	{
		if (friendInfo.llMemberNo != _llMemberNo)
			PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);

		// Stored before SetItemType because SetItemType reads the carrot dates from _friendInfo.
		_friendInfo = friendInfo;

		if (_friendInfo.bIsOnline)
			_spriteOnline.spriteName = "icon_online_on";
		else
			_spriteOnline.spriteName = "icon_online_off";

		SetItemType (friendType);

		_labelNick.text = _friendInfo.strNickName;

		// Overrides the add-button state SetItemType just set: Recommend rows show the disabled
		// add button when a request to this nickname is pending, and every other kind hides both.
		if (friendType == ITEMFRIEND_TYPE.Recommend)
		{
			bool bAdd = false;
			for (int i = 0; i < Singleton<GlobalData>.Inst._vecReqFriendList.Count; i++) {
				if( Singleton<GlobalData>.Inst._vecReqFriendList[i].strNickName == friendInfo.strNickName)
				{
					bAdd = true;
					break;
				}
			}

			_btnAdd1.SetActive (!bAdd);
			_btnAdd1_Dis.SetActive (bAdd);
		}
		else
		{
			_btnAdd1.SetActive (false);
			_btnAdd1_Dis.SetActive (false);
		}

		// The world name comes from the localization key "World" plus the world number, e.g. world
		// 2 looks up "World2".
		string w = MonoSingleton<Global>.Inst.GetLocalizationValue ("World" + friendInfo.nWorld.ToString ());
		
		_labelBottom1.text = string.Format("{0} : {1}", MonoSingleton<Global>.Inst.GetLocalizationValue("World"), w);
		
		_labelBottom2.text = string.Empty;

		// nClubK 0 hides the club icon; any other value selects its sprite through Global.
		if (friendInfo.nClubK == 0)
		{
			_spriteClubK.gameObject.SetActive(false);
		}
		else
		{
			_spriteClubK.gameObject.SetActive(true);
			_spriteClubK.spriteName = MonoSingleton<Global>.Inst.GetClubKSpriteName(friendInfo.nClubK);
		}
		
		// Photo work runs only when the member changes: the default guest texture is shown until a
		// download arrives, the previous member's handler is detached, and the new handler is
		// registered before the photo is requested.
		if (friendInfo.llMemberNo != _llMemberNo)
		{
			_texPhoto.mainTexture = PlayerPhotoManager.Inst.GetDefaultGuestTexture();
			
			if (null != PlayerPhotoManager.GetInstance())
				PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
			
			_llMemberNo = friendInfo.llMemberNo;
			
			PlayerPhotoManager.Inst.AddPlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
			PlayerPhotoManager.Inst.GetPlayerPhoto(_llMemberNo);
		}

		// The last-logout label is visible only for offline friends, though its text is set either
		// way from the Unix-seconds timestamp.
		bool bIsVisibleDate = !friendInfo.bIsOnline;
		_labelLastLoginDate.gameObject.SetActive(bIsVisibleDate);
		
		DateTime _date = Global.DateTimeFromUnixTimestampSeconds(friendInfo.llLastLogOutDate);
		_labelLastLoginDate.text = string.Format("{0} {1} (GMT)", _date.ToShortDateString(), _date.ToShortTimeString()); 
			
		_labelLevel.text = string.Format("[Lv.{0}]", friendInfo.nLevel);
	}



	private void Update()
	{
		// Counts down only while the timer button is active; SetSendCarrotDate hides it once time
		// runs out, which also stops these per-frame calls.
		if (_btnTime1.activeSelf)
		{
			SetSendCarrotDate();
		}
	}

	private void SetSendCarrotDate()
	{
		// Estimates current server time as the last received server time plus client seconds
		// elapsed since then, e.g. server 1000, client sync 500, client now 560 gives 1060.
		long serverTick = MonoSingleton<Global>.Inst._llCurServerTime  + (Global.GetCurrentUnixTimestampSeconds() - MonoSingleton<Global>.Inst._llCurClientTime);
		// The limit is in hours, e.g. 24 gives 86400 seconds; remaining time is that limit minus
		// the seconds since the carrot was sent.
		long deadlineTime = (Singleton<GlobalData>.Inst.GetLimitSendFriendCarrotTime() * 3600);
		long elapsedTime = serverTick - _friendInfo.llSendCarrotDate;

		long remainedTime = deadlineTime - elapsedTime;

		if (remainedTime <= 0)
		{
			_btnTime1.SetActive(false);
			_btnSend1.SetActive(true);
		}
		else
		{
			TimeSpan t = TimeSpan.FromSeconds( remainedTime );
			// An hour or more shows whole hours with the localized "Hour" suffix, otherwise mm:ss;
			// e.g. 82800 seconds shows 23 and 125 seconds shows 02:05. TimeSpan.Hours excludes
			// whole days, so 90000 seconds shows 1.
			if (t.Hours > 0)
			{
				string time = string.Format("{0}{1}", t.Hours, MonoSingleton<Global>.Inst.GetLocalizationValue("Hour"));
				_labelTime.text = time;
			}
			else
			{
				string time = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
				_labelTime.text = time;
			}
		}
	}

	private void SetItemType(ITEMFRIEND_TYPE friendType)
	{
		_friendType = friendType;
		
		// Every kind starts with the selected background hidden.
		_spriteSelectedBG.gameObject.SetActive(false);

		// Friend
		// btnMemo
		// btnDelete
		if (friendType == ITEMFRIEND_TYPE.Friend)
		{
			_btnAdd1.SetActive(false);
			_btnReject1.SetActive(false);
			_btnCheck2.SetActive(false);
			_btnMemo2.SetActive(true);
			_btnDelete3.SetActive(true);
			
			// Friend rows show one of three carrot buttons: receive when a carrot arrived and has
			// not been taken, otherwise the countdown when one was sent, otherwise send.
			if (_friendInfo.llRecvCarrotDate != 0 && _friendInfo.llTakeCarrotDate == 0)
			{
				_btnSend1.SetActive(false);
				_btnReceive1.SetActive(true);
				_btnTime1.SetActive(false);
			}
			else if (_friendInfo.llSendCarrotDate != 0)
			{
				_btnSend1.SetActive(false);
				_btnReceive1.SetActive(false);
				_btnTime1.SetActive(true);
				
				SetSendCarrotDate();
			}
			else
			{
				_btnSend1.SetActive(true);
				_btnReceive1.SetActive(false);
				_btnTime1.SetActive(false);
			}
			
			// Each kind except IDP sets its own right anchor offset for the bottom background; IDP
			// leaves it as it was.
			_spriteBottomBG.rightAnchor.absolute = -310;
		}
		// AddFriend
		// btnAdd1
		else if (friendType == ITEMFRIEND_TYPE.Recommend)
		{
			_btnAdd1.SetActive(true);
			_btnReject1.SetActive(false);
			_btnCheck2.SetActive(false);
			_btnMemo2.SetActive(false);
			_btnDelete3.SetActive(false);
			_btnSend1.SetActive(false);
			_btnReceive1.SetActive(false);
			_btnTime1.SetActive(false);
			
			_spriteBottomBG.rightAnchor.absolute = -110;
		}
		else if (friendType == ITEMFRIEND_TYPE.Accept)
		{
			// 받은요청
			_btnAdd1.SetActive(false);
			_btnReject1.SetActive(true);
			_btnCheck2.SetActive(true);
			_btnMemo2.SetActive(false);
			_btnDelete3.SetActive(false);
			_btnSend1.SetActive(false);
			_btnReceive1.SetActive(false);
			_btnTime1.SetActive(false);
			
			_spriteBottomBG.rightAnchor.absolute = -210;
		}
		else if (friendType == ITEMFRIEND_TYPE.IDP)
		{
			_btnAdd1.SetActive(false);
			_btnReject1.SetActive(false);
			_btnCheck2.SetActive(false);
			_btnMemo2.SetActive(false);
			_btnDelete3.SetActive(false);
			_btnSend1.SetActive(false);
			_btnReceive1.SetActive(false);
			_btnTime1.SetActive(false);
		}
	}
	
	public void OnClick()
	{
		// Requests this friend's detail info from the server using the stored user number.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_UserDetailInfo_Req(_friendInfo.llUserNo, false);
	}
	
	public void OnClickNewMessage()
	{	
		PopupNewMessage.CreateInstantShow(_friendInfo.strNickName);
	}
	
	public void OnClickAdd()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Add_Friend_Req(_friendInfo.llUserNo, _friendInfo.strNickName, _friendInfo);
	}
	
	public void OnClickDelete()
	{
		// Asks for confirmation first; only the YES button calls DeleteFriend.
		MsgBox box = PopupManager.CreateMsgBox();
		box.SetButtonType(1);
		
		// The localized message is a format string that receives the nickname as {0}.
		string s = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Friends_MsgDeleteFriend"), _friendInfo.strNickName);
		
		box.SetMsg(s);
		box.InstantShow();
		box.YESBtnDelegate += DeleteFriend;
	}

	public void DeleteFriend()
	{	
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Delete_Friend_Req(_friendInfo.llUserNo, _friendInfo.strNickName);
	}
	
	// 요청수락 친구추가
	public void OnClickAcceptFriend()
	{
		// Accept and reject send the same result request, differing only in the last argument: 1
		// here, 0 in OnClickRejectFriend.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Add_Friend_Result_Req (_friendInfo.llUserNo, _friendInfo.strNickName, 1);
	}
	
	// 요청거절
	// 받은 요청 쳐냄
	// 요청자의 전송 삭제
	public void OnClickRejectFriend()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Add_Friend_Result_Req (_friendInfo.llUserNo, _friendInfo.strNickName, 0);
	}

	public void OnSend()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Send_Carrot_Req(_friendInfo.llUserNo);
	}

	public void OnReceive()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Recv_Carrot_Req(_friendInfo.llUserNo);
	}
	
	private void UpdateRookieMission(){
		SetRookieMissionIndicator ();
	}

	public void SetRookieMissionIndicator(){
		// Destroys the previous marker so repeated refreshes do not stack copies.
		if (null != objShowRookieIndicator) {
			Destroy(objShowRookieIndicator);
			objShowRookieIndicator = null;
		}
		// Each listed indicator whose name matches an entry in strRookieIndicaotrName is
		// instantiated under the parent with the same index and takes the indicator's local
		// position and scale; the inner break stops at the first matching name.
		List<Indicator> indicatorList = Singleton<RookieMissionManager>.Inst.GetIndicatorList (SCENE.NONE);
		for ( int i = 0; i < indicatorList.Count; i ++) {
			for ( int j = 0; j < strRookieIndicaotrName.Length; j ++) {
				if ( indicatorList[i].strName.Equals( strRookieIndicaotrName[j])){
					objShowRookieIndicator =  Instantiate(objRookieIndicator);
					objShowRookieIndicator.transform.parent = objRookieIndicatorParents[j].transform;
					objShowRookieIndicator.transform.localPosition = indicatorList[i].veclocal;
					objShowRookieIndicator.transform.localScale = indicatorList[i].vecScale;
					break;
				}
			}
		}
	}
}
