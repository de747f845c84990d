/*
 * Builds and runs a horse-race betting screen. Awake instantiates Win and Show buttons for up to
 * nine horses, Quinella buttons for each horse pair, and four High/Low buttons. ReStart shows only
 * the buttons that fit the current race's horse count and lays out the High/Low buttons as three
 * or four. UpdateDistributeOdds merges the user's bets onto their buttons and then pushes the
 * synced odds, flagging the lowest in each market. Handlers registered with Global in Start and
 * OnEnable call back into these methods, and button clicks pass through CheckBettingPopupBefore
 * before a BettingPopup opens. One instance is tracked in s_instance through Create and Destroy.
 */
#define CAssert
using UnityEngine;
using System.Collections.Generic;

public class BettingMain : MonoBehaviour
{
	/// <summary>
	/// Horse numbers are 1-based everywhere outside this class, so a button's array index is the
	/// horse number minus one. The per-horse arrays get one extra slot, but Awake fills only
	/// indices 0..nMaxHorseNum-1.
	/// </summary>
	private const int nMaxHorseNum = 9;
									
	[SerializeField]
	private GameObject		objHightLowButtonParent;
	[SerializeField]
	private GameObject		objBetWinButtonParent;
	[SerializeField]
	private GameObject		objBetShowButtonParent;
	[SerializeField]
	private GameObject		objQuinellaButtonParent;

	[SerializeField]
	private UILabel			lbOddEvenConsecutiveWinCnt;
	[SerializeField]
	private UILabel			lbHighLowConsecutiveWinCnt;
	[SerializeField]
	private UILabel			lbReserveButton;

	/// <summary>
	/// Only the first three or four entries are shown, depending on GetHighLowMaxIndex; Awake
	/// creates all four.
	/// </summary>
	private BetHighLowButton[]	betHighLowButton = new BetHighLowButton[4];
	private	BetWinShowButton[]	betWinButton = new BetWinShowButton[nMaxHorseNum+1];
	private	BetWinShowButton[]	betShowButton = new BetWinShowButton[nMaxHorseNum+1];
	/// <summary>
	/// Awake fills only cells [j,m] with j &lt; m, the upper triangle, so a pair must be in
	/// ascending order to find its button. Every other cell stays null, which is why callers test
	/// cells before using them.
	/// </summary>
	private BetQuinellaButton[,] betQuinellaButton = new BetQuinellaButton[nMaxHorseNum+1, nMaxHorseNum+1];

	[SerializeField]
	private BetAniEffect	aniEffect;

	[SerializeField]
	private BetOddEvenButton	betOddButton;
	[SerializeField]
	private BetOddEvenButton	betEvenButton;

	[SerializeField]
	private GameObject			objHighLowVS4;
	[SerializeField]
	private GameObject			objHighLowVS3;

	[SerializeField]
	private UISprite			spMyBetBack;
	[SerializeField]
	private UILabel				lbMyBettingTitle;
	[SerializeField]
	private UILabel				lbMaxTicket;
	[SerializeField]
	private UILabel				lbBetTicket;

	[SerializeField]
	protected UIToggle			_toggleWinShow;
	[SerializeField]
	private UIToggle[] toggleBetType;

	public GameObject			objAutoBetButton;
	public GameObject			objBookingBetButton;
	
	private BetButton betButtonclicked;

	[SerializeField]
	private BetQuinellaButton	betQuinellaButtonPrefab;
	[SerializeField]
	private BetWinShowButton	betWinShowButtonPrefab;
	[SerializeField]
	private BetHighLowButton	betHighLowButtonPrefab;

	/// <summary>
	/// These are the column and row spacing of the Quinella grid. Awake also uses the width to move
	/// vQuinellaPos left by half a cell.
	/// </summary>
	private float fQuinellaWidth = 139.0f;
	private float QuinellaHeight = 64.0f;

	/// <summary>
	/// Anchor and cell size for the High/Low layout. ReStart reads these values when it places the
	/// three- or four-button arrangement.
	/// </summary>
	private float fHighLowWidth  = 270.0f;
    private float fHighLowHight  = 222.0f;
	private float fHighLowPosX  = -136.0f;
	private float fHighLowPosY  = 77f;

	[SerializeField]
	private BetQuinellaCollection		_quinellaCollection;

	/// <summary>
	/// Records whether UpdateBettingEnd is currently registered for BettingEnd. OnEnable and
	/// ShowBettingPopup test it so they don't add the handler twice, and OnDestroy removes the
	/// handler only when the flag is set. OnDisable removes the handler in every case and clears
	/// the flag.
	/// </summary>
	private bool bBetEndAddDelegate = false;

	/// <summary>
	/// Top-left origin of the Quinella grid. Awake changes its x in place, so the half-cell shift
	/// is applied once per instance.
	/// </summary>
	private Vector3 vQuinellaPos = new Vector3( -558.0f, 220.0f, 0.0f );

    /// <summary>
    /// Makes ReStart offer the betting tutorial only on its first successful run for this instance.
    /// </summary>
    private bool	_bFirstExecute = true;

	/// <summary>
	/// One candidate for auto-betting. nHorse1 is 1-based: a horse number for Win and Show, 1 or 2
	/// for Odd/Even, and the High/Low button index plus one. nHorse2 is set only for Quinella and
	/// is 0 otherwise.
	/// </summary>
	public class LowRate_BettingInfo
	{
		public int nBettingType;
		public int nHorse1;
		public int nHorse2;
	}
	/// <summary>
	/// Rebuilt on every call to GetAutoBettingHorseNum, then read by GetIndexAutoBet and
	/// OnClickAutoBetting, so it must be filled before those two run.
	/// </summary>
	public List<LowRate_BettingInfo> vecAutoBetLowRate = new List<LowRate_BettingInfo>();
					
	/// <summary>
	/// Set when a new race arrives and consumed by SetDefaultTab, which resets the bet-type tabs
	/// only once per new race.
	/// </summary>
	private bool bSetDefaultBetType = false;

	//Transform.
	private Transform betButtonTransform;
	/// <summary>
	/// The single screen instance. Create sets it, and both Destroy and OnDestroy clear it.
	/// </summary>
	protected static BettingMain s_instance = null;
	public static BettingMain Inst { get { return s_instance; } }

	/// <summary>
	/// Instantiates the prefab only when no instance exists; a second call fails CAssert.Test and
	/// returns the existing instance. It also needs a RaceRookieMissionIndicator in the scene,
	/// because FindObjectOfType gives null when none is found and its result is used without a
	/// check.
	/// </summary>
	public static BettingMain Create()
	{

		if ( null == s_instance ) {
			s_instance = MibeRel.Instantiate_UIRoot<BettingMain>( "Prefabs/BettingMainBB" );
		}
		else 
		{
			CAssert.Test( false );
		}

		RaceRookieMissionIndicator _indicator = FindObjectOfType<RaceRookieMissionIndicator>();
		_indicator.SetParentsGameObject();

		return s_instance;
	}

	public static void Destroy()
	{
		// The instance is destroyed and cleared here; OnDestroy then finds s_instance already
		// null.
		if ( null != s_instance ) {
			GameObject.Destroy( s_instance.gameObject );	
			s_instance = null;
		}
	}
	
