/*
 * Drives a race-information panel that shows past, live or upcoming races. All of its state lives
 * in the shared Global.Inst.RaceInfo pair _nCurViewRaceOrder (the race on screen) and
 * _nCurMainRaceOrder (the live race). OnEnable resets the view to the live race, registers
 * UpdateRaceInfo for UPDATE_TYPE.RaceInfo broadcasts when logged in, and draws once. The arrow and
 * current-race handlers move the view order within ten races either side of the main one. They
 * then either request missing race data from the server or broadcast UPDATE_TYPE.RaceInfo, which
 * re-enters UpdateRaceInfo to redraw the mode-specific views, arrows, colours and labels.
 */
using UnityEngine;

public class RaceInfo : MonoBehaviour
{
	const string	strNaviBG_Back = "skin_navi_bg_back(20.40)(20.20)";
	const string	strNaviBG_Live = "skin_navi_bg_live(20.40)(20.20)";
	const string	strNaviBG_Next = "skin_navi_bg_next(20.40)(20.20)";

	const string	strTag_Back = "skin_tag_back";
	const string	strTag_Live = "skin_tag_now";
	const string	strTag_Next = "skin_tag_next";

	const string	strRaceInLive_Back = "Btn_raceinfo_pastlive_bg(11.0)(11.0)";
	const string	strRaceInLive_Next = "Btn_raceinfo_nextlive_bg(11.0)(11.0)";

	const string	strBtnArrow_Back = "Btn_raceinfo_pastinfo_bg(12.0)(3.0)";
	const string	strBtnArrow_Live = "Btn_raceinfo_liveinfo_bg(12.0)(3.0)";
	const string	strBtnArrow_Next = "Btn_raceinfo_nextinfo_bg(12.0)(3.0)";

	const string	strBtnArrowIcon_Back = "Btn_raceinfo_pastinfo_triangle";
	const string	strBtnArrowIcon_Live = "Btn_raceinfo_liveinfo_triangle";
	const string	strBtnArrowIcon_Next = "Btn_raceinfo_nextinfo_triangle";

	/// <summary>
	/// Indexed in step with _beforeDefaultToggle, so that array must be at least as long as this
	/// one.
	/// </summary>
	public GameObject[] _beforeView;
	public UIToggle[] _beforeDefaultToggle;

	/// <summary>
	/// Indexed in step with _currentComingDefaultToggle; element 0 is also the view the
	/// custom-select popup moves.
	/// </summary>
	public GameObject[] _currentComingView;
	public UIToggle[] _currentComingDefaultToggle;

	public RaceInfoTab[] _beforeDefaultTab;
	public RaceInfoTab[] _currentComingDefaultTab;

    [SerializeField]
    private UISprite	_spriteListBG;
    [SerializeField]
    private UILabel		_labelBettingCount;
    [SerializeField]
    private UILabel		_labelRaceIdx;
	[SerializeField]
	private UISprite 	_spriteWeather;
	[SerializeField]
	private UISprite 	_spriteWaterContent1;
	[SerializeField]
	private UISprite 	_spriteWaterContent2;
	[SerializeField]
	private UISprite 	_spriteRaceLength1;
	[SerializeField]
	private UISprite 	_spriteRaceLength2;
	[SerializeField]
	private UISprite 	_spriteRaceLength3;
	[SerializeField]
	private UISprite 	_spriteRaceLength4;

	[SerializeField]
	private Transform	_trRaceCupInfo;
	[SerializeField]
	private GameObject 	_goTabPrev;
	[SerializeField]
	private GameObject 	_goTabLiveNext;
	[SerializeField]
	private GameObject 	_goBtnBetting;
	[SerializeField]
	private GameObject[] 	_goRaceCup;
	
	[SerializeField]
	private UISprite 	_spriteLeftArrow;
	[SerializeField]
	private UISprite 	_spriteRightArrow;
	[SerializeField]
	private UISprite 	_spriteLeftArrowIcon;
	[SerializeField]
	private UISprite 	_spriteRightArrowIcon;

	[SerializeField]
	private GameObject 	_goRaceLive;
	[SerializeField]
	private GameObject 	_goBtnLive;

