/*
 * Fills one mail row from a HorseRace_MemoInfo and reacts to its buttons and its open/close tween.
 * SetInfo chooses the visible buttons from the memo type and gift fields, replaces the text of
 * gift memos with localized text, shows the time left before expiry and subscribes to
 * PlayerPhotoManager for the sender's photo. The tween callbacks switch between the collapsed
 * label _labelMsg1 and the expanded label _labelMsg2. When the open tween finishes, the memo is
 * marked read and reported to the server. The button handlers send requests keyed by the memo's
 * numbers.
 */
using System.Collections.Generic;
using UnityEngine;
using XDR;

public class ItemMail : MonoBehaviour
{
	[SerializeField]
	protected GameObject _goTweenSpriteBG;

	[SerializeField]
	protected GameObject _goSpriteBG;

	[SerializeField]
	protected GameObject _goTween;

	[SerializeField]
	protected UILabel _labelSender;

	[SerializeField]
	protected UITexture _texturePhoto;

	[SerializeField]
	protected UILabel _labelMsg1;

	[SerializeField]
	protected UILabel _labelMsg2;

	[SerializeField]
	protected UILabel _labelLeftDays;

	[SerializeField]
	protected UISprite _spriteNew;

	[SerializeField]
	protected UISprite _spriteGift;

	[SerializeField]
	protected GameObject _AcceptGiftBox;

	[SerializeField]
	protected UISprite _spriteGiftIcon;

	[SerializeField]
	protected UILabel _LabelGiftCount;

	[SerializeField]
	protected GameObject _btnReply;

	[SerializeField]
	protected GameObject _btnDelete;

	[SerializeField]
	protected GameObject _btnAccept;

	[SerializeField]
	protected GameObject _btnAcceptDisable;

	[SerializeField]
	protected GameObject _goBtnOK;

	[SerializeField]
	protected UIPlayTween _playTween;

	[SerializeField]
	protected UITexture _texPhoto;

	/// <summary>
	/// SetInfo swaps this reference for the caller's object, so setting bIsRead later changes that
	/// same object.
	/// </summary>
	public HorseRace_MemoInfo _memoInfo = new HorseRace_MemoInfo();

	/// <summary>
	/// The member whose photo handler is registered; it is used to unregister the handler and to
	/// filter photo callbacks.
	/// </summary>
	private long _llMemberNo;

	private void OnDestroy()
	{
		if (null != MonoSingleton<PlayerPhotoManager>.GetInstance())
		{
			MonoSingleton<PlayerPhotoManager>.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
		}
	}