	/// <summary>
	/// Unsubscribes NewRaceInfo, which Start adds, and BettingEnd if the flag says it is
	/// registered. The Global.GetInstance() test avoids touching Global when it has already been
	/// torn down.
	/// </summary>
	protected void OnDestroy()
    {
        if( Global.GetInstance() )
        {
            Global.Inst.RemoveDelegate( UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo );            
            if( bBetEndAddDelegate )            
            {                
                Global.Inst.RemoveDelegate( UPDATE_TYPE.BettingEnd, UpdateBettingEnd );            
            }
        }

		// The identity check keeps a stale instance from clearing a newer one that Create has
		// already stored.
		if ( this == s_instance )
		{
			s_instance = null;
		}
	}

	/// <summary>
	/// Lays out Win and Show buttons in a grid of three columns by three rows: column i = j%3 and
	/// row k = j/3. For example, j = 5 gives i = 2 and k = 1, so the Win button sits at x = -384 +
	/// 2*169 = -46, y = 36 - 121 = -85, and its Show twin at x = 176 + 338 = 514.
	/// </summary>
	void Awake()
	{
		float fShowIntervalY   = 169.0f;
		float interval  = 121.0f;
		float fLocalPosY_Win  = -384.0f;
		float fLocalPosY_Show = fLocalPosY_Win+560;
		float LocalPosY  =  36.0f;

		// -558 minus half of 139 moves the grid origin to x = -627.5.
		vQuinellaPos.x -= (fQuinellaWidth/2.0f);

		int i = 0;
		int k = 3;

		for ( int j=0; j<nMaxHorseNum; j++)
		{
			i = j%3;
			k = j/3;

			//WinButton 
			betWinButton[j] = GameObject.Instantiate(betWinShowButtonPrefab) as BetWinShowButton;
			betWinButton[j].Transform.parent = objBetWinButtonParent.transform;
			betWinButton[j].Transform.name = string.Format("betWinButton({0})", j+1);
			betWinButton[j].Transform.localPosition = new Vector3 (fLocalPosY_Win + i  * fShowIntervalY, LocalPosY - interval * k, 0.0f);
			betWinButton[j].Transform.localScale = Vector3.one;
			betWinButton[j].SetInit ( this, ENUM_BETTING_TYPE.BT_WIN, j+1);

			//ShowButton 
			betShowButton[j] = GameObject.Instantiate(betWinShowButtonPrefab) as BetWinShowButton;
			betShowButton[j].Transform.parent = objBetShowButtonParent.transform;
			betShowButton[j].Transform.name = string.Format("betShowButton({0})", j+1);
			betShowButton[j].Transform.localPosition = new Vector3 (fLocalPosY_Show + i  * fShowIntervalY, LocalPosY - interval * k, 0.0f);
			betShowButton[j].Transform.localScale = Vector3.one;
			betShowButton[j].SetInit ( this, ENUM_BETTING_TYPE.BT_SHOW, j+1);

			for ( int m = 0; m < nMaxHorseNum; m ++ )
			{

				// Only pairs with j < m get a button, which makes 36 buttons for nine horses. A
				// pair is placed in column m and row j; for example, (0,1) lands at x = -488.5, y
				// = 220. Object names carry 0-based indices, while SetInit receives 1-based horse
				// numbers.
				if ( j < m )					
				{
					betQuinellaButton[j,m] = GameObject.Instantiate(betQuinellaButtonPrefab) as BetQuinellaButton;
					betQuinellaButton[j,m].Transform.parent = objQuinellaButtonParent.transform;
					betQuinellaButton[j,m].Transform.name = string.Format("betQuinella({0},{1})",j, m);
					betQuinellaButton[j,m].Transform.localPosition = new Vector3 (vQuinellaPos.x + fQuinellaWidth * m , vQuinellaPos.y - QuinellaHeight * j, vQuinellaPos.z);
					betQuinellaButton[j,m].Transform.localScale = Vector3.one;
					betQuinellaButton[j,m].SetInit(this, j+1, m+1);
				}
			}	
		}

		// Positions are not set here; ReStart places these buttons once the horse count is known.
		for ( int n=0; n<4; n ++)
		{
			i = n%2;
			k = n/2;
			//HighLow Button 

			betHighLowButton[n] = GameObject.Instantiate(betHighLowButtonPrefab) as BetHighLowButton;
			betHighLowButton[n].Transform.parent = objHightLowButtonParent.transform;
			betHighLowButton[n].Transform.localScale = Vector3.one;
			// Names come from betHighLowButton[0]._strButtonName. This works on the first pass
			// because index 0 has just been instantiated in that same iteration.
			betHighLowButton[n].Transform.name = string.Format("betHighLowButton({0})",betHighLowButton[0]._strButtonName[n] );
			// The count of 2 is provisional; ReStart calls SetInit again with the count for the
			// actual race.
			betHighLowButton [n].SetInit (this, betHighLowButton[0]._strButtonName[n], 2);   /* Dummy */ 
		}

		betOddButton.SetData();
		betEvenButton.SetData();
			
	}
	/// <summary>
	/// NewRaceInfo is subscribed only after login and stays subscribed until OnDestroy, unlike the
	/// handlers added in OnEnable.
	/// </summary>
	void Start()
	{
        if( Global.Inst.IsLogined() )
        {
            Global.Inst.AddDelegate( UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo );
        }
				
		// The first layout and reset happen here. Global.Inst._bResetMyBet decides whether the
		// stored bet history is cleared.
		ReStart( Global.Inst._bResetMyBet );
		
		this.transform.localPosition = new Vector3(0,1,0);		
	}

    /// <summary>
    /// Each handler added here has a matching removal in OnDisable, so repeated enable and disable
    /// cycles keep one registration each.
    /// </summary>
    void OnEnable()
    {
        if( Global.Inst.IsLogined() )
        {			
            Global.Inst.AddDelegate( UPDATE_TYPE.BettingInfo, UpdateBettingInfo );

            Global.Inst.AddDelegate( UPDATE_TYPE.EditReserveBettingInfo, UpdateEditReserveBettingInfo );
            Global.Inst.AddDelegate( UPDATE_TYPE.ReserveBettingInfo, UpdateReserveBettingInfo );

			Global.Inst.AddDelegate( UPDATE_TYPE.RaceSyncInfo, UpdateDistributeOdds );

			if( !bBetEndAddDelegate )
			{
				bBetEndAddDelegate = true;
				Global.Inst.AddDelegate( UPDATE_TYPE.BettingEnd, UpdateBettingEnd );			

			}
			Global.Inst.AddDelegate( UPDATE_TYPE.ChangeUserInfoInRace, UpdateConsecutiveWinCnt );

			// Refreshes right away so the screen shows the current odds. It returns early if no
			// race or sync data has arrived yet.
			UpdateDistributeOdds();
        }

		// Hides any bet animation left over from the last time the screen was shown.
		aniEffect.gameObject.SetActive( false );
    }
    /// <summary>
    /// Clears the BettingEnd flag so the next OnEnable or ShowBettingPopup registers the handler
    /// again.
    /// </summary>
    void OnDisable()
    {
        if( Global.GetInstance() )
        {
            Global.Inst.RemoveDelegate( UPDATE_TYPE.BettingInfo, UpdateBettingInfo );
            
            Global.Inst.RemoveDelegate( UPDATE_TYPE.EditReserveBettingInfo, UpdateEditReserveBettingInfo );
            Global.Inst.RemoveDelegate( UPDATE_TYPE.ReserveBettingInfo, UpdateReserveBettingInfo );
			Global.Inst.RemoveDelegate( UPDATE_TYPE.RaceSyncInfo, UpdateDistributeOdds );
            Global.Inst.RemoveDelegate( UPDATE_TYPE.BettingEnd, UpdateBettingEnd );
			Global.Inst.RemoveDelegate( UPDATE_TYPE.ChangeUserInfoInRace, UpdateConsecutiveWinCnt );

            bBetEndAddDelegate = false;
		}

        CloseBettingPopup();

        // While in the paddock, brings back the lobby's betting button that this screen covered.
        LobbyRaceInfo _Info = FindObjectOfType<LobbyRaceInfo>();
        if (_Info != null)
        {
            if (Global.Inst.IsPaddock())
            {
                _Info.ShowBettingBtn(true);
            }
        }
	}
    /// <summary>
    /// When betting closes, every popup this screen may have opened is removed.
    /// </summary>
    public void UpdateBettingEnd()
    {
        CloseBettingPopup();
    }