	[SerializeField]
	private GameObject 	_goBtnRaceInfoLeft;
	[SerializeField]
	private GameObject 	_goBtnRaceInfoLeftDisable;
	[SerializeField]
	private GameObject 	_goBtnRaceInfoRight;
	[SerializeField]
	private GameObject 	_goBtnRaceInfoRightDisable;

	[SerializeField]
	private RaceInfoTutorial 	_raceInfoTutorial;

	[SerializeField]
	private UILabel 	_labelBetTicket;

	[SerializeField]
	private RaceRecordCustomPopup _raceRecordCustomPopup;

	/// <summary>
	/// Background tint per mode, chosen in UpdateRaceInfo: Back for earlier races, Live for the
	/// main race, Next for later ones.
	/// </summary>
	private Color 		colorListBG_Back = new Color(18f / 255f, 15f / 255f, 14f / 255f, 211f / 255f);
	private Color 		colorListBG_Live = new Color(78f / 255f, 97f / 255f, 152f / 255f, 1);
	private Color 		colorListBG_Next = new Color(23f / 255f, 11f / 255, 38f / 255f, 1f);

	/// <summary>
	/// The cup block uses vec3PosCupLive only in Live mode and vec3PosCup otherwise.
	/// </summary>
	private Vector3		vec3PosCup = new Vector3(-138, 286, 0);
	private Vector3		vec3PosCupLive = new Vector3(-106.3f, 286, 0);

	/// <summary>
	/// Positions for _currentComingView[0] while the custom-select popup is shown or hidden.
	/// </summary>
	Vector3 vecCustomSelectPos_Show		= new Vector3(629.0f, -245.0f, 0.0f);
	Vector3 vecCustomSelectPos_Hide		= new Vector3(629.0f, 152.0f, 0.0f);

