/*
 * Drives a slide-in panel that lets the player share a race win or a jackpot on Facebook or
 * Twitter and then asks the server for a reward. SetShowSNSButton picks the content kind and the
 * reward, and sets _eventContent and _eRewardType, which FaceBookEvent, TwitterEvent and
 * SendReward read. The Facebook path is a chain through the single Callback: login, then a name
 * lookup, then a feed post, with _eFaceBookState telling Callback which step answered. Twitter
 * results arrive through TwitterEventCallback, which Awake registers. Every outcome goes through
 * ShowSNSEventResult, which shows a message box or, if the main race has moved on, a chat message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;
using XDR;

public class SNSEvent : MonoBehaviour
{
	[SerializeField]
	private GameObject[] objResultType;

	[SerializeField]
	private GameObject objRewardGem;

	[SerializeField]
	private GameObject objRewardTicket;

	[SerializeField]
	private UILabel lbResultText;

	[SerializeField]
	private UILabel lbResult;

	/// <summary>
	/// Set by SetRewardItem. SendReward only sends for gem or ticket, so REWARD_TYPE_END means no
	/// reward request.
	/// </summary>
	private ENUM_REWARD_TYPE _eRewardType;

	private int _nRewardValue;

	/// <summary>
	/// Race order captured when a share starts. ShowSNSEventResult compares it with the current
	/// race to decide where the result appears.
	/// </summary>
	private int _nRaceNo;

	/// <summary>
	/// True while the panel is slid in. HideTween checks it so the slide-out runs once, and
	/// SetShowSNSButton uses it to slide out and back in for a jackpot.
	/// </summary>
	private bool _bShow;

	private ENUM_SNSEVENT_CONTENT _eventContent;

	private string _strWinBetType;

	private string _strWinOdds;

	/// <summary>
	/// Which Facebook step is pending. It is set just before each FB call so Callback can route the
	/// response.
	/// </summary>
	private ENUM_FACEBOOK_STATE _eFaceBookState;

	private string FeedToId = string.Empty;

	private string FeedLink = "https://share.example/derbyking";

	private string FeedLinkName = "Derbyking1";

	private string FeedLinkCaption = "Derbyking";

	/// <summary>
	/// Replaced in SetShowSNSButton for each content kind.
	/// </summary>
	private string FeedPicture = "http://images.example/derbyking/Event/1509_SNSshare/Facebook_Result_150902.png";

	/// <summary>
	/// Used in the post text if the name lookup returns no first_name.
	/// </summary>
	private string _FaceBookUserName = "DerbyKing";

	/// <summary>
	/// Last Facebook response or exception text. The end of Callback writes it to lbResult.
	/// </summary>
	private string _lastResponse = string.Empty;

	private void Awake()
	{
		// In this zone the result label shows the login type. Elsewhere the label is hidden,
		// though Callback still writes to it.
		if (Singleton<GlobalData>.Inst._zone == GlobalData.Zone.KakaoAdult)
		{
			lbResult.text = HSPCore.GetInstance().GetLoginType().ToString();
		}
		else
		{
			lbResult.gameObject.SetActive(false);
		}
		// TwitterManager holds one handler. OnDestroy clears it so posting results are not
		// delivered to a destroyed panel.
		TwitterManager.Instance.m_callback = TwitterEventCallback;
	}

	private void OnDestroy()
	{
		TwitterManager.Instance.m_callback = null;
	}

	public void FaceBookEvent()
	{
		// During the tutorial the button does nothing.
		if (!MonoSingleton<Global>.Inst._bTutorial)
		{
			_nRaceNo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder;
			if (!FB.IsInitialized)
			{
				ShowSNSEventResult(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_FaceBook_Init"), "Facebook"));
				return;
			}
			if (_eventContent == ENUM_SNSEVENT_CONTENT.SNSEVENT_RESULT_WIN && Singleton<GlobalData>.Inst._vecWinBettingInfo.Count > 0)
			{
				// Bet type values are one higher than their index in the name table, so eBetType 3
				// reads entry 2. An index out of range leaves the previous _strWinBetType in
				// place.
				int nBetTypeIndex = (int)Singleton<GlobalData>.Inst._vecWinBettingInfo[0].eBetType - 1;
				if (nBetTypeIndex >= 0 && Singleton<GlobalData>.Inst._strBetTypeNameFromENUMs.Length > nBetTypeIndex)
				{
					_strWinBetType = MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNameFromENUMs[nBetTypeIndex]);
				}
				// One decimal place, e.g. odds 12.34 become "12.3".
				_strWinOdds = Singleton<GlobalData>.Inst._vecWinBettingInfo[0].fOdds.ToString("F1");
			}
			// A player who is already logged in skips login and goes straight to the name lookup.
			if (FB.IsLoggedIn)
			{
				FaceBookGetName();
			}
			else
			{
				FaceBookLogin();
			}
		}
	}

	private void FaceBookLogin()
	{
		_eFaceBookState = ENUM_FACEBOOK_STATE.FACEBOOK_LOGIN;
		FB.Login(string.Empty, Callback);
	}

	private void FaceBookGetName()
	{
		_eFaceBookState = ENUM_FACEBOOK_STATE.FACEBOOK_GETNAME;
		// Asks only for first_name. Callback stores it and then posts the feed.
		FB.API("/me?fields=first_name", Facebook.HttpMethod.GET, Callback, (Dictionary<string, string>)null);
	}

	private void FaceBookFeed()
	{
		_eFaceBookState = ENUM_FACEBOOK_STATE.FACEBOOK_FEED;
		// An exception thrown while building or sending the feed is kept only as text. No message
		// box is shown for it.
		try
		{
			CallFBFeed();
		}
		catch (Exception ex)
		{
			_lastResponse = ex.Message;
		}
	}

	private void CallFBFeed()
	{
		string description;
		// A win post puts the name, the localized bet type and the odds into the link name. Any
		// other content uses the jackpot text with only the name.
		if (_eventContent == ENUM_SNSEVENT_CONTENT.SNSEVENT_RESULT_WIN)
		{
			FeedLinkName = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_Content"), _FaceBookUserName, _strWinBetType, _strWinOdds);
			description = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_Content2");
		}
		else
		{
			FeedLinkName = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Jackpot_Content"), _FaceBookUserName);
			description = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Jackpot_Content2");
		}
		Facebook.FacebookDelegate callback = Callback;
		FB.Feed(FeedToId, FeedLink, FeedLinkName, FeedLinkCaption, description, FeedPicture, string.Empty, string.Empty, string.Empty, string.Empty, null, callback);
	}

	/// <summary>
	/// Handles every Facebook answer. An error picks an auth or posting failure message by step. A
	/// non-empty reply moves the chain on: GETNAME leads to the feed, LOGIN leads to GETNAME if now
	/// logged in, and FEED shows success and requests the reward if the reply has id or post_id. An
	/// empty reply without an error only rewrites the label with the previous response.
	/// </summary>
	private void Callback(FBResult result)
	{
		string strResultFormat = null;
		if (result.Error != null)
		{
			_lastResponse = $"Error Response: {result.Error} \n";
			if (_eFaceBookState == ENUM_FACEBOOK_STATE.FACEBOOK_GETNAME || _eFaceBookState == ENUM_FACEBOOK_STATE.FACEBOOK_LOGIN)
			{
				strResultFormat = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_AuthFail");
			}
			else if (_eFaceBookState == ENUM_FACEBOOK_STATE.FACEBOOK_FEED)
			{
				strResultFormat = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_PostingFail");
			}
			if (strResultFormat != null)
			{
				ShowSNSEventResult(string.Format(strResultFormat, "Facebook"));
			}
		}
		else if (!string.IsNullOrEmpty(result.Text))
		{
			if (_eFaceBookState == ENUM_FACEBOOK_STATE.FACEBOOK_GETNAME)
			{
				IDictionary dictionary = Json.Deserialize(result.Text) as IDictionary;
				// If first_name is missing, the default name stays and the post still goes ahead.
				if (dictionary["first_name"] != null)
				{
					_FaceBookUserName = dictionary["first_name"].ToString();
				}
				FaceBookFeed();
			}
			else if (_eFaceBookState == ENUM_FACEBOOK_STATE.FACEBOOK_LOGIN)
			{
				if (FB.IsLoggedIn)
				{
					FaceBookGetName();
				}
				else
				{
					strResultFormat = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_AuthFail");
					ShowSNSEventResult(string.Format(strResultFormat, "Facebook"));
				}
			}
			else if (_eFaceBookState == ENUM_FACEBOOK_STATE.FACEBOOK_FEED)
			{
				IDictionary dictionary = Json.Deserialize(result.Text) as IDictionary;
				if (dictionary["id"] != null || dictionary["post_id"] != null)
				{
					ShowSNSEventResult(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_OK"), "Facebook"));
					// 1 marks Facebook in the reward request. TwitterEventCallback sends 2.
					SendReward(1);
				}
				else
				{
					ShowSNSEventResult(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_PostingFail"), "Facebook"));
				}
			}
			// Set after the branches, so it replaces the response text for every non-empty reply.
			_lastResponse = $"Success Response: {result.Text} \n";
		}
		lbResult.text = _lastResponse;
		Debug.LogWarning($"********* {_lastResponse}");
	}

	public void TwitterEvent()
	{
		if (MonoSingleton<Global>.Inst._bTutorial)
		{
			return;
		}
		_nRaceNo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder;
		// The Twitter text is built here and posted with a screenshot. The result comes back
		// through TwitterEventCallback.
		if (_eventContent == ENUM_SNSEVENT_CONTENT.SNSEVENT_JACKPOT)
		{
			string content = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Twitter_Jackpot"), MonoSingleton<Global>.Inst.GetJackpotMoney(), "https://share.example/derbyking");
			TwitterManager.Instance.PostWithScreenShot(content);
		}
		else if (_eventContent == ENUM_SNSEVENT_CONTENT.SNSEVENT_RESULT_WIN)
		{
			string strBetName = string.Empty;
			Win_BettingInfo winBettingInfo = Singleton<GlobalData>.Inst._vecWinBettingInfo[0];
			int nBetTypeIndex = (int)winBettingInfo.eBetType - 1;
			if (0 <= nBetTypeIndex && nBetTypeIndex < Singleton<GlobalData>.Inst._strBetTypeNameFromENUMs.Length)
			{
				// Also stores the name in _strWinBetType. An index out of range leaves the bet
				// name empty in the tweet.
				strBetName = (_strWinBetType = MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNameFromENUMs[nBetTypeIndex]));
			}
			float fOdds = Singleton<GlobalData>.Inst._vecWinBettingInfo[0].fOdds;
			string content = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Twitter_Result"), strBetName, fOdds.ToString("F1"), "https://share.example/derbyking");
			TwitterManager.Instance.PostWithScreenShot(content);
		}
		else
		{
			// For any other content kind an empty message is shown.
			ShowSNSEventResult(string.Empty);
		}
	}

	public void TwitterEventCallback(TwitterManager.EventType type, bool result)
	{
		switch (type)
		{
		case TwitterManager.EventType.Auth:
			// A successful auth shows nothing. Only a successful post grants the reward.
			if (!result)
			{
				ShowSNSEventResult(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_AuthFail"), "Twitter"));
			}
			break;
		case TwitterManager.EventType.Posting:
			if (result)
			{
				ShowSNSEventResult(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_OK"), "Twitter"));
				SendReward(2);
			}
			else
			{
				ShowSNSEventResult(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Result_PostingFail"), "Twitter"));
			}
			break;
		}
	}

	/// <summary>
	/// Shows the panel for one content kind and sets the state that the share methods read. The
	/// kind's int value indexes objResultType, and only entries 0 and 1 are reset. A win always
	/// slides in. A jackpot that arrives while the panel is shown slides it out, and ShowTween
	/// slides it back in 0.7 s later.
	/// </summary>
	public void SetShowSNSButton(ENUM_SNSEVENT_CONTENT eventContent)
	{
		base.gameObject.SetActive(true);
		_eventContent = eventContent;
		objResultType[0].SetActive(value: false);
		objResultType[1].SetActive(value: false);
		objResultType[(int)eventContent].SetActive(value: true);
		// The reward is picked again on each show, so the daily state is checked every time.
		SetRewardItem();
		if (_eventContent == ENUM_SNSEVENT_CONTENT.SNSEVENT_RESULT_WIN)
		{
			_bShow = true;
			FeedPicture = "http://images.example/derbyking/Event/1509_SNSshare/Facebook_Result_150902.jpg";
			lbResultText.text = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Reuslt");
			TweenPosition.Begin(base.gameObject, 0.8f, new Vector3(0f, 0f, 0f));
		}
		else if (_eventContent == ENUM_SNSEVENT_CONTENT.SNSEVENT_JACKPOT)
		{
			FeedPicture = "http://images.example/derbyking/Event/1509_SNSshare/Facebook_Jackpot_150902.jpg";
			lbResultText.text = MonoSingleton<Global>.Inst.GetLocalizationValue("SNSEvent_Jackpot");
			if (_bShow)
			{
				TweenPosition.Begin(base.gameObject, 0.8f, new Vector3(-420f, 0f, 0f));
				StartCoroutine(ShowTween());
			}
			else
			{
				_bShow = true;
				TweenPosition.Begin(base.gameObject, 0.8f, new Vector3(0f, 0f, 0f));
			}
		}
	}

	public void HideSNSButton()
	{
		TweenPosition.Begin(base.gameObject, 0.8f, new Vector3(-420f, 0f, 0f));
	}

	/// <summary>
	/// Picks the reward from what GetAbit returns for positions 0 and 1 of the player's extra info.
	/// Position 0 at 0 gives 10 gems. Position 0 at 1 and position 1 at 0 gives 20 tickets. Both at
	/// 1 gives no reward and checks for a daily reset. In review mode both icons are hidden and the
	/// previous reward fields stay as they were.
	/// </summary>
	private void SetRewardItem()
	{
		int aBit = MonoSingleton<Global>.Inst.GetAbit(Singleton<GlobalData>.Inst._myInfo.llExtraInfo, 0);
		int aBit2 = MonoSingleton<Global>.Inst.GetAbit(Singleton<GlobalData>.Inst._myInfo.llExtraInfo, 1);
		if (MonoSingleton<Global>.Inst.IsiOSReview())
		{
			objRewardGem.SetActive(value: false);
			objRewardTicket.SetActive(value: false);
			return;
		}
		if (aBit == 0)
		{
			_eRewardType = ENUM_REWARD_TYPE.REWARD_TYPE_GEM;
			_nRewardValue = 10;
			objRewardGem.SetActive(value: true);
			objRewardTicket.SetActive(value: false);
			return;
		}
		if (aBit == 1)
		{
			if (aBit2 == 0)
			{
				_eRewardType = ENUM_REWARD_TYPE.REWARD_TYPE_TICKET;
				_nRewardValue = 20;
				objRewardGem.SetActive(value: false);
				objRewardTicket.SetActive(value: true);
				return;
			}
			if (aBit2 == 1)
			{
				CheckDailyResetTime();
				_eRewardType = ENUM_REWARD_TYPE.REWARD_TYPE_END;
				_nRewardValue = 0;
				objRewardGem.SetActive(value: false);
				objRewardTicket.SetActive(value: false);
			}
		}
	}

	/// <summary>
	/// Estimates the server time by adding the client time elapsed since _dtClientTime to
	/// _dtServerTime. If the day changed, it stores the new server time and resets the daily event.
	/// For example, a server time of 23:50 plus 15 elapsed minutes gives 00:05 the next day, so the
	/// reset runs.
	/// </summary>
	private void CheckDailyResetTime()
	{
		DateTime now = DateTime.Now;
		TimeSpan elapsed = now - MonoSingleton<Global>.Inst._dtClientTime;
		DateTime serverNow = MonoSingleton<Global>.Inst._dtServerTime.Add(elapsed);
		if (MonoSingleton<Global>.Inst._dtServerTime.Day != serverNow.Day)
		{
			MonoSingleton<Global>.Inst._dtServerTime = serverNow;
			MonoSingleton<Global>.Inst.SetNSNEventDailyReset();
		}
	}

	/// <summary>
	/// Waits until the 0.8 s slide-out is almost done, then slides the panel back to the shown
	/// position.
	/// </summary>
	public IEnumerator ShowTween()
	{
		yield return new WaitForSeconds(0.7f);
		_bShow = true;
		TweenPosition.Begin(base.gameObject, 0.8f, new Vector3(0f, 0f, 0f));
	}

	public void HideTween()
	{
		if (_bShow)
		{
			_bShow = false;
			TweenPosition.Begin(base.gameObject, 0.8f, new Vector3(-420f, 0f, 0f));
			// Deactivates the object after 0.8 s, the tween length, so the slide-out finishes
			// before the panel is hidden.
			Invoke("HideSNS", 0.8f);
		}
	}

	private void HideSNS()
	{
		base.gameObject.SetActive(value: false);
	}

	private void SendReward(int nSNSType)
	{
		// Nothing is sent for REWARD_TYPE_END, which is the state after both rewards are taken.
		if (_eRewardType == ENUM_REWARD_TYPE.REWARD_TYPE_GEM || _eRewardType == ENUM_REWARD_TYPE.REWARD_TYPE_TICKET)
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_SNSEventReward_req(nSNSType, (int)_eRewardType, _nRewardValue);
		}
	}

	private void ShowSNSEventResult(string strMsg)
	{
		// If the same main race is still current, the result appears as a message box. Otherwise
		// it goes into chat as type 3.
		if (_nRaceNo == MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder)
		{
			PopupManager.CreateMsgBox(strMsg);
			return;
		}
		HorseRace_ChatMsgInfo horseRace_ChatMsgInfo = new HorseRace_ChatMsgInfo();
		horseRace_ChatMsgInfo.nChatType = 3;
		horseRace_ChatMsgInfo.strChatMsg = strMsg;
		Singleton<GlobalData>.Inst.SetChatMsgInfo(horseRace_ChatMsgInfo , true);
	}
}
