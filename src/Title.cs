/// <summary>
/// Drives the race screens' top bar: currency and ticket labels, the jackpot amount, and one panel
/// that shows the betting countdown, the race clock or the jackpot. While the player is logged in,
/// OnEnable subscribes the refresh methods to Global's update events, and OnDisable removes them.
/// Each frame, Update counts down Global's shared betting time in milliseconds and shows the race
/// clock from Global's timer. Race-start and race-result events switch the panel, and the panel
/// methods do nothing outside the race track scene.
/// </summary>
public class Title : UnityEngine.MonoBehaviour
{
	[UnityEngine.SerializeField]
	protected UIWidget		_widgetRaceTime;
	[UnityEngine.SerializeField]
	protected UILabel		_labelRaceTimeMin;
	[UnityEngine.SerializeField]
	protected UILabel		_labelRaceTimeColon;
	[UnityEngine.SerializeField]
	protected UILabel		_labelRaceTimeSec;
	[UnityEngine.SerializeField]
	protected UILabel		_labelRaceTimeMs;
	[UnityEngine.SerializeField]
	protected UISprite		_spriteTime;
	[UnityEngine.SerializeField]
	protected UILabel		_labelRaceState;

	[UnityEngine.SerializeField]
	protected UIWidget		_widgetBettingTime;
	[UnityEngine.SerializeField]
	protected UnityEngine.GameObject	_goBettingTimeNormal;
	[UnityEngine.SerializeField]
	protected UnityEngine.GameObject	_goBettingTime30;
	[UnityEngine.SerializeField]
	protected UnityEngine.GameObject	_goBettingTime10;
	[UnityEngine.SerializeField]
	protected UILabel		_labelBettingTime;	
	
	[UnityEngine.SerializeField]
	protected UIWidget		_widgetJackpot;
	[UnityEngine.SerializeField]
	protected UILabel		_labelJackpot;
	[UnityEngine.SerializeField]
	protected UILabel		_labelJackpotG;
	[UnityEngine.SerializeField]
	protected UILabel		_labelJackpotOver;
	[UnityEngine.SerializeField]
	protected UnityEngine.GameObject	_goBtnPrev;
	[UnityEngine.SerializeField]
	protected UnityEngine.GameObject	_goBtnBettingClose;
	[UnityEngine.SerializeField]
	protected UILabel		_labelGem;
	[UnityEngine.SerializeField]
	protected UILabel		_labelGCoin;
	[UnityEngine.SerializeField]
	protected UILabel		_labelTicket;
	[UnityEngine.SerializeField]
	protected UISprite		_spriteChat;
	[UnityEngine.SerializeField]
	protected UnityEngine.GameObject	_goBtnChat;

	/// <summary>
	/// Holds one flag per remaining second, 0 to 10, of the betting countdown; a flag is set once
	/// that second's sound has played, and seconds without a key play no sound.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, bool> _dicSecCheck = new System.Collections.Generic.Dictionary<int, bool>();

	void Start()
	{
		for(int i = 0; i < 11; ++i)
		{
			_dicSecCheck.Add(i, false);
		}
		
		InitDicSecCheck();
		
		// The tutorial shows a fixed 999000 ms, which is 999 s; its last digit 9 is above 5 and it
		// exceeds 30, so on the race track scene SetBettingTime shows the jackpot widget.
		if(Global.GetInstance().IsTutorial() == true)
		{
			SetBettingTime(999000, false);
		}
	}

