/*
 * Runs the paddock screen's panels. On enable it runs the tutorial and alarm checks and opens the
 * horse/jockey info panel on its race-info tab. On disable it hides the tutorial and that panel.
 * The public methods swap the frame sprite by channel level, pick a grass or water background from
 * the current main race's place code, and toggle the info panel. Opening the info panel also
 * closes the character broadcast on the race UI whenever a SimUI is registered.
 */
using UnityEngine;


public class SimPaddockUI : MonoBehaviour
{
	public SimPaddockUISelect paddockUISelect;
	public BoxCollider2D	cameraFrame;
    public SimCommonUIFade  frameFade;

	[SerializeField]
	private UIPanel _panelUI;
	[SerializeField]
	private PaddockTutorial _paddockTutorial;
	[SerializeField]
	private ChannelAlarm _channelAlaram;
	[SerializeField]
	private GameObject _goBGGrassland;
	[SerializeField]
	private GameObject _goBGWater;
	[SerializeField]
	private HorseJockeyInfo _horseJockeyInfo;
	[SerializeField]
	private UISprite _spriteFrame;
	
	private void OnEnable()
	{
		_paddockTutorial.CheckTutorial();
        _channelAlaram.CheckAlarm();
		ShowHorseJockeyInfo(true);

		ShowTabRaceInfo(true);
	}
	
	private void OnDisable()
	{
		_paddockTutorial.ShowTutorial(false);
		ShowHorseJockeyInfo(false);
	}
	
	public void ShowPaddockTutorial()
	{
		// The key is written before the tutorial is shown, so the record exists however the
		// tutorial is later closed.
		PlayerPrefs.SetString(_paddockTutorial.GetPrefsKeyPaddock(), "done");
		_paddockTutorial.ShowTutorial(true);
	}
	
	public void ShowRaceFrame()
	{
		string[] strFrameName = { "skin_screen_frame_ama(90.70)(90.70)", "skin_screen_frame_pro(90.70)(90.70)", "skin_screen_frame(90.70)(90.70)" };
		// Channel level is one-based and indexes the array directly: level 1 picks the first frame
		// name and level 3 picks the last.
		int nChannelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
		_spriteFrame.spriteName = strFrameName[nChannelLevel];
	}
	
	public void ShowRaceBG()
	{
		// With no current main race, both backgrounds keep whatever state they had.
		if( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
			return;
		
		// Place 2 shows water. Every other value, including 1, shows grass.
		bool bShow_G = true;
		bool bShow_W = false;
		if( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace == 1 )	// 1:잔디
		{
			bShow_G = true;
			bShow_W = false;
		}
		else if( MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace == 2 )
		{
			bShow_G = false;
			bShow_W = true;
		}
		else
		{
			bShow_G = true;
			bShow_W = false;
		}
		
		_goBGGrassland.SetActive(bShow_G);
		_goBGWater.SetActive(bShow_W);
	}
	
	public void ShowTabRaceInfo(bool bShow)
	{
		_horseJockeyInfo.ShowTabRaceInfo( bShow );
	}
	
	public void ToggleHorseJockeyInfo()
	{
		// Reads activeSelf, so the toggle follows the panel's own flag even when a parent is
		// inactive.
		bool bShow = _horseJockeyInfo.gameObject.activeSelf;
		ShowHorseJockeyInfo(!bShow);
	}
	
	public void ShowHorseJockeyInfo(bool bShow)
	{
		_horseJockeyInfo.gameObject.SetActive(bShow);
		if( bShow )
		{
			// Only showing reselects the race-info tab. Hiding leaves the tab as it was.
			ShowTabRaceInfo(bShow);
			
			// The panel and the broadcast are not left open together.
			if( MonoSingleton<Global>.Inst.RaceInfo.SimUI != null )
				MonoSingleton<Global>.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.OnCloseBtnClicked();
		}
	}
	
	public bool IsShowHorseJockeyInfo()
	{
		return _horseJockeyInfo.gameObject.activeSelf;
	}
}