	void OnEnable()
	{
		if(MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RaceInfo, UpdateRaceInfo);
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo);
		}

		// Runs before the sync-info check, so the view is reset to the live race even when the
		// rest of OnEnable is skipped.
		MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder = MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder;

		// With no sync info yet, the tutorial check, the first draw and the betting-button setup
		// are all skipped.
		if(Singleton<GlobalData>.Inst._raceSyncInfo == null)	return;

		this._raceInfoTutorial.CheckTutorial();
		
		SimUI simUI = GameObject.FindObjectOfType<SimUI>();
		if(simUI != null)
		{
			simUI.paddockUI.ShowTabRaceInfo(false);
		}

		this.UpdateRaceInfo();

		this._goBtnBetting.SetActive(MonoSingleton<Global>.Inst.IsPaddock());
	}
	
	void OnDisable()
	{	
		// Removal is gated on GetInstance() rather than on login, so both handlers are removed
		// whenever a Global instance exists.
		if(MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RaceInfo, UpdateRaceInfo);
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo);
		}

		// Restores the paddock race-info tab that OnEnable hid.
		SimUI simUI = GameObject.FindObjectOfType<SimUI>();
		if(simUI != null)
		{
			simUI.paddockUI.ShowTabRaceInfo(true);
		}
	}

	/// <summary>
	/// Picks the mode from d = view - main: d &gt; 0 is Next, d == 0 is Live, d &lt; 0 is Before.
	/// For example, view 7 with main 5 gives d = 2, so it draws Next.
	/// </summary>
	public void UpdateRaceInfo()
	{
		// At race order 1 both the left arrow and its disabled variant are hidden. The Live and
		// Before branches below may switch them on again.
		if(MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder == 1)
		{
			this._goBtnRaceInfoLeft.gameObject.SetActive(false);
			this._goBtnRaceInfoLeftDisable.gameObject.SetActive(false);
		}
		else
		{
			this._goBtnRaceInfoLeft.gameObject.SetActive(true);
			this._goBtnRaceInfoLeftDisable.gameObject.SetActive(false);
		}

        // Everything is hidden first, so only the branch below decides which view and toggles end
        // up visible.
        for( int i = 0; i < this._beforeView.Length; i++ )
        {
            this._beforeView[i].SetActive(false);
            this._beforeDefaultToggle[i].gameObject.SetActive(false);
        }
        
        for( int i = 0; i < this._currentComingView.Length; i++ )
        {
            this._currentComingView[i].SetActive(false);
            this._currentComingDefaultToggle[i].gameObject.SetActive(false);
        }

		if(MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder > 0)	//Next
        {
			for( int i = 0; i < this._currentComingDefaultTab.Length; i++ )
			{
				// Only the first tab gets the true flag.
				bool bson = (i == 0);
				this._currentComingDefaultTab[i].ShowType(RACEINFO_ITEMTYPE.TYPE_NEXT, bson);
			}
			
			for( int i = 0; i < this._currentComingView.Length; i++ )
			{
				this._currentComingDefaultToggle[i].gameObject.SetActive(true);
				// optionCanBeNone is opened only for the assignment, so a toggle can be set to
				// false, then closed so the user can't leave the group empty.
				this._currentComingDefaultToggle[i].optionCanBeNone = true;
				this._currentComingDefaultToggle[i].value = i == 0;
				this._currentComingDefaultToggle[i].optionCanBeNone = false;
			}
			
			this._currentComingView[0].SetActive(true);
			
			//상단 UI설정
        	this._spriteListBG.color = this.colorListBG_Next;

			this._goRaceLive.SetActive(false);
			this._goBtnLive.SetActive(true);

			this._spriteLeftArrow.spriteName 			= strBtnArrow_Back;
			this._spriteLeftArrowIcon.spriteName		= strBtnArrowIcon_Back;
			this._spriteRightArrow.spriteName 			= strBtnArrow_Back;
			this._spriteRightArrowIcon.spriteName		= strBtnArrowIcon_Back;

			// d == 10 is the farthest forward the arrows allow, so the right arrow is swapped for
			// its disabled version.
			if(MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder == 10)
			{
				this._goBtnRaceInfoRight.SetActive(false);
				this._goBtnRaceInfoRightDisable.SetActive(true);
			}
			else
			{
				this._goBtnRaceInfoRight.SetActive(true);
				this._goBtnRaceInfoRightDisable.SetActive(false);
			}

			this._trRaceCupInfo.localPosition = vec3PosCup;

			this._goTabPrev.SetActive(false);
			this._goTabLiveNext.SetActive(true);
        }
		else if(MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder == 0)	//Live
		{
			// Live draws the same views and toggles as Next and differs only in tab type, colour,
			// sprites, live objects and cup position.
			for( int i = 0; i < this._currentComingDefaultTab.Length; i++ )
			{
				bool bson = (i == 0);
				this._currentComingDefaultTab[i].ShowType(RACEINFO_ITEMTYPE.TYPE_LIVE, bson);
			}
			
			for( int i = 0; i < this._currentComingView.Length; i++ )
			{
				this._currentComingDefaultToggle[i].gameObject.SetActive(true);
				this._currentComingDefaultToggle[i].optionCanBeNone = true;
				this._currentComingDefaultToggle[i].value = i == 0;
				this._currentComingDefaultToggle[i].optionCanBeNone = false;
			}
			
			this._currentComingView[0].SetActive(true);
			
			//상단 UI설정
			this._spriteListBG.color = this.colorListBG_Live;

			this._goRaceLive.SetActive(true);
			this._goBtnLive.SetActive(false);
			
			this._spriteLeftArrow.spriteName 			= strBtnArrow_Live;
			this._spriteLeftArrowIcon.spriteName		= strBtnArrowIcon_Live;
			this._spriteRightArrow.spriteName 			= strBtnArrow_Live;
			this._spriteRightArrowIcon.spriteName		= strBtnArrowIcon_Live;
			
			// In Live mode both arrows are always active, since at most one step is taken from the
			// main race in either direction.
			this._goBtnRaceInfoRight.SetActive(true);
			this._goBtnRaceInfoRightDisable.SetActive(false);

			this._goBtnRaceInfoLeft.SetActive(true);
			this._goBtnRaceInfoLeftDisable.SetActive(false);

			this._trRaceCupInfo.localPosition = vec3PosCupLive;

			this._goTabPrev.SetActive(false);
			this._goTabLiveNext.SetActive(true);
		}
		else //Before
		{
			for( int i = 0; i < this._beforeDefaultTab.Length; i++ )
			{
				bool bson = (i == 0);
				this._beforeDefaultTab[i].ShowType(RACEINFO_ITEMTYPE.TYPE_PREV, bson);
			}
			
			for( int i = 0; i < this._beforeDefaultToggle.Length; i++ )
			{
			    this._beforeDefaultToggle[i].gameObject.SetActive(true);
			    this._beforeDefaultToggle[i].optionCanBeNone = true;
			    this._beforeDefaultToggle[i].value = i == 0;
			    this._beforeDefaultToggle[i].optionCanBeNone = false;
			}	

			this._beforeDefaultToggle[0].value = true;
			this._beforeView[0].SetActive(true);
			
			//상단 UI설정
			this._spriteListBG.color = this.colorListBG_Back;

			this._goRaceLive.SetActive(false);
			this._goBtnLive.SetActive(true);

			this._spriteLeftArrow.spriteName 			= strBtnArrow_Back;
			this._spriteLeftArrowIcon.spriteName		= strBtnArrowIcon_Back;
			this._spriteRightArrow.spriteName 			= strBtnArrow_Back;
			this._spriteRightArrowIcon.spriteName		= strBtnArrowIcon_Back;
			
			// main - view == 10 is the farthest back the left arrow allows, so it is swapped for
			// its disabled version.
			if(MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder == 10)
			{
				this._goBtnRaceInfoLeft.SetActive(false);
				this._goBtnRaceInfoLeftDisable.SetActive(true);
			}
			else
			{
				this._goBtnRaceInfoLeft.SetActive(true);
				this._goBtnRaceInfoLeftDisable.SetActive(false);
			}

			this._trRaceCupInfo.localPosition = vec3PosCup;

			this._goTabPrev.SetActive(true);
			this._goTabLiveNext.SetActive(false);
		}

		// GetChannelLevel() is treated as 1-based: level 1 reads nMaxTicketCount[0]. A level below
		// 1 gives a negative index.
		int nChannel 	= Singleton<GlobalData>.Inst.GetChannelLevel() - 1; //0 based
		// [FF8932]…[-] colours only the owned count. Both numbers use group separators, e.g. 1234
		// of 5000 shows "1,234 / 5,000", and zero shows "0".
		this._labelBetTicket.text	= string.Format ("[FF8932]{0:#,##0}[-] / {1:#,##0}", Singleton<GlobalData>.Inst.GetBetTicketCount(), Defines.nMaxTicketCount[nChannel]);

		this.SetLabelRaceInfo();

		// Opens the tutorial automatically when not in the game tutorial and the
		// "RaceInfoTutorial" preference key is absent.
		if(!MonoSingleton<Global>.Inst.IsTutorial() && !PlayerPrefs.HasKey("RaceInfoTutorial"))
		{
			this.OnClickTutorial();
		}
	}

	void UpdateNewRaceInfo()
	{
		MonoSingleton<Global>.Inst.ShowRaceInfo(false, false);
	}

    /// <summary>
    /// Does nothing when the viewed race has no cached info, leaving the previous labels and
    /// sprites in place.
    /// </summary>
    private void SetLabelRaceInfo()
    {
        if ( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo() == null)
            return;

        HorseRace_NewRaceInfo sRaceInfo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo();

        // Season 3, order 12 renders as "DK3 - 12".
        this._labelRaceIdx.text = string.Format( "DK{0} - {1}", sRaceInfo.nRaceSeason, sRaceInfo.nRaceOrder);

		this.SetWeather(sRaceInfo.clRaceInfo.nWeather);
		// The float ratio is truncated, not rounded, so 47.9 shows as 47.
		this.SetWaterContentRatio((int)sRaceInfo.clRaceInfo.fWaterContentRatio);
		this.SetRaceLength(sRaceInfo.clRaceInfo.nDistance);
		
		this.SetCupType(sRaceInfo.nRaceType);
    }

	/// <summary>
	/// Steps back one race and clamps to order 1 or to main - 10. Either clamp returns silently. If
	/// the race isn't cached, data is requested by offset 10 + view - main, which maps -10..+10
	/// onto 0..20. Example: main 15, view 14 gives offset 9. Only cached races broadcast a redraw.
	/// </summary>
	public void OnClickRaceInfo_ArrowLeft()
	{
		MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder--;

		if (MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder < 1)
		{
			MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder = 1;
			return;
		}
		else if (MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder > 10)
		{
			MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder = MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder - 10;
			return;
		}
		else if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo() == null)
		{ 
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_RaceInfo_Req (10 + MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder);
			return;
		}

		MonoSingleton<Global>.Inst.UpdateDelegate (UPDATE_TYPE.RaceInfo);
	}

	/// <summary>
	/// Same flow as the left arrow, with only the upper clamp to main + 10. Example: main 15, view
	/// 17 requests offset 12.
	/// </summary>
	public void OnClickRaceInfo_ArrowRight()
	{
		MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder++;
		
		if (MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder > 10)
		{
			MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder = MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder + 10;
			return;
		}
		else if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo() == null)
		{ 
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_RaceInfo_Req(10 + MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder);
			return;
		}
			
		MonoSingleton<Global>.Inst.UpdateDelegate (UPDATE_TYPE.RaceInfo);
	}

	/// <summary>
	/// Does nothing when already on the live race, so no redraw is broadcast in that case.
	/// </summary>
	public void OnClickCurrentRace()
	{
		if(MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder == MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder)
			return;

		MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder = MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder;
		MonoSingleton<Global>.Inst.UpdateDelegate (UPDATE_TYPE.RaceInfo);
	}

	/// <summary>
	/// Betting opens only when the sync state is 2; any other state shows the error box for the
	/// betting answer with code 2.
	/// </summary>
	public void ShowBetting()
	{
		if(Singleton<GlobalData>.Inst._raceSyncInfo.nState == 2)
		{
			MonoSingleton<Global>.Inst.ShowBettingInfo (true, true);
		}
		else
		{
			MonoSingleton<Global>.Inst.ErrorMsgBox("Cmd_HorseRace_Betting_Ans", 2);
		}
	}

	/// <summary>
	/// Maps 0–3 to sun, cloud, rain and rain2. Other values keep the previous sprite, but
	/// MakePixelPerfect still resizes it.
	/// </summary>
	private void SetWeather(int nWeather)
	{
		if (nWeather == 0) {
			_spriteWeather.spriteName = "icon_w_sun";
		}
		else if (nWeather == 1) {
			_spriteWeather.spriteName = "icon_w_cloud";
		}
		else if (nWeather == 2) {
			_spriteWeather.spriteName = "icon_w_rain";
		}
		else if (nWeather == 3) {
			_spriteWeather.spriteName = "icon_w_rain2";
		}

		_spriteWeather.MakePixelPerfect ();
	}

	/// <summary>
	/// Splits the ratio into two digit sprites: 47 gives info_text_4 and info_text_7. Values of 100
	/// or more give a first "digit" of 10+, e.g. 123 yields info_text_12.
	/// </summary>
	private void SetWaterContentRatio(int nRatio)
	{
		int first_target 	= nRatio/10;
		int secont_target 	= nRatio%10;

		this._spriteWaterContent1.spriteName = string.Format("info_text_{0}", first_target.ToString());
		this._spriteWaterContent2.spriteName = string.Format("info_text_{0}", secont_target.ToString());
	}

	/// <summary>
	/// Splits the distance into four digit sprites: 1800 gives 1, 8, 0, 0. 950 gives 0, 9, 5, 0, so
	/// short distances show a leading zero.
	/// </summary>
	private void SetRaceLength(int nDistance)
	{
		int first_target 	= nDistance/1000;
		int second_target 	= (nDistance%1000)/100;
		int third_target	= (nDistance%100)/10;
		int fourth_targetd 	= nDistance%10;

		this._spriteRaceLength1.spriteName = "info_text_" + first_target.ToString();
		this._spriteRaceLength2.spriteName = "info_text_" + second_target.ToString();
		this._spriteRaceLength3.spriteName = "info_text_" + third_target.ToString();
		this._spriteRaceLength4.spriteName = "info_text_" + fourth_targetd.ToString();
	}

	public void OnClickBettingHowTo()
	{
		this._raceInfoTutorial.ShowTutorial(true);
	}

	public void OnClickCustomSelect()
	{
		ShowRaceRecordCustomPopup(true);
	}

	/// <summary>
	/// Moves _currentComingView[0] along with the popup's visibility, so the list sits lower while
	/// the popup is open.
	/// </summary>
	public void ShowRaceRecordCustomPopup(bool bShow)
	{
		this._raceRecordCustomPopup.gameObject.SetActive(bShow);	

		if ( bShow )
		{
			this._currentComingView[0].transform.localPosition = vecCustomSelectPos_Show;
		}
		else
		{
			this._currentComingView[0].transform.localPosition = vecCustomSelectPos_Hide;
		}
	}

	public void ShowBettingInfo()
	{
		LobbyRaceInfo lobbyBettingInfo = GameObject.FindObjectOfType<LobbyRaceInfo>();
		lobbyBettingInfo.ShowRaceInfo();
	}

	public void OnClickHideCustomSelect()
	{
		ShowRaceRecordCustomPopup(false);
		
		// Starts at index 1: popup toggle i-1 fills slot i, and slot 0 of _bCustomSelect is never
		// written here.
		for( int i = 1; i < Singleton<GlobalData>.Inst._bCustomSelect.Length; i++ )
		{
			Singleton<GlobalData>.Inst._bCustomSelect[i] = this._raceRecordCustomPopup.GetToggleValue( i - 1 );
		}

		Singleton<GlobalData>.Inst.SetCustomSelectValue();

		// Deactivating and reactivating the view makes its components' OnDisable and OnEnable
		// handlers run again after the selection changes.
		this._currentComingView[0].SetActive(false);
		this._currentComingView[0].SetActive(true);
	}

	/// <summary>
	/// Jumps to the live race, selects the first coming tab and opens the custom popup before
	/// showing the tutorial. When reached from UpdateRaceInfo, the jump's broadcast re-enters
	/// UpdateRaceInfo. That second pass finds view equal to main, so the nesting stops there.
	/// </summary>
	public void OnClickTutorial()
	{
		this.OnClickCurrentRace();

		this._currentComingDefaultToggle[0].value = true;
		this.OnClickCustomSelect();
		this._raceInfoTutorial.gameObject.SetActive(true);
	}

	/// <summary>
	/// Each value is also the index into _goRaceCup of the cup object to show.
	/// </summary>
	enum RACECUP_TYPE
	{
		DerbyCup 	= 0,  
		QueensCup 	= 1,  
		KingsCup 	= 2,  
		RoyalCup 	= 3,  
	};

	/// <summary>
	/// The hundreds digit chooses the cup: 1 Derby, 2 Queens, 3 Kings, 4 Royal. Example: 305 gives
	/// 3, index 2. Any other digit falls back to index 0.
	/// </summary>
	private void SetCupType(int nRaceType)
	{
		int	first		= nRaceType / 100;
		int	second		= nRaceType % 100;

		RaceInfo.RACECUP_TYPE nCupType = RaceInfo.RACECUP_TYPE.DerbyCup;

		if(first == 1)
		{
			nCupType = RaceInfo.RACECUP_TYPE.DerbyCup;
		}
		else if(first == 2)
		{
			nCupType = RaceInfo.RACECUP_TYPE.QueensCup;
		}
		else if(first == 3)
		{
			nCupType = RaceInfo.RACECUP_TYPE.KingsCup;
		}
		else if(first == 4)
		{
			nCupType = RaceInfo.RACECUP_TYPE.RoyalCup;
		}

		// Activates only the object at the chosen index and deactivates every other one.
		for( int i = 0; i < this._goRaceCup.Length; i++ )
		{
			bool bson = ((int)nCupType == i);
			this._goRaceCup[i].SetActive(bson);
		}
	}
}