	/// <summary>
	/// Registration and the first refresh happen only when logged in, and then all three panel
	/// widgets start hidden until a later call picks one.
	/// </summary>
	void OnEnable()
	{
		if(Global.GetInstance().IsLogined() == true)
		{
			Global.GetInstance().AddDelegate(UPDATE_TYPE.GEM,				UpdateGem);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.GCoin,				UpdateGCoin);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.HorseTicket,		UpdateTicket);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.RaceResult,		UpdateRaceResult);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.RaceStart,			UpdateRaceStart);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.JackpotMoney, 		UpdateJackpotMoney);
			
			UpdateGem();
			UpdateGCoin();
			UpdateTicket();			
			UpdateJackpotMoney();
			
			_widgetBettingTime.gameObject.SetActive(false);
			_widgetRaceTime.gameObject.SetActive(false);
			_widgetJackpot.gameObject.SetActive(false);
		}
	}

	void InitDicSecCheck()
	{
		for(int i = 0; i < 11; ++i)
		{
			_dicSecCheck[i] = false;
		}
	}
	
	void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.GEM,					UpdateGem);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.GCoin,					UpdateGCoin);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.HorseTicket,			UpdateTicket);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.RaceResult,				UpdateRaceResult);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.RaceStart,				UpdateRaceStart);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.JackpotMoney, 			UpdateJackpotMoney);
		}
	}
	
	public void UpdateJackpotMoney()
	{
		// Amounts below one billion go in _labelJackpot beside the separate G label, e.g. 1234567
		// as 1,234,567; larger amounts carry the G inside _labelJackpotOver instead.
		if(GlobalData.GetInstance()._llJackpotMoney < 1000000000)
		{
			_labelJackpot.text = string.Format("{0:#,##0}", GlobalData.GetInstance()._llJackpotMoney);
			_labelJackpot.gameObject.SetActive(true);
			_labelJackpotG.gameObject.SetActive(true);
			_labelJackpotOver.gameObject.SetActive(false);
		}
		else
		{
			_labelJackpotOver.text = string.Format("{0:#,##0} G", GlobalData.GetInstance()._llJackpotMoney);
			_labelJackpot.gameObject.SetActive(false);
			_labelJackpotG.gameObject.SetActive(false);
			_labelJackpotOver.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The -1 sentinel stops the betting countdown. The label is cleared first because SetRaceTime
	/// returns early while it holds the race-result text, and SetRaceTime(0) then shows the prepare
	/// state.
	/// </summary>
	public void UpdateRaceStart()
	{
		Global.GetInstance()._llBettingRemainTime = -1;
		_labelRaceState.text = string.Empty;
		SetRaceTime(0f);
	}

	/// <summary>
	/// Shows the race-time widget with every clock part hidden and only the localized race-result
	/// text; while that text stays, SetRaceTime leaves the panel alone.
	/// </summary>
	public void UpdateRaceResult()
	{
		if(Global.GetInstance().SceneControl.m_CurScene != SCENE.RaceTrackScene)
		{
			return;
		}
		
		_widgetBettingTime.gameObject.SetActive(false);
		_widgetRaceTime.gameObject.SetActive(true);
		
		_labelRaceTimeMin.gameObject.SetActive(false);
		_labelRaceTimeColon.gameObject.SetActive(false);
		_labelRaceTimeSec.gameObject.SetActive(false);
		_labelRaceTimeMs.gameObject.SetActive(false);
		_spriteTime.gameObject.SetActive(false);
		
		_labelRaceState.text	= Global.GetInstance().GetLocalizationValue("RaceState_RaceResult");
		_labelRaceState.gameObject.SetActive(true);
	}
	
	private string GetLeftRightSpace(string str, int nMaxLength)
	{
		if(str.Length < 9)
		{
			int nEmptyCount = 9 - str.Length;
			
			string strSpace = string.Empty;
			if(nEmptyCount % 2 == 0)
			{
				for(int i = 0; i < (nEmptyCount / 2); ++i)
				{
					strSpace += " ";
				}
			}
			else
			{
				for(int i = 0; i < (nEmptyCount / 2); ++i)
				{
					strSpace += " ";
				}
			}
			
			return strSpace;
		}
		
		return string.Empty;
	}
	
	public void UpdateGem()
	{
		if(_labelGem != null)
		{
			string strGem = GlobalData.GetInstance().GetMyGem();
			
			_labelGem.text = strGem;
		}
	}
	
	public void UpdateGCoin()
	{		
		if(_labelGCoin != null)
		{
			string strGCoin = GlobalData.GetInstance().GetMyGCoin();
			
			_labelGCoin.text = strGCoin;
		}
	}
	public void UpdateTicket()
	{
		if(_labelTicket != null)
		{
			string strTicket = GlobalData.GetInstance().GetMyTicket();
			
			_labelTicket.text = strTicket;
		}
	}
	
	/// <summary>
	/// The race clock follows the shared timer only once play has started and outside the paddock;
	/// in the paddock SetBettingTime shows the betting widget instead.
	/// </summary>
	public void UpdatePlayTime()
	{
		if (Global.GetInstance().Timer.isPlayStart && Global.GetInstance().IsPaddock() == false)
		{
			SetRaceTime(Global.GetInstance().Timer.uiPlayTime);
		
		}
	}

	/// <summary>
	/// Both run every frame. When both apply, SetRaceTime runs last, so its widget choice wins for
	/// that frame.
	/// </summary>
	void Update()
	{
		UpdateBettingTime();
		UpdatePlayTime();
	}

	/// <summary>
	/// Global._llBettingRemainTime is in milliseconds, and -1 means no countdown. Each frame
	/// subtracts deltaTime truncated to whole ms, e.g. 0.0166 s removes 16. At zero or below, the
	/// flags reset and the value becomes -1, so SetBettingTime returns at once.
	/// </summary>
	public void UpdateBettingTime()
	{
		if(Global.GetInstance()._llBettingRemainTime > 0)
		{
			Global.GetInstance()._llBettingRemainTime -= (long)(UnityEngine.Time.deltaTime * 1000);
			
			if(Global.GetInstance()._llBettingRemainTime <= 0)
			{
				InitDicSecCheck();
				Global.GetInstance()._llBettingRemainTime = -1;
			}
		}
		
		SetBettingTime(Global.GetInstance()._llBettingRemainTime);
	}	
	
	public void SetBettingTime(long llRemainTm, bool bSet = false)
	{
		if(Global.GetInstance().SceneControl.m_CurScene != SCENE.RaceTrackScene)
		{
			return;
		}
		
		
		if (llRemainTm == -1)
			return;			

		#region play interval time sound play code
		
		// Integer division splits milliseconds into minutes and seconds, e.g. 75400 ms gives 75 s,
		// so nMin is 1 and nSec is 15.
		int nMin = ((int)(llRemainTm/1000))/60;
		int nSec = ((int)(llRemainTm/1000))%60;
		int nMs = (int)((llRemainTm/100)%10);
		
		// Sounds play only in the last minute, for seconds 0 to 10 whose flag is still false, so
		// each second sounds once although this runs every frame. Second 0 plays the bell, 1 plays
		// COUNTDOWN1, and 2 to 10 play COUNTDOWN2.
		if(nMin == 0 && _dicSecCheck.ContainsKey(nSec))
		{
			bool bCheck = _dicSecCheck[nSec];
			
			if(bCheck == false)
			{
				if(nSec == 0)
					SoundManager.GetInstance().PlayEffect(COMMON_EFFECT_LIST.EFFECTBELL1);
				else if (nSec > 1 )
					SoundManager.GetInstance().PlayEffect(COMMON_EFFECT_LIST.EFFECTCOUNTDOWN2);
				else
					SoundManager.GetInstance().PlayEffect(COMMON_EFFECT_LIST.EFFECTCOUNTDOWN1);
				
				
				_dicSecCheck[nSec] = true;
			}			
		}
		
		
		#endregion
		
		
		// The countdown is shown as total seconds with at least two digits, e.g. 125 s as "125"
		// and 7 s as "07".
		int nTime = nMin * 60 + nSec;
		
		string strTime = string.Format("{0:00}", nTime);			

		_labelBettingTime.text = strTime;

		// Above 30 s, the jackpot replaces the countdown whenever the last digit of the seconds is
		// 6 to 9. For example, 47 shows the jackpot and 44 the countdown, so the jackpot takes 4
		// seconds of every 10.
		if( nTime % 10 > 5 && nTime > 30)
		{
			_widgetRaceTime.gameObject.SetActive(false);
			_widgetBettingTime.gameObject.SetActive(false);
			_widgetJackpot.gameObject.SetActive(true);
		}
		else
		{
			if(Global.GetInstance().IsPaddock())
			{
				_widgetBettingTime.gameObject.SetActive(true);
				_widgetRaceTime.gameObject.SetActive(false);
			}
			else
			{
				_widgetBettingTime.gameObject.SetActive(false);
				_widgetRaceTime.gameObject.SetActive(true);
			}

			_widgetJackpot.gameObject.SetActive(false);
			
			if(nTime > 30)
			{
				_goBettingTimeNormal.SetActive(true);
				_goBettingTime30.SetActive(false);
				_goBettingTime10.SetActive(false);
			}
			else if(nTime > 10)
			{
				_goBettingTimeNormal.SetActive(false);
				_goBettingTime30.SetActive(true);
				_goBettingTime10.SetActive(false);
			}
			else
			{
				_goBettingTimeNormal.SetActive(false);
				_goBettingTime30.SetActive(false);
				_goBettingTime10.SetActive(true);
			}
		}
	}
	
	public void SetRaceTime(float fTime)
	{
		if(Global.GetInstance().SceneControl.m_CurScene != SCENE.RaceTrackScene)
		{
			return;
		}

		if(_labelRaceState.text == Global.GetInstance().GetLocalizationValue("RaceState_RaceResult"))
		{
			return;
		}

		// fTime is in seconds; e.g. 83.456 gives nMin 1, nSec 23 and nMs 45 (hundredths, from 8345
		// % 100), shown as 01, 23 and .45.
		int nMin = (int)(fTime/60);
		int nSec = (int)(fTime%60);
		int nMs = (int)(fTime*100)%100;

		_widgetBettingTime.gameObject.SetActive(false);
		_widgetRaceTime.gameObject.SetActive(true);
		_widgetJackpot.gameObject.SetActive(false);
		
		// Exactly 0 means the race has not started: the clock parts are hidden and the localized
		// prepare text is shown, which UpdateRaceStart relies on.
		if(fTime.Equals(0f))
		{
			_labelRaceTimeMin.gameObject.SetActive(false);
			_labelRaceTimeSec.gameObject.SetActive(false);
			_labelRaceTimeColon.gameObject.SetActive(false);
			_labelRaceTimeMs.gameObject.SetActive(false);
			_spriteTime.gameObject.SetActive(false);
			
			_labelRaceState.text = Global.GetInstance().GetLocalizationValue("RaceState_RacePrepare");
			_labelRaceState.gameObject.SetActive(true);
		}
		else
		{
			string strMin 		= string.Format("{0:00}", nMin);
			string strSec 		= string.Format("{0:00}", nSec);
			string strMs		= string.Format(".{0:00}", nMs);
		
			_labelRaceTimeMin.text = strMin;
			_labelRaceTimeSec.text = strSec;
			_labelRaceTimeMs.text = strMs;
			
			_labelRaceTimeMin.gameObject.SetActive(true);
			_labelRaceTimeColon.gameObject.SetActive(true);
			_labelRaceTimeSec.gameObject.SetActive(true);
			_labelRaceTimeMs.gameObject.SetActive(true);
			_spriteTime.gameObject.SetActive(true);
			
			_labelRaceState.gameObject.SetActive(false);
		}
	}

	public void SetGemCount(long lCount)
	{
		_labelGem.text = lCount.ToString();
	}

	public void SetGCoinCount(long lCount)
	{
		_labelGCoin.text = lCount.ToString();
	}
	
	public void SetTicketCount(long lCount)
	{
		_labelTicket.text = lCount.ToString();
	}
	
	public void OnClickFriend()
	{
		Global.GetInstance().ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.FRIEND);
	}
	
	public void OnClickMyInfo()
	{
		Global.GetInstance().ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.MYINFO);
	}
	
	public void OnClickChatting()
	{
		if(Global.GetInstance().IsShowChatting() == true)
		{
			Global.GetInstance().HideQuickMenuWnd(true);
		}
		else
		{
			Global.GetInstance().ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.CHAT);
		}
	}
	
	public void OnClickGoPrevScene()
	{
		Global.GetInstance().GoToPrevScene();
	}
	
	public void OnClickClose()
	{
		Global.GetInstance().ShowBettingInfo(false, false);
	}
	
	public void OnClickNewMessage()
	{
		PopupFriendList.Create().InstantShow();
	}
	
	public void OnClickGemShop()
	{
		if(Global.GetInstance().IsTutorial() == false)
		{
			Global.GetInstance().GoToShop(SHOPTYPE.Gem);
		}			
	}
	
	public void OnClickGCoinShop()
	{
		if(Global.GetInstance().IsTutorial() == false)
		{
			Global.GetInstance().GoToShop(SHOPTYPE.GCoin);
		}
	}
	
	public void OnClickTicketShop()
	{
		if(Global.GetInstance().IsTutorial() == false)
		{
			Global.GetInstance().GoToShop(SHOPTYPE.Ticket);
		}
	}
	
	public void OnClickBettingInfo()
	{
		Global.GetInstance().ShowBettingInfo(true, false);
	}

	/// <summary>
	/// The two buttons are mutually exclusive: true shows the betting-close button and hides the
	/// back button, and false does the reverse.
	/// </summary>
	public void ShowBackButton(bool bShow)
	{
		_goBtnPrev.SetActive(bShow == true? false:true);
		_goBtnBettingClose.SetActive(bShow == true? true:false);
	}
}