	public void SetInfo(HorseRace_MemoInfo memoInfo)
	{
		// Unregisters the handler for the previous member before _llMemberNo is overwritten
		// further down.
		MonoSingleton<PlayerPhotoManager>.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
		_memoInfo = memoInfo;
		_labelSender.text = _memoInfo.strNickName;
		_labelMsg1.text = _memoInfo.strTitle;
		_labelMsg2.text = _memoInfo.strTitle;
		// A non-empty money code marks a gift memo, which gets an icon and an amount; for example,
		// 12345 is shown as "12,345".
		if (_memoInfo.strMoneyCode != string.Empty)
		{
			SetGiftIcon();
			_LabelGiftCount.text = string.Format("{0:#,##0}", _memoInfo.llItemAssetValue);
		}
		if (_memoInfo.strMoneyCode == string.Empty)
		{
			_AcceptGiftBox.SetActive(false);
			_spriteGift.gameObject.SetActive(false);
		}
		else
		{
			_AcceptGiftBox.SetActive(true);
			_spriteGift.gameObject.SetActive(true);
			// A zero llGetItemDate shows the active accept button; any other value shows the
			// disabled one.
			if (memoInfo.llGetItemDate == 0)
			{
				_btnAccept.SetActive(true);
				_btnAcceptDisable.SetActive(false);
			}
			else
			{
				_btnAccept.SetActive(false);
				_btnAcceptDisable.SetActive(true);
			}
		}
		bool bGift = false;
		if (_memoInfo.nMemoType == 1)
		{
			_btnReply.SetActive(false);
			_btnDelete.SetActive(false);
			bGift = true;
		}
		// Types 2 and 3 set both buttons; any other type only turns reply on and leaves delete as
		// it was.
		if (_memoInfo.nMemoType == 2)
		{
			_btnReply.SetActive(false);
			_btnDelete.SetActive(true);
		}
		else if (_memoInfo.nMemoType == 3)
		{
			_btnReply.SetActive(false);
			_btnDelete.SetActive(false);
			bGift = true;
		}
		else
		{
			_btnReply.SetActive(true);
		}
		if (bGift)
		{
			// A title of "StrGift" becomes a localized template filled with the nickname. A title
			// containing "23|" fills template "23" with the localized name of the text after the
			// first three characters, so "23|X" looks up "X". Any other title is localized
			// directly as a key.
			if (memoInfo.strTitle == "StrGift")
			{
				string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationEventName(memoInfo.strTitle), memoInfo.strNickName);
				_labelMsg1.text = strMsg;
				_labelMsg2.text = strMsg;
			}
			else if (memoInfo.strTitle.IndexOf("23|") != -1)
			{
				string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationEventName("23"), MonoSingleton<Global>.Inst.GetLocalizationEventName(memoInfo.strTitle.Substring(3)));
				_labelMsg1.text = strMsg;
				_labelMsg2.text = strMsg;
			}
			else
			{
				string localizationEventName = MonoSingleton<Global>.Inst.GetLocalizationEventName(memoInfo.strTitle);
				_labelMsg1.text = localizationEventName;
				_labelMsg2.text = localizationEventName;
			}
		}
		// Gift memos use the event time limit and all others the normal limit.
		SetLeftDays(memoInfo.llMemoDate, bGift);
		_spriteNew.gameObject.SetActive(!_memoInfo.bIsRead);
		_goBtnOK.SetActive(true);
		_labelMsg1.gameObject.SetActive(true);
		// A row starts collapsed, showing _labelMsg1; _labelMsg2 is shown only while the row is
		// expanded.
		_labelMsg2.gameObject.SetActive(false);
		_llMemberNo = memoInfo.llMemoMemberNo;
		// Member number 0 gets the bundled admin avatar and no photo request.
		if (_llMemberNo == 0)
		{
			_texPhoto.mainTexture = (Resources.Load("Avatar/admin_pic") as Texture2D);
			return;
		}
		// The handler is registered before the photo is requested; the callback checks the member
		// number, so a reply for another member is ignored.
		MonoSingleton<PlayerPhotoManager>.Inst.AddPlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
		MonoSingleton<PlayerPhotoManager>.Inst.GetPlayerPhoto(_llMemberNo);
	}

	private void OnPlayerPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		if (_llMemberNo == llMemberNo)
		{
			// A photo that is judged to be a guest photo is replaced by the default guest texture.
			if (MonoSingleton<PlayerPhotoManager>.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType(), 3))
			{
				_texPhoto.mainTexture = MonoSingleton<PlayerPhotoManager>.Inst.GetDefaultGuestTexture();
			}
			else
			{
				_texPhoto.mainTexture = texPhoto;
			}
		}
	}

	private void SetLeftDays(long llSendMemoDate, bool bGift)
	{
		int nLimitDay = Singleton<GlobalData>.Inst.GetLimitNormalMemoLimitDay();
		if (bGift)
		{
			nLimitDay = Singleton<GlobalData>.Inst.GetLimitEventMemoLimitDay();
		}
		// Estimates the current server time by adding the client-clock time since the last sync.
		// For example, server 1000, client 500 at sync and client 530 now give 1030. With a 7-day
		// limit and a memo one day old, 604800 - 86400 = 518400 s, which shows 6 days.
		long llServerTime = MonoSingleton<Global>.Inst._llCurServerTime + (Global.GetCurrentUnixTimestampSeconds() - MonoSingleton<Global>.Inst._llCurClientTime);
		long llLeftSeconds = nLimitDay * 86400 - (llServerTime - llSendMemoDate);
		System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(llLeftSeconds);
		string strLeftTime = string.Empty;
		// The largest non-zero unit is shown; less than a minute left, or a negative span, leaves
		// the label empty.
		if (timeSpan.Days > 0)
		{
			strLeftTime = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("MailDaysLeft"), timeSpan.Days);
		}
		else if (timeSpan.Hours > 0)
		{
			strLeftTime = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("MailTimesLeft"), timeSpan.Hours);
		}
		else if (timeSpan.Minutes > 0)
		{
			strLeftTime = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("MailMinutesLeft"), timeSpan.Minutes);
		}
		_labelLeftDays.text = strLeftTime;
	}

	public void OnItemMailOpenAniStart()
	{
		_goTweenSpriteBG.GetComponent<UISprite>().spriteName = "skin_list_bg(20.20)(20.20)";
		_goSpriteBG.SetActive(false);
		_labelMsg1.gameObject.SetActive(false);
		_labelMsg2.gameObject.SetActive(true);
	}

	public void OnItemMailCloseAniStart()
	{
		_goTweenSpriteBG.GetComponent<UISprite>().spriteName = "skin_list_bg_02(20.20)(20.20)";
		_goSpriteBG.SetActive(true);
		_labelMsg1.gameObject.SetActive(true);
		_labelMsg2.gameObject.SetActive(false);
	}

	/// <summary>
	/// Each finished open marks the memo read locally, sends the read request again and hides the
	/// new badge and the OK button.
	/// </summary>
	public void OnItemMailOpenAniFinished()
	{
		_goTweenSpriteBG.GetComponent<UISprite>().spriteName = "skin_list_bg_02(20.20)(20.20)";
		_goSpriteBG.SetActive(false);
		_spriteNew.gameObject.SetActive(false);
		_memoInfo.bIsRead = true;
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Read_Memo_Req(_memoInfo.llMemoNo);
		_goBtnOK.SetActive(false);
	}

	public void OnItemMailCloseAniFinished()
	{
		_goTweenSpriteBG.GetComponent<UISprite>().spriteName = "skin_list_bg(20.20)(20.20)";
		_goSpriteBG.SetActive(true);
		_goBtnOK.SetActive(true);
	}

	public void OnClickReply()
	{
		PopupNewMessage.CreateInstantShow(_memoInfo.strNickName);
	}

	public void OnClickDelete()
	{
		List<long> list = new List<long>();
		list.Add(_memoInfo.llMemoNo);
		// The delete request sends the memo type and a list holding this one memo number.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Delete_Memo_Req(_memoInfo.nMemoType, list);
	}

	public void OnClickAcceptGiftBox()
	{
		// The loading indicator is shown before the claim request is sent.
		GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Memo_GetItem_Req(_memoInfo.llMemoNo);
	}

	public void OnClickOK()
	{
		// Switches to the expanded label before playing the tween forward.
		_labelMsg1.gameObject.SetActive(false);
		_labelMsg2.gameObject.SetActive(true);
		_playTween.Play(true);
	}

	private void SetGiftIcon()
	{
		int nItemAssetType = _memoInfo.nItemAssetType;
		string spriteName = string.Empty;
		// An asset type not listed below leaves the sprite name empty.
		if (nItemAssetType == 4)
		{
			spriteName = "icon_carrot";
		}
		else if (nItemAssetType == 1)
		{
			spriteName = "icon_ticket";
		}
		else if (nItemAssetType == 2)
		{
			spriteName = "icon_gold";
		}
		else if (nItemAssetType == 3)
		{
			spriteName = "icon_gem";
		}
		else if (nItemAssetType == 5)
		{
			spriteName = "icon_seed_normal";
		}
		else if (nItemAssetType == 6)
		{
			spriteName = "icon_seed_organic";
		}
		else if (nItemAssetType == 7)
		{
			spriteName = "icon_seed_rare";
		}
		else if (nItemAssetType == 8)
		{
			spriteName = "icon_seed_legend";
		}
		else if (nItemAssetType == 11)
		{
			spriteName = "icon_luckyticket";
		}
		_spriteGiftIcon.spriteName =  spriteName;
		_spriteGiftIcon.MakePixelPerfect();
	}

	public void OnClickProfile()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_UserDetailInfo_Req(_memoInfo.llMemoUserNo, false);
	}
}
