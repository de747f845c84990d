/*
 * Drives the lobby race panel: it switches the booking, betting, race-info and my-betting buttons
 * as Global race notifications arrive, and labels the booking button by whether a reserved bet
 * exists. It registers its four delegates in Start and removes them in OnDestroy, so a hidden
 * panel keeps receiving updates. Button handlers forward to the paddock UI, the betting window or
 * a reserve-betting request.
 */
using UnityEngine;

public class LobbyRaceInfo : MonoBehaviour
{
    public GameObject _goButtonBooking;
    public GameObject _goButtonBetting;
    public GameObject _goButtonMyBettingInfo;
    public GameObject _goRaceInfo;
    public GameObject _showObjectWhenHorseJockeyInfoShow;       // Address : sceneLobby/LobbyRaceInfo/<all_button>/Cover(UIPanel scenelobbyUI/LobbyRaceInfo/Cover) , this is just for convenient potion
    public GameObject _hideObjectWhenHorseJockeyInfoShow;       // Address : sceneLobby/LobbyRaceInfo/
    public UILabel    _labelBooking;

    // Unity Main Function ------------------------------
	// .......................................................  
    void Start()
    {
        // Registers only when logged in at Start; nothing registers later if login happens
        // afterwards.
        if ( MonoSingleton<Global>.Inst.IsLogined() )
        {
            MonoSingleton<Global>.Inst.AddDelegate( UPDATE_TYPE.NewRaceInfo , UpdateNewRaceInfo );
            MonoSingleton<Global>.Inst.AddDelegate( UPDATE_TYPE.RaceStart , UpdateRaceStart );
            MonoSingleton<Global>.Inst.AddDelegate( UPDATE_TYPE.ReserveBettingInfo , UpdateReserveBettingInfo );
            MonoSingleton<Global>.Inst.AddDelegate( UPDATE_TYPE.EditReserveBettingInfo , UpdateEditReserveBettingInfo );
        }
    }

	// The GameObject this MonoBehaviour is attached to is destroyed during a scene change
	void OnDestroy() {
		// Removes the four delegates only when GetInstance returns an instance.
		if( MonoSingleton<Global>.GetInstance() ) {
			MonoSingleton<Global>.Inst.RemoveDelegate( UPDATE_TYPE.NewRaceInfo , UpdateNewRaceInfo );
			MonoSingleton<Global>.Inst.RemoveDelegate( UPDATE_TYPE.RaceStart , UpdateRaceStart );
			MonoSingleton<Global>.Inst.RemoveDelegate( UPDATE_TYPE.ReserveBettingInfo, UpdateReserveBettingInfo );
			MonoSingleton<Global>.Inst.RemoveDelegate( UPDATE_TYPE.EditReserveBettingInfo, UpdateEditReserveBettingInfo );
		}
	}
		
	// Update Function -----------------------------------
    // ------------------------------------------------------- 

    public void ShowBookingButton( bool bShow )
    {
        // Refreshes the label before showing the button so it never appears with stale text.
        if ( bShow == true )
        {
            UpdateReserveBettingButtonText();
        }
        _goButtonBooking.SetActive( bShow );
    }
    public void UpdateEditReserveBettingInfo()
    {
        // Sets the reservation flag locally before relabelling, so the button reads as booked
        // without fetching data again.
        Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.bExistReserveBetting = true; 
        UpdateReserveBettingButtonText();
    }
    public void UpdateReserveBettingButtonText()        // Update Reserved Button Text
    {
        if ( Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.bExistReserveBetting == true )
        {
            _labelBooking.text = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Booked");
        }
        else
        {
            _labelBooking.text = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Booking");
        }
    }
    /// <summary>
    /// A new race opens betting, so only the betting button stays visible.
    /// </summary>
    public void UpdateNewRaceInfo()
    {
        ShowBettingBtn( true );
        ShowRaceInfoBtn( false );
        ShowBookingButton( false );

        Singleton<RookieMissionManager>.Inst.ShowCompletePopup( ENUM_DELAY_MISSION_INDEX.RACE_TRACK );
    }

    /// <summary>
    /// At race start betting closes; race info, my-betting and booking appear, and the cover object
    /// is hidden.
    /// </summary>
    public void UpdateRaceStart()
    {
        ShowRaceInfoBtn( true );
        ShowBookingButton ( true );
        ShowBettingBtn( false );
        _showObjectWhenHorseJockeyInfoShow.gameObject.SetActive( false );
    }

    public void ToggleRaceInfo()
    {
        // Does nothing until the race info has a SimUI to reach the paddock UI through.
        if( null != MonoSingleton<Global>.Inst.RaceInfo.SimUI )
        {
            MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.ToggleHorseJockeyInfo();
        }
    }

    public void ShowRaceInfo()
    {
        if( null != MonoSingleton<Global>.Inst.RaceInfo.SimUI )
        {
            MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.ShowHorseJockeyInfo( true );
        }
    }

    public void ShowBettingInfo()
    {
		// Acts only while the synced race state is BETTING; in any other state the click is
		// ignored.
		if(Singleton<GlobalData>.Inst._raceSyncInfo.nState == (int)eHORSERACE_STATE.BETTING)
		{
            ShowBettingBtn(false);
            MonoSingleton<Global>.Inst.ShowBettingInfo(true, false);
			
			_goRaceInfo.SetActive(false);
			_goButtonMyBettingInfo.SetActive(false);
		}
    }
   
    public void ShowBettingBtn( bool bShow )
    {
        _goButtonBetting.SetActive ( bShow );
    }

    /// <summary>
    /// Closes the client connection held by RCNet.Instance.
    /// </summary>
    public void TestDisconnect()
    {
        RCNet.CloseConnector(RCNet.Instance.clientConn);
    }

	public void ShowRaceInfoBtn( bool bShow )
	{
        _goRaceInfo.SetActive ( bShow );
        _goButtonMyBettingInfo.SetActive ( bShow );
    }

    public void OnClickBooking()
    {
        MonoSingleton<SoundManager>.Inst.PlayEffect (COMMON_EFFECT_LIST.EFFECTBUTTON);

        // Check Booking
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ReserveBettingInfo_req();
    }
    public void UpdateReserveBettingInfo()
    {
        // Calls BettingMain's static UpdateReserveBettingInfo only when BettingMain.Inst is null.
        if ( BettingMain.Inst == null )
        {
            BettingMain.UpdateReserveBettingInfo(); 
        }

    }
}