    /// <summary>
    /// Flags the tabs for a reset and rebuilds the board for the new race's horse count.
    /// </summary>
    public void UpdateNewRaceInfo()
    {
		bSetDefaultBetType = true;
        ReStart( Global.Inst._bResetMyBet );
    }
    /// <summary>
    /// Animates the latest bet on its button, re-marks owned amounts and odds, then resizes the
    /// ticket counter.
    /// </summary>
    public void UpdateBettingInfo()
    {
		AnimationMyBet(GlobalData.Inst._bettingInfo.clBetInfo);
        UpdateDistributeOdds();

		BetTicketCount();
    }
    /// <summary>
    /// Only the local flag is updated here; the button label is then refreshed from it.
    /// </summary>
    public void UpdateEditReserveBettingInfo()
    {
        GlobalData.Inst._myInfo.UserDetailInfo.bExistReserveBetting = true;
        UpdateReserveBettingButtonText();
    }
    public void UpdateReserveBettingButtonText()
    {
        if( GlobalData.Inst._myInfo.UserDetailInfo.bExistReserveBetting )
        {
            lbReserveButton.text = Global.Inst.GetLocalizationValue( "BookBetting_Booked" );
        }
        else
        {   
            lbReserveButton.text = Global.Inst.GetLocalizationValue( "BookBetting_Booking" );
        }
    }
    /// <summary>
    /// Static so it can run without a screen instance. When no reservation exists, it asks first
    /// through a message box whose YES button opens the booking popup; otherwise it opens the popup
    /// directly.
    /// </summary>
    public static void UpdateReserveBettingInfo()
    {
        if( GlobalData.Inst._reserveBettingInfo.bExistInfo == false )
        {
            SoundManager.Inst.PlayEffect( COMMON_EFFECT_LIST.EFFECTALERT1 );
            MsgBox msg = PopupManager.CreateMsgBox();
            msg.SetMsg( Global.Inst.GetLocalizationValue( "BookBetting_Msg" ) );
            msg.SetButtonType( 1 );
            msg.InstantShow();
            msg.YESBtnDelegate += OnBookingBettingPopupShow;
        }
        else
        {
            OnBookingBettingPopupShow();
        }
    }

    /// <summary>
    /// Any open booking popup is destroyed before a new one is created, so at most one remains.
    /// </summary>
    static void OnBookingBettingPopupShow()
    {
        if( null != BookingBettingPopup.Inst )
        {
            BookingBettingPopup.Destroy();
        }
		BookingBettingPopup.Create();
		BookingBettingPopup.Inst.InstantShow();
        BookingBettingPopup.Inst.SetReserveBettingData( false, GlobalData.Inst._reserveBettingInfo, 0 );
    }

    /// <summary>
    /// A label is hidden when its streak is zero and shows the localized count otherwise. The
    /// reserve button text is refreshed in the same pass.
    /// </summary>
    private void UpdateConsecutiveWinCnt()
    {
        if( GlobalData.Inst._myInfo.UserDetailInfo.nOEConsecutiveWinCnt == 0 )
        {
            lbOddEvenConsecutiveWinCnt.gameObject.SetActive( false );
        }
        else
        {
            lbOddEvenConsecutiveWinCnt.gameObject.SetActive( true );
            lbOddEvenConsecutiveWinCnt.text = string.Format( Global.Inst.GetLocalizationValue( "ConsecutiveWinCnt" ), GlobalData.Inst._myInfo.UserDetailInfo.nOEConsecutiveWinCnt );
        }

        if( GlobalData.Inst._myInfo.UserDetailInfo.nHLConsecutiveWinCnt == 0 )
        {
            lbHighLowConsecutiveWinCnt.gameObject.SetActive( false );
        }
        else
        {
            lbHighLowConsecutiveWinCnt.gameObject.SetActive( true );
            lbHighLowConsecutiveWinCnt.text = string.Format( Global.Inst.GetLocalizationValue( "ConsecutiveWinCnt" ), GlobalData.Inst._myInfo.UserDetailInfo.nHLConsecutiveWinCnt );
        }

        UpdateReserveBettingButtonText();
    }
	
	/// <summary>
	/// Works in two phases: it first marks the user's own stakes on buttons, then writes the odds
	/// for every market. It needs both race info and sync info.
	/// </summary>
	void UpdateDistributeOdds()
    {
        if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null || GlobalData.Inst._raceSyncInfo == null )
        {
            return;
        }

		// Skips the refresh when Awake has not created the buttons yet.
		if( betWinButton[0] == null )		return;

        List<HorseRace_BettingInfo> vecShowBetInfo = new List<HorseRace_BettingInfo>();
        for( int j=0; j<GlobalData.Inst._vecUserBettingInfo.Count; j++ )
        {
            // Quinella pairs are put into ascending order in place inside the shared GlobalData
            // list, so later readers see the swapped order too. For example, (5,2) becomes (2,5),
            // which maps to the upper-triangle cell [1,4].
            if( GlobalData.Inst._vecUserBettingInfo[j].nBettingType == (int)ENUM_BETTING_TYPE.BT_QUINELLA )
            {
                if( GlobalData.Inst._vecUserBettingInfo[j].nHorse1 > GlobalData.Inst._vecUserBettingInfo[j].nHorse2 )
                {
                    int nTemp = GlobalData.Inst._vecUserBettingInfo[j].nHorse1;
                    GlobalData.Inst._vecUserBettingInfo[j].nHorse1 = GlobalData.Inst._vecUserBettingInfo[j].nHorse2;
                    GlobalData.Inst._vecUserBettingInfo[j].nHorse2 = nTemp;
                }
            }

            // Bets with the same type and horse pair are merged by summing their counts. For
            // example, two Win bets on horse 3 of 100 and 200 become one entry of 300, which is
            // sent to betWinButton[2].
            int nIndex = IsExist( vecShowBetInfo, GlobalData.Inst._vecUserBettingInfo[j].nHorse1, GlobalData.Inst._vecUserBettingInfo[j].nHorse2, GlobalData.Inst._vecUserBettingInfo[j].nBettingType);
            if( nIndex == -1 )
            {
                HorseRace_BettingInfo temp = new HorseRace_BettingInfo();
                temp.nHorse1 = GlobalData.Inst._vecUserBettingInfo[j].nHorse1;
                temp.nHorse2 = GlobalData.Inst._vecUserBettingInfo[j].nHorse2;
                temp.nBettingType = GlobalData.Inst._vecUserBettingInfo[j].nBettingType;
                temp.llBetCount = GlobalData.Inst._vecUserBettingInfo[j].llBetCount;

                vecShowBetInfo.Add( temp );
            }
            else
            {
                vecShowBetInfo[nIndex].llBetCount += GlobalData.Inst._vecUserBettingInfo[j].llBetCount;
            }
        }
        
        for( int i=0; i < vecShowBetInfo.Count; i ++ )
        {
            // Converts 1-based horse numbers to array indices; for Odd/Even, 0 means odd and 1
            // means even.
            int nIncomingHorseIndex1 = vecShowBetInfo[i].nHorse1 - 1;
            int nIncomingHorseIndex2 = vecShowBetInfo[i].nHorse2 - 1;
            // Entries outside the current race's range are skipped, so a bet from a larger field
            // can't index a hidden or missing button.
            if( IsValidHorseIndex( (ENUM_BETTING_TYPE)vecShowBetInfo[i].nBettingType, nIncomingHorseIndex1, nIncomingHorseIndex2 ) )
            {
                // Win
                if( vecShowBetInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_WIN )
                {
                    if( null != betWinButton[nIncomingHorseIndex1] )
                    {
                        betWinButton[nIncomingHorseIndex1].SetIsMine( (int)vecShowBetInfo[i].llBetCount );
                    }
                    else
                    {
                        continue;
                    }
                }
                // Show
                else if( vecShowBetInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_SHOW )
                {
                    if( null != betShowButton[nIncomingHorseIndex1] )
                    {
                        betShowButton[nIncomingHorseIndex1].SetIsMine( (int)vecShowBetInfo[i].llBetCount );
                    }
                    else
                    {
                        continue;
                    }
                }
                // Quinella
                else if( vecShowBetInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_QUINELLA )
                {
                    // Equal indices pass IsValidHorseIndex but land on a null diagonal cell, and
                    // this test skips them.
                    if( betQuinellaButton[nIncomingHorseIndex1, nIncomingHorseIndex2] != null )
                    {
                        betQuinellaButton[nIncomingHorseIndex1, nIncomingHorseIndex2].SetIsMine( (int)vecShowBetInfo[i].llBetCount );
                    }
                    else
                    {
                        continue;
                    }
                }
                else if( vecShowBetInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_ODDEVEN )
                {
                    if( nIncomingHorseIndex1 == 0 )
                    {
                        betOddButton.SetIsMine( (int)vecShowBetInfo[i].llBetCount );
                    }
                    else if( nIncomingHorseIndex1 == 1 )
                    {
                        betEvenButton.SetIsMine( (int)vecShowBetInfo[i].llBetCount );
                    }
                }
                else if( vecShowBetInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_HIGHLOW )
                {
                    // No null test is needed here: IsValidHorseIndex has already limited the index
                    // to the shown High/Low buttons, all of which Awake created.
                    betHighLowButton[nIncomingHorseIndex1].SetIsMine( (int)vecShowBetInfo[i].llBetCount );
                }
            }
            else
            {
                continue;
            }
        }		

		// The side with the smaller odds is flagged; when the odds are equal, neither side is. For
		// example, [150, 250] flags odd.
		bool bOddWin = false;
		bool bEvenWin = false;
        if( GlobalData.Inst._raceSyncInfo.array_OddEven[0] != GlobalData.Inst._raceSyncInfo.array_OddEven[1] )
        {
            if( GlobalData.Inst._raceSyncInfo.array_OddEven[0] < GlobalData.Inst._raceSyncInfo.array_OddEven[1] )
                bOddWin = true;
            else
                bEvenWin = true;
        }

        // Each market's minimum comes from Global.GetLowestOdds. Every button whose odds equal
        // that minimum is flagged, so tied favourites all light up.
        long lowestHighLowOdds  = Global.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_HighLow);		
        long lowestWinOdds      = Global.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_W_BetInfo);
        long lowestPlaceOdds    = Global.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_P_BetInfo);
        long lowestQuinellaOdds = Global.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo);

		// OddEven
		betOddButton.SetBetOdds(GlobalData.Inst._raceSyncInfo.array_OddEven[0] ,bOddWin);
		betEvenButton.SetBetOdds(GlobalData.Inst._raceSyncInfo.array_OddEven[1] ,bEvenWin);

        // HighLow
        for ( int i=0; i<4; ++i )
        {					
			if( i < GetHighLowMaxIndex())
			{
				betHighLowButton[i].SetBetOdds(GlobalData.Inst._raceSyncInfo.array_HighLow[i], GlobalData.Inst._raceSyncInfo.array_HighLow[i] == lowestHighLowOdds ? true : false);
			}
			else
			{
				// Hidden High/Low buttons get the placeholder odds of 100000 and no flag.
				betHighLowButton[i].SetBetOdds( 100000, false );
			}
        }

        for ( int j=0; j<nMaxHorseNum; j++ )
        {
            // Win, Show
            if( j <= Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount )
            {
                // Indices up to and including nHorseCount take the synced odds; higher indices
                // take the 100000 placeholder.
                betWinButton[j].SetBetOdds( GlobalData.Inst._raceSyncInfo.array_W_BetInfo[j], GlobalData.Inst._raceSyncInfo.array_W_BetInfo[j] == lowestWinOdds ? true : false );
                betShowButton[j].SetBetOdds( GlobalData.Inst._raceSyncInfo.array_P_BetInfo[j], GlobalData.Inst._raceSyncInfo.array_P_BetInfo[j] == lowestPlaceOdds ? true : false );
            }
            else
            {
                betWinButton[j].SetBetOdds( 100000, false );
                betShowButton[j].SetBetOdds( 100000, false );
            }

            // Quinella
            for( int k=1; k<nMaxHorseNum; k++ )
            {
                // 존재하지 않는 마번 예외체크
                if( j < k )
                {
                    int nIndex = Global.Inst.GetHorseIndex( j, k );
                    betQuinellaButton[j,k].SetBetOdds( GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex], GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex] == lowestQuinellaOdds ? true : false );
                }
                else if( betQuinellaButton[j,k] )
                {
                    betQuinellaButton[j,k].gameObject.SetActive( false );
                    betQuinellaButton[j,k].SetBetOdds( 100000, false );
                }
            }
        }
    }

    /// <summary>
    /// Linear search over the merged list. It returns the position of the entry with the same pair
    /// and type, or -1 when there is none.
    /// </summary>
    int	IsExist( List<HorseRace_BettingInfo> vecShowBetInfo, int nHorse1, int nHorse2, int nBetType )
    {
        for( int i=0; i<vecShowBetInfo.Count; i ++ )
        {
            if( vecShowBetInfo[i].nHorse1 == nHorse1 && vecShowBetInfo[i].nHorse2 == nHorse2 && vecShowBetInfo[i].nBettingType == nBetType )
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Takes 0-based indices. Win, Show and Quinella are checked against nHorseCount, Odd/Even
    /// accepts only 0 or 1, and High/Low is checked against GetHighLowMaxIndex. Any other type
    /// gives false. Quinella does not check the order of the pair; callers order it first.
    /// </summary>
    bool IsValidHorseIndex( ENUM_BETTING_TYPE eBetType, int nHorseIndex1, int nHorseIndex2 )
    {
        if ( eBetType == ENUM_BETTING_TYPE.BT_SHOW || eBetType == ENUM_BETTING_TYPE.BT_WIN )
        {
            if( (0 <= nHorseIndex1) && (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount > nHorseIndex1) )
            {
                return true;
            }
        }
        else if( eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN )
        {
            if( nHorseIndex1 == 0 || nHorseIndex1 == 1 )
            {
                return true;
            }
        }
        else if( eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW )
        {
            if( (0 <= nHorseIndex1) && (GetHighLowMaxIndex() > nHorseIndex1) )
            {
                return true;
            }
        }
        else if( eBetType == ENUM_BETTING_TYPE.BT_QUINELLA )
        {
            if( (0 <= nHorseIndex1) && (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount > nHorseIndex1) )
            {   
                if( (0 <= nHorseIndex2) && (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount > nHorseIndex2))
                {
                        return true;
                }
            }
        } 
        
        return false;
    }


    /// <summary>
    /// Takes a 0-based horse index and returns null only when the index is at or past the array
    /// length.
    /// </summary>
    public GameObject GetBetWinButton(int iIndex)
    {
        if ( iIndex >= betWinButton.Length )
        {
            return null;
        }
        return betWinButton[iIndex].gameObject;
    }

    private GameObject GetBetShowButton(int iIndex)
    {
        if ( iIndex >= betShowButton.Length )
        {
            return null;
        }
        return betShowButton[iIndex].gameObject;
    }

    /// <summary>
    /// The pair is swapped into ascending order first, because only upper-triangle cells hold
    /// buttons.
    /// </summary>
    private GameObject GetBetQuinellaButton(int iIndex1, int iIndex2)
    {
        if( iIndex1 > iIndex2 )
        {
            int nTemp = iIndex1;
            iIndex1   = iIndex2;
            iIndex2   = nTemp;
        }

        if ( ( iIndex1 * iIndex2 ) >= betQuinellaButton.Length )
        {
            return null;
        }

        return betQuinellaButton[iIndex1, iIndex2].gameObject;
    }

	/// <summary>
	/// Keeps one running minimum across the requested markets, in the order Win, Show, Quinella,
	/// Odd/Even, High/Low. A strictly lower odds clears the list before adding its entry; an equal
	/// odds appends. The minimum is returned. The list always starts with Win horse 1 at its odds.
	/// For example, Win odds [120,110,110,300] end with entries for horses 2 and 3 and a minimum of
	/// 110.
	/// </summary>
	public long GetAutoBettingHorseNum(ENUM_BETTING_TYPE nBetType)
	{
		vecAutoBetLowRate.Clear();

		LowRate_BettingInfo temp = new LowRate_BettingInfo();
		temp.nBettingType = (int)ENUM_BETTING_TYPE.BT_WIN;
		temp.nHorse1 = 1;
		vecAutoBetLowRate.Add(temp);

		long llMinOdds = GlobalData.Inst._raceSyncInfo.array_W_BetInfo[0];
		bool bInputData = false;

		int nCurrentHorseCount = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;


		if( nBetType == ENUM_BETTING_TYPE.BT_WIN || nBetType == ENUM_BETTING_TYPE.BT_MAX )
		{
			// Starts at 1 because horse 1 is already the seed entry.
			for( int i=1; i<nCurrentHorseCount; i++)
			{
				bInputData = false;
				if( llMinOdds > GlobalData.Inst._raceSyncInfo.array_W_BetInfo[i] )
				{
					llMinOdds = GlobalData.Inst._raceSyncInfo.array_W_BetInfo[i];
					vecAutoBetLowRate.Clear();
					bInputData = true;
				}
				else if( llMinOdds == GlobalData.Inst._raceSyncInfo.array_W_BetInfo[i] )
				{
					bInputData = true;
				}

				if( bInputData )
				{
					LowRate_BettingInfo temp2 = new LowRate_BettingInfo();
					temp2.nBettingType = (int)ENUM_BETTING_TYPE.BT_WIN;
					temp2.nHorse1 = i+1;
					temp2.nHorse2 = 0;

					vecAutoBetLowRate.Add(temp2);
				}
			}
		}

		if( nBetType == ENUM_BETTING_TYPE.BT_SHOW || nBetType == ENUM_BETTING_TYPE.BT_MAX )
		{	
			// Starts at 0 and compares against whatever minimum earlier markets left, so Show
			// entries replace the list only by beating it.
			for ( int i=0; i<nCurrentHorseCount; i++ )
			{
				bInputData = false;
				if(llMinOdds > GlobalData.Inst._raceSyncInfo.array_P_BetInfo[i])
				{
					llMinOdds = GlobalData.Inst._raceSyncInfo.array_P_BetInfo[i];
					vecAutoBetLowRate.Clear();
					bInputData = true;
				}
				else if( llMinOdds == GlobalData.Inst._raceSyncInfo.array_P_BetInfo[i] )
				{
					bInputData = true;
				}

				if( bInputData )
				{
					LowRate_BettingInfo temp2 = new LowRate_BettingInfo();
					temp2.nBettingType = (int)ENUM_BETTING_TYPE.BT_SHOW;
					temp2.nHorse1 = i+1;
					temp2.nHorse2 = 0;

					vecAutoBetLowRate.Add(temp2);
				}
			}
		}

		if( nBetType == ENUM_BETTING_TYPE.BT_QUINELLA || nBetType == ENUM_BETTING_TYPE.BT_MAX )
		{
			// Walks each pair i < j inside the current horse count and uses the same flat index as
			// the odds display.
			for ( int i=0; i<nCurrentHorseCount; i++ )
			{
			   for(int j=1; j<nCurrentHorseCount; ++j)
			   {
					if( i < j )
				   {
						bInputData = false;
						int nIndex = Global.Inst.GetHorseIndex( i, j );
						if( llMinOdds > GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex] )
						{   
							llMinOdds = GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex];
							vecAutoBetLowRate.Clear();
							bInputData = true;
						}
						else if( llMinOdds == GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex] )
						{
							bInputData = true;
						}

						if( bInputData )
						{
							LowRate_BettingInfo temp2 = new LowRate_BettingInfo();
							temp2.nBettingType = (int)ENUM_BETTING_TYPE.BT_QUINELLA;
							temp2.nHorse1 = i+1;
							temp2.nHorse2 = j+1;
							vecAutoBetLowRate.Add(temp2);
						}
					}
				}
			}
		}

		if( nBetType == ENUM_BETTING_TYPE.BT_ODDEVEN || nBetType == ENUM_BETTING_TYPE.BT_MAX )
		{
			// Entries are stored as 1 for odd and 2 for even, the same numbering AnimationMyBet
			// expects.
			for( int i=0; i<2; i++)
			{
				bInputData = false;
				if( llMinOdds > GlobalData.Inst._raceSyncInfo.array_OddEven[i] )
				{
					llMinOdds = GlobalData.Inst._raceSyncInfo.array_OddEven[i];
					vecAutoBetLowRate.Clear();
					bInputData = true;
				}
				else if( llMinOdds == GlobalData.Inst._raceSyncInfo.array_OddEven[i] )
				{
					bInputData = true;
				}

				if( bInputData )
				{
					LowRate_BettingInfo temp2 = new LowRate_BettingInfo();
					temp2.nBettingType = (int)ENUM_BETTING_TYPE.BT_ODDEVEN;
					temp2.nHorse1 = i+1;
					temp2.nHorse2 = 0;

					vecAutoBetLowRate.Add(temp2);
				}
			}
		}

		if( nBetType == ENUM_BETTING_TYPE.BT_HIGHLOW || nBetType == ENUM_BETTING_TYPE.BT_MAX )
		{
			// Only the High/Low buttons shown for this race compete; when the horse count gives
			// zero, this market adds nothing.
			int nMaxHighLowIndex = GetHighLowMaxIndex();
			
			for( int i=0; i<nMaxHighLowIndex; i++)
			{
				bInputData = false;
				if( llMinOdds > GlobalData.Inst._raceSyncInfo.array_HighLow[i] )
				{
					llMinOdds = GlobalData.Inst._raceSyncInfo.array_HighLow[i];
					vecAutoBetLowRate.Clear();
					bInputData = true;
				}
				else if( llMinOdds == GlobalData.Inst._raceSyncInfo.array_HighLow[i] )
				{
					bInputData = true;
				}

				if( bInputData )
				{
					LowRate_BettingInfo temp2 = new LowRate_BettingInfo();
					temp2.nBettingType = (int)ENUM_BETTING_TYPE.BT_HIGHLOW;
					temp2.nHorse1 = i+1;
					temp2.nHorse2 = 0;

					vecAutoBetLowRate.Add(temp2);
				}
			}
		}


		return llMinOdds;
	}
	
    /// <summary>
    /// A progress marker written between the destroy steps below. Its value shows how far the last
    /// call got; for example, 22 means BettingPopup.Destroy returned.
    /// </summary>
    public static int CLOSEBETTINPOPUP_LINE_CHECK;
	/// <summary>
	/// Closes every popup this screen may have opened. It is called on disable, at betting end, and
	/// at the start of each ReStart.
	/// </summary>
	public void CloseBettingPopup()
	{
        CLOSEBETTINPOPUP_LINE_CHECK = 1;

		PopupManager.RemoveAllMsgBoxes();
		PopupSale1Pack.Destroy();
		PopupSale3Pack.Destroy();

        CLOSEBETTINPOPUP_LINE_CHECK = 2;

        CLOSEBETTINPOPUP_LINE_CHECK = 21;
        BettingPopup.Destroy();
        CLOSEBETTINPOPUP_LINE_CHECK = 22;

        CLOSEBETTINPOPUP_LINE_CHECK = 3;
        

        CLOSEBETTINPOPUP_LINE_CHECK = 31;            
        BettingCollectionListPopup.Destroy();

		BookingBettingPopup.Destroy();

        CLOSEBETTINPOPUP_LINE_CHECK = 32;

        CLOSEBETTINPOPUP_LINE_CHECK = 4;
        

        CLOSEBETTINPOPUP_LINE_CHECK = 41;            
		BettingTutorial.Destroy();
        CLOSEBETTINPOPUP_LINE_CHECK = 42;

        CLOSEBETTINPOPUP_LINE_CHECK = 5;
    }

	/// <summary>
	/// Does nothing until race info exists. It closes popups, optionally clears bet history,
	/// refreshes labels, then shows and resets the buttons that fit the horse count before
	/// refreshing the odds.
	/// </summary>
	public void ReStart( bool bResetMyBet, bool bExceptRecoveryBetHistory=false )
	{
		if ( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
		{
			return;
		}

		int nCurrentHorseCount = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;		
			
		CloseBettingPopup();
		if ( bResetMyBet )
		{
			Global.Inst.ClearUserBetHistoryAndRatio();
		}

        UpdateConsecutiveWinCnt();		


		for ( int i=0; i<nMaxHorseNum; i++ )
		{
			if ( i < nCurrentHorseCount )
			{
				betWinButton[i].gameObject.SetActive(true);
				betWinButton[i].Reset();
				
				betShowButton[i].gameObject.SetActive(true);
				betShowButton[i].Reset();
			}
			else
			{
				betWinButton[i].gameObject.SetActive(false);
				betShowButton[i].gameObject.SetActive(false);
			}

			// Quinella
			for( int j=1; j<nMaxHorseNum; j++)
			{
				// A pair is shown only when both horses exist and i < j. With eight horses that
				// gives 28 buttons, and column 8 stays hidden.
				if( i < nCurrentHorseCount && j < nCurrentHorseCount )
				{
					if( i < j )
					{
						betQuinellaButton[i,j].gameObject.SetActive(true);
						betQuinellaButton[i,j].Reset();
					}
				}
				else if( betQuinellaButton[i,j] )
				{
					betQuinellaButton[i,j].gameObject.SetActive(false);
				}
			}
		}

		// Only a count of exactly 8 takes the first pair of anchor offsets; every other count
		// takes the second.
		if( nCurrentHorseCount == 8 )
		{
			objQuinellaButtonParent.gameObject.GetComponent<UIWidget>().leftAnchor.absolute    = 78;
			objQuinellaButtonParent.gameObject.GetComponent<UIWidget>().rightAnchor.absolute   = 58;

		}
		else
		{
			objQuinellaButtonParent.gameObject.GetComponent<UIWidget>().leftAnchor.absolute    = 11;
			objQuinellaButtonParent.gameObject.GetComponent<UIWidget>().rightAnchor.absolute   = -9;
		}
				
		// Eight horses give four High/Low buttons of two horses each, and nine horses give three
		// of three. Any other count shows none and passes 0.
		int nHighLowHorseCount = 0;
		if( GetHighLowMaxIndex() == 4 ){
			nHighLowHorseCount = 2;
		}else if( GetHighLowMaxIndex() == 3 ){
			nHighLowHorseCount = 3;
		}

	    for (int i=0; i<4; ++i)
        {
			if( i < GetHighLowMaxIndex())
			{
				betHighLowButton[i].gameObject.SetActive(true);
				betHighLowButton [i].SetInit (  this, betHighLowButton [0]._strButtonName[i], nHighLowHorseCount);
				betHighLowButton[i].Reset();
			}
			else
			{
				betHighLowButton[i].gameObject.SetActive(false);
			}
        }
		
		// With three buttons, one is centred on top at x = -136 + 135 = -1, y = 77, and two sit
		// below at y = 77 - 222 = -145, x = -136 and 134. With four, they form a 2x2 grid; i = 3,
		// for example, goes to x = 134, y = -145.
		if(GetHighLowMaxIndex() == 3)
		{
			objHighLowVS3.SetActive(true);
			objHighLowVS4.SetActive(false);
			betHighLowButton[0].Transform.localPosition = new Vector3(fHighLowPosX + fHighLowWidth/2.0f,fHighLowPosY,0);
			betHighLowButton[1].Transform.localPosition = new Vector3(fHighLowPosX,fHighLowPosY - fHighLowHight ,0);
			betHighLowButton[2].Transform.localPosition = new Vector3(fHighLowPosX + fHighLowWidth, fHighLowPosY - fHighLowHight,0);
		}
		else if(GetHighLowMaxIndex() == 4)
		{	
			objHighLowVS3.SetActive(false);
			objHighLowVS4.SetActive(true);
			int iX, iY;
			for(int i = 0; i < 4; i++)
			{			
				iX = i%2;
				iY = i/2;
				
				betHighLowButton[i].Transform.localPosition = new Vector3(fHighLowPosX + fHighLowWidth*iX, fHighLowPosY - fHighLowHight*iY);
			}
		}
		

		// The Odd/Even buttons get the horse count, and their prefix labels are "O" and "E".
		betOddButton.SetInit(this, "O",  nCurrentHorseCount);
		betOddButton.Reset();

		betEvenButton.SetInit(this, "E", nCurrentHorseCount);
		betEvenButton.Reset();

		_quinellaCollection.SetInit();

        // Runs after every Reset above so the owned amounts and odds are applied again to the
        // fresh buttons.
        UpdateDistributeOdds();

		// The tutorial is checked only on the first successful ReStart; later races don't reopen
		// it.
		if( _bFirstExecute )
		{
			_bFirstExecute = false;

			if( BettingTutorial.CheckTutorial() )
			{
                BettingTutorial.CreateShow();				
			}
		}

		BetTicketCount();
	}

	/// <summary>
	/// Nine horses give 3 and eight horses give 4; any other count, or no race, gives 0.
	/// </summary>
	int GetHighLowMaxIndex()
	{
		int nMaxHighLow = 0;	
		
		if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
        {
            return nMaxHighLow;
        }
		
		if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount == 9 )
		{
			nMaxHighLow = 3;
		}
		else if( Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount == 8 )
		{
			nMaxHighLow = 4;
		}

		return nMaxHighLow;
	}

	/// <summary>
	/// Returns -1 for an empty list, 0 for one entry, and otherwise a uniform pick, since
	/// Random.Range with int arguments excludes the upper bound.
	/// </summary>
	public int GetIndexAutoBet()
	{
		int nRandomIndex = -1;

		if( vecAutoBetLowRate.Count == 1)
		{
			nRandomIndex = 0;
		}
		else if( vecAutoBetLowRate.Count == 0)
		{
			return nRandomIndex;
		}
		else
		{
			nRandomIndex = Random.Range(0, vecAutoBetLowRate.Count);
		}

		return nRandomIndex;
	}
	
	/// <summary>
	/// BT_MAX gathers candidates from every market, then one of the entries tied at the lowest odds
	/// is picked at random and passed to the popup as an auto bet.
	/// </summary>
	public void OnClickAutoBetting()
	{		
		long nLowRate = GetAutoBettingHorseNum(ENUM_BETTING_TYPE.BT_MAX);		
		
		int nRandomIndex = GetIndexAutoBet();

		if( nRandomIndex != -1 )
		{
			ENUM_BETTING_TYPE eAutoBetType = (ENUM_BETTING_TYPE)vecAutoBetLowRate[nRandomIndex].nBettingType;
			int nAutoBetHorseIndex1 = vecAutoBetLowRate[nRandomIndex].nHorse1;
			int nAutoBetHorseIndex2 = vecAutoBetLowRate[nRandomIndex].nHorse2;

			if( eAutoBetType == ENUM_BETTING_TYPE.BT_WIN
			 || eAutoBetType == ENUM_BETTING_TYPE.BT_SHOW
			 || eAutoBetType == ENUM_BETTING_TYPE.BT_QUINELLA
			 || eAutoBetType == ENUM_BETTING_TYPE.BT_HIGHLOW
			 || eAutoBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
			{
				ShowBettingPopup( eAutoBetType, nAutoBetHorseIndex1, nAutoBetHorseIndex2 , true, false );
			}
		}
	}

    /// <summary>
    /// Registers BettingEnd if it is not registered yet, so the popup opened here closes when
    /// betting ends. After the checks pass, any existing popup is replaced, and the popup receives
    /// the ticket count held before the bet.
    /// </summary>
    public void ShowBettingPopup( ENUM_BETTING_TYPE eBetType, int nHorseNum1, int nHorseNum2, bool bAutoBetting, bool bQuickBetting )
    {
        if( bBetEndAddDelegate == false )
        {						
            bBetEndAddDelegate = true;
            Global.Inst.AddDelegate( UPDATE_TYPE.BettingEnd, UpdateBettingEnd );			
        }		
        
        if( CheckBettingPopupBefore() )
        {			
            aniEffect.gameObject.SetActive( false );
            if( null != BettingPopup.Inst )
            {
                BettingPopup.Destroy();
            }
            BettingPopup.Create();            
			
            BettingPopup.Inst.SetEnv( eBetType, nHorseNum1, nHorseNum2, GlobalData.Inst._llPreBetTicketCount, bAutoBetting, bQuickBetting );	
            BettingPopup.Inst.InstantShow();			
        }        
    }	

	/// <summary>
	/// In the tutorial, the booking popup opens locally and the tutorial moves to its next step.
	/// Otherwise only the server request is sent, and no popup opens here.
	/// </summary>
	public void OnClickBooking()
	{
		if( Global.Inst.IsTutorial() )
		{
			BookingBettingPopup.Create().Show();
			Global.Inst.UpdateDelegate( UPDATE_TYPE.TutorialNextStep );
		}
        else
        {
            SoundManager.Inst.PlayEffect( COMMON_EFFECT_LIST.EFFECTBUTTON );
            SendPacketProcessing.Inst.Cmd_HorseRace_ReserveBettingInfo_req();
        }
    }
    public void OnClickBetResult()
    {
        Global.Inst.ShowBettingResult( true );
    }

	public void OnClickBettingHowTo()
	{
		BettingTutorial.CreateShow();
	}

	public void OnClickRaceInfo()
	{        
        Global.Inst.ShowRaceInfo( true, true );        		
	}

	public void OnClickBetTypeChange()
	{		
		aniEffect.gameObject.SetActive( false );        		
	}

	/// <summary>
	/// The tutorial skips every check. A missing user info fails without a message. A lack of both
	/// tickets and 1000 gold shows its own shop prompt and returns at once. Of the other two
	/// limits, the per-race count message overwrites the remaining-ticket one; for example, with 0
	/// tickets left and the count reached, the per-race message is shown.
	/// </summary>
	bool CheckBettingPopupBefore()
	{
		if(Global.Inst._bTutorial)
		{
			return true;
		}

		if( GlobalData.Inst._myInfo == null )
		{
			return false;
		}

		//틱켓 모두 소진, 1000G 이하
		bool bError = false;
		string strMsg = string.Empty;
		if( GlobalData.Inst._llRemainTicketCountCurRace == 0 )     // 베팅제한 초과체크
		{
			strMsg = Global.Inst.GetLocalizationValue( "Msg_Betting_ExceedLimit" );
			bError = true;
		}

		if( (GlobalData.Inst.GetMyTicketCount() <= 0) && (GlobalData.Inst.GetMyGCoinCount() < 1000) )   // 티켓이 없을 경우 골드 가격 체크
		{
			SoundManager.Inst.PlayEffect( COMMON_EFFECT_LIST.EFFECTALERT1 );
			MsgBox msg = PopupManager.CreateMsgBox();
			msg.SetMsg( Global.Inst.GetLocalizationValue("Msg_Betting_NotEnoughG") );
			msg.SetButtonType(1);
            msg.SetYESButtonText(Global.Inst.GetLocalizationValue("Shop"));
			msg.SetNOButtonText(Global.Inst.GetLocalizationValue("Btn_Close"));
			msg.InstantShow();
			msg.YESBtnDelegate += OnGoToShop;
			return false;
		}
		
		if( GlobalData.Inst._nBettingCount >= GlobalData.Inst._myInfo.nLimitBettingCountPerRace )// 회차별 베팅제한 초과체크
		{
			strMsg = Global.Inst.GetLocalizationValue( "Msg_Betting_BettingLimitPerRace" );
			bError = true;
		}
		
        if( bError == true )
        {
            SoundManager.Inst.PlayEffect( COMMON_EFFECT_LIST.EFFECTALERT1 );
            PopupManager.CreateMsgBox( strMsg );
            return false;
        }

		return true;
	}

	public void OnGoToShop()
	{
		Global.Inst.GoToShop(SHOPTYPE.Main);
	}

	/// <summary>
	/// The clicked object must carry a BetButton, which reports its type and 1-based horse numbers
	/// through the ref arguments.
	/// </summary>
	public void OnClickBetOdds( GameObject obj )
	{        
		int nHorseIndex1 = 0;
		int nHorseIndex2 = 0;

        ENUM_BETTING_TYPE eBetType = ENUM_BETTING_TYPE.BT_UNKNOWN;
		
		betButtonclicked = obj.GetComponent<BetButton>();
		betButtonclicked.GetBettingInfo( ref nHorseIndex1, ref nHorseIndex2, ref eBetType );
        ShowBettingPopup( eBetType, nHorseIndex1, nHorseIndex2, false, false );
	}

    public void OnClickBack()
    {
        Global.Inst.ShowBettingInfo( false, false );		
    }

    public void ShowBettingWinShow()
    {
        _toggleWinShow.value = true;
    }

	/// <summary>
	/// The first tab is selected only after a new race has set the flag, and the flag is then
	/// cleared so later calls leave the user's tab alone.
	/// </summary>
	public void SetDefaultTab()
	{				
		if(bSetDefaultBetType)
		{
			toggleBetType[0].value = true;
			toggleBetType[1].value = false;
			toggleBetType[2].value = false;			
		}
		bSetDefaultBetType = false;
	}

	/// <summary>
	/// Returns the last shown High/Low button. When the race shows none, it falls back to index 2.
	/// </summary>
	public GameObject GetHighLowBetButton()
	{
		if(GetHighLowMaxIndex() == 0)
		{
			return betHighLowButton[2].gameObject;
		}

		return betHighLowButton[GetHighLowMaxIndex()-1].gameObject;
	}

	/// <summary>
	/// Moves the effect under the button of the bet just placed, centres it there, and plays it.
	/// Numbers outside the button ranges return early and leave the effect where it was. Quinella
	/// uses the pair in the order given.
	/// </summary>
	public void AnimationMyBet(HorseRace_BettingInfo clBetInfo)
	{
		ENUM_BETTING_TYPE nBetType = (ENUM_BETTING_TYPE)clBetInfo.nBettingType;
		if( nBetType == ENUM_BETTING_TYPE.BT_ODDEVEN )
		{
			if( clBetInfo.nHorse1 == 1 )
			{
                aniEffect.transform.parent = betOddButton.transform;               
			}
			else if( clBetInfo.nHorse1 == 2 )
			{
                aniEffect.transform.parent = betEvenButton.transform;               
			}
            else
            {
				return;
            }
		}
		else if( nBetType == ENUM_BETTING_TYPE.BT_HIGHLOW )
		{
			if( 0 < clBetInfo.nHorse1 && 4 >= clBetInfo.nHorse1 )
			{
                aniEffect.transform.parent = betHighLowButton[clBetInfo.nHorse1-1].transform;                
			}
            else
            {
				return;
            }                        
		}
		else if( nBetType == ENUM_BETTING_TYPE.BT_WIN )
		{
			if( 0 < clBetInfo.nHorse1 && nMaxHorseNum >= clBetInfo.nHorse1 )
			{
                aniEffect.transform.parent = betWinButton[clBetInfo.nHorse1-1].transform;                
			}
            else
            {
                return;
            }
		}
		else if( nBetType == ENUM_BETTING_TYPE.BT_SHOW )
		{
			if( 0 < clBetInfo.nHorse1 && nMaxHorseNum >= clBetInfo.nHorse1 )
			{                
                aniEffect.transform.parent = betShowButton[clBetInfo.nHorse1-1].transform;                
			}
            else
            {
				return;
            }
		}
		else if( nBetType == ENUM_BETTING_TYPE.BT_QUINELLA )
		{
            bool bSetParentTransform = false;

			if( 0 < clBetInfo.nHorse1 && nMaxHorseNum >= clBetInfo.nHorse1)
			{
				if( 0 < clBetInfo.nHorse2 && nMaxHorseNum >= clBetInfo.nHorse2 )
				{
                    bSetParentTransform = true;
                    aniEffect.transform.parent = betQuinellaButton[clBetInfo.nHorse1-1,clBetInfo.nHorse2-1].transform;
                    
				}
			}

            if( !bSetParentTransform )
            {
				return;
            }
		}


        aniEffect.gameObject.SetActive( true );
        aniEffect.transform.localPosition = Vector3.zero;
		
        aniEffect.SetBetType( false, nBetType, clBetInfo.llBetCount );
	}

	/// <summary>
	/// GetChannelLevel is 1-based, so level 1 reads nMaxTicketCount[0]. The background width is the
	/// sum of the three label widths plus 100; for example, 80 + 60 + 120 gives 360.
	/// </summary>
	void BetTicketCount()
	{
		int BettingMaxIndex = GlobalData.Inst.GetChannelLevel() - 1;
		lbMaxTicket.text = string.Format("/ {0:#,##0}", Defines.nMaxTicketCount[BettingMaxIndex]);
		lbBetTicket.text = string.Format("{0:#,##0}", GlobalData.Inst.GetBetTicketCount());
		lbMyBettingTitle.text = Global.Inst.GetLocalizationValue("Betting");

		lbMaxTicket.AssumeNaturalSize();
		lbBetTicket.AssumeNaturalSize();
		lbMyBettingTitle.AssumeNaturalSize();

		int nTempTotal = lbMaxTicket.lineWidth + lbBetTicket.lineWidth + lbMyBettingTitle.lineWidth;
		
		spMyBetBack.width = nTempTotal + 100;
		spMyBetBack.MakePixelPerfect();
	}
}
