/*
 * Holds the current race view's state and drives the staged additive loading of the race or
 * paddock map. StartSimulator and StartPaddock start coroutines that wait until no load or scene
 * change is pending. Each coroutine then destroys the existing RaceBorder or Paddock and begins a
 * chain of loads in this order: map, nature (only above 1000 MB of graphics memory), variation,
 * track and camera data, each load naming the next callback. The final callback instantiates the
 * "Race" or "Paddock" prefab; that tag is carried through every step, and "error" at any step ends
 * loading and returns to the previous scene. Assigning RaceState to REPLAY, CEREMONY or STILL
 * shows results, schedules ranking and jackpot popups, or freezes the horses. ParseStreamData
 * turns a binary race stream into race info, the 3x-speed window and per-frame horse positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Collection;
using XDR;


public class GlobalRaceInfo : MonoBehaviour
{
    /// <summary>
    /// Only Init and SetRaceBorder write this here, and both reset it to SYNC_NONE.
    /// </summary>
    public int syncState = Defines.SYNC_NONE;

    /// <summary>
    /// Backing field for RaceState; assign through the property so the per-state actions run.
    /// </summary>
    private RACE_STATE raceState = RACE_STATE.RACE_INTRO;

    public SimulatorData SimulatorData { get; private set; }
    public SimUI SimUI { get; private set; }
    public RaceBorder RaceBorder { get; private set; }
    public Paddock Paddock { get; private set; }
    public RaceTrackScene RaceTrackScene { get; private set; }

    /// <summary>
    /// Defaults stay until SetTrackLength and SetTrackWater bucket the raw distance and water
    /// values.
    /// </summary>
    public TRACK_LENGTH trackLength = TRACK_LENGTH.M1200;
    public TRACK_WATER trackWater = TRACK_WATER.C10;

    /// <summary>
    /// Only the SkipTime setter updates preSkipTime, from the value it replaces. OnStartSimulator
    /// writes skipTime directly, so preSkipTime keeps its older value there.
    /// </summary>
    private float preSkipTime = 0f;
    private float skipTime = 0f;

    /// <summary>
    /// Half-open window of race time checked by Is3xTime; it is filled by SetSpeed3xTime or read
    /// from the stream by ParseStreamData.
    /// </summary>
    private float speed3xStartTime = 0f;
    private float speed3xEndTime = 0f;

    /// <summary>
    /// OnStartPaddock copies bIntro here only after its wait succeeds, so a start that aborts
    /// leaves the old value.
    /// </summary>
    public bool intro = true;

    private bool isLoading = false;
    /// <summary>
    /// The equality check makes the options get saved once per load and restored once at its end.
    /// Setting false while already false does nothing, so the counters are not cleared twice.
    /// </summary>
    public bool IsLoading
    {
        get { return isLoading; }
        set
        {
            if (isLoading == value) return;
            isLoading = value;

            if (isLoading)
            {
                // tempSet marks that a backup exists. The comment-sound option is saved and
                // restored with the others but is left unchanged while loading.
                tempSet = true;
                tempSoundEffect = Global.Inst.Option._bSoundEffect;
                tempChatBalloon = Global.Inst.Option._bShowChatBalloon;
                tempSoundComment = Global.Inst.Option._bSoundComment;

                Global.Inst.Option._bSoundEffect = false;
                Global.Inst.Option._bShowChatBalloon = false;
            }
            else
            {
                // Restores only when a backup was taken, so the saved fields' default false values
                // are never written over the options.
                if (tempSet)
                {
                    Global.Inst.Option._bSoundEffect = tempSoundEffect;
                    Global.Inst.Option._bShowChatBalloon = tempChatBalloon;
                    Global.Inst.Option._bSoundComment = tempSoundComment;
                }

                tempSet = false;

                // Clears the load counters that the start coroutines raise to one more than their
                // previous count.
                Global.Inst.SceneControl.m_nLoadCount = 0;
                Global.Inst.SceneControl.m_nCurLoadNumber = 0;
                Global.Inst.SceneControl.m_nTotalLoadNumber = 0;
            }
        }
    }

    /// <summary>
    /// The setter stores the new state before the RaceBorder check, so without a border the state
    /// still changes but none of the actions below run. Comparisons read the new value back through
    /// the getter.
    /// </summary>
    public RACE_STATE RaceState
    {
        get
        {
            return raceState;
        }
        set
        {
            raceState = value;

            if (RaceBorder == null) return;

            if (RaceState == RACE_STATE.REPLAY)
            {
                if (SimUI != null)
                {
                    SimUI.commonUI.fade.FadeIn(0, 1);
                    SimUI.raceUI.simCharacterBroadcast.Init();

                    SimUI.raceUI.simMyBettingInfoWnd.gameObject.SetActive(false);
                    SimUI.raceUI.simCharacterBroadcast.gameObject.SetActive(false);
                    SimUI.paddockUI.ShowHorseJockeyInfo(false);
                    PopupAll.Destroy();
                }

                Global.Inst.HideRaceInfo();

                // The winner check reads the lanes of WinnerHorseInfo[0..2], so the result must
                // hold at least three winners. Both branches show the best-winner result. A win
                // also shows the SNS event result, and if the betting result has not yet arrived
                // it sets the flag to wait for it.
                if (Singleton<GlobalData>.Inst._raceResult != null)
                {
                    Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceResult);

                    if (Global.Inst.IsWinThisRace(Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[0].nLaneNumber, Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[1].nLaneNumber, Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[2].nLaneNumber))
                    {
                        if (Singleton<GlobalData>.Inst._bReceiveBettingResult == false)
                        {
                            Singleton<GlobalData>.Inst._bWaitReceiveBettingResult = true;
                            Global.Inst.ShowResultBestWinner();
                        }
                        else
                        {
                            Global.Inst.ShowResultBestWinner();
                        }

                        Global.Inst.ShowSNSEventResult();
                    }
                    else
                    {
                        Global.Inst.ShowResultBestWinner();
                    }
                }

                Global.Inst.ShowRaceEnd(true, RACE_STATE.REPLAY);
            }
            else if (RaceState == RACE_STATE.CEREMONY)
            {
                // In a tutorial, the next step is always requested. When jackpot info has arrived,
                // the tutorial then returns early and skips the ranking popup, the pause timer,
                // hiding the horse numbers and ShowRaceEnd. Without jackpot info, a tutorial still
                // schedules the ranking popup.
                if (Global.Inst.IsTutorial())
                {
                    Global.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
                }

                if ( Singleton<GlobalData>.Inst._bReceiveJackpotPrizeInfo == true)
                {
                    if (Global.Inst.IsTutorial())
                    {
                        return;
                    }

                    HorseRace_User_JackpotPrizeInfo userJackpotPrizeInfo = new HorseRace_User_JackpotPrizeInfo();
                    // Channel level selects the jackpot pool: 1 amateur, 2 pro, 3 master. Any
                    // other level falls back to amateur.
                    if (Singleton<GlobalData>.Inst.GetChannelLevel() == 1)
                    {
                        userJackpotPrizeInfo = Singleton<GlobalData>.Inst._jackpotPrizeInfo.clAmateurJackpotUserInfo;
                    }
                    else if (Singleton<GlobalData>.Inst.GetChannelLevel() == 2)
                    {
                        userJackpotPrizeInfo = Singleton<GlobalData>.Inst._jackpotPrizeInfo.clProJackpotUserInfo;
                    }
                    else if (Singleton<GlobalData>.Inst.GetChannelLevel() == 3)
                    {
                        userJackpotPrizeInfo = Singleton<GlobalData>.Inst._jackpotPrizeInfo.clMasterJackpotUserInfo;
                    }
                    else
                    {
                        userJackpotPrizeInfo = Singleton<GlobalData>.Inst._jackpotPrizeInfo.clAmateurJackpotUserInfo;
                    }

                    // A non-zero prize user number shows the jackpot first and delays the ranking
                    // by both times. With a result time of 5 s and a jackpot time of 3 s, the
                    // jackpot shows at 5 s and the ranking at 8 s. Invoke uses method names as
                    // strings, so renaming ShowJackpotInfo or ShowRankingLevel silently stops
                    // these calls.
                    if(userJackpotPrizeInfo.llPrizeUserNo != 0)
                    {
                        Invoke("ShowJackpotInfo", Singleton<GlobalData>.Inst._fResultShowTimeForShowRank);
                        Invoke("ShowRankingLevel", Singleton<GlobalData>.Inst._fJackpotShowTimeForShowRank + Singleton<GlobalData>.Inst._fResultShowTimeForShowRank);                        
                    }
                    else
                    {
                        Invoke("ShowRankingLevel", Singleton<GlobalData>.Inst._fResultShowTimeForShowRank);
                    }
                }
                else
                {
                    Invoke("ShowRankingLevel", Singleton<GlobalData>.Inst._fResultShowTimeForShowRank);
                }

                // A non-empty pause message schedules an exit call 20 seconds later.
                if (Singleton<GlobalData>.Inst.strPauseContent != string.Empty)
                {
                    Invoke("OnHangameExitGame", 20f);
                }

                // Hides the number display on each horse for the ceremony.
                for (int i = 0; i < RaceBorder.horses.Length; ++i)
                {
                    RaceBorder.horses[i].numInfo.SetShow(false);
                }

                Global.Inst.ShowRaceEnd(true, RACE_STATE.CEREMONY);
            }
            else if (RaceState == RACE_STATE.STILL)
            {
                // Freezes each horse and turns its Animator off, so no animation keeps playing.
                for (int i = 0; i < RaceBorder.horses.Length; ++i)
                {
                    RaceBorder.horses[i].SetStill();
                    RaceBorder.horses[i].horseModel.Animator.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Cancels the delayed popups that the CEREMONY state schedules by name. Call it before leaving
    /// the ceremony so they cannot fire in a later scene. The names must match the strings used
    /// with Invoke.
    /// </summary>
    public void CancelInvokeResult()
    {
        if (IsInvoking("ShowResult"))
        {
            CancelInvoke("ShowResult");
        }

        if (IsInvoking("ShowJackpotInfo"))
        {
            CancelInvoke("ShowJackpotInfo");
        }

        if (IsInvoking("ShowRankingLevel"))
        {
            CancelInvoke("ShowRankingLevel");
        }
    }

    /// <summary>
    /// Start offset into the race. SimulatorLoadComplete raises RaceStartLoadComplete only when
    /// this is 0, meaning a start from the beginning.
    /// </summary>
    public float SkipTime
    {
        get { return skipTime; }
        set
        {
            preSkipTime = skipTime;
            skipTime = value;
        }
    }

    /// <summary>
    /// Setting IsLoading false here ends any load in progress, restoring the options and clearing
    /// counters; on a first call the setter's equality check makes it a no-op. The SimulatorData
    /// prefab is instantiated from Resources, parented to this object and renamed to the resource
    /// name.
    /// </summary>
    public void OnAwake()
    {
        IsLoading = false;

        Object resource = Resources.Load("SimulatorData", typeof(SimulatorData));
        SimulatorData = Instantiate(resource) as SimulatorData;
        SimulatorData.transform.parent = transform;
        SimulatorData.name = resource.name;
    }

    /// <summary>
    /// Goes through the RaceState property so the actions for startState run when a RaceBorder
    /// exists.
    /// </summary>
    public void Init(RACE_STATE startState)
    {
        syncState = Defines.SYNC_NONE;

        RaceState = startState;
    }

    /// <summary>
    /// Called by name through Invoke from the CEREMONY state.
    /// </summary>
    public void ShowJackpotInfo()
    {
        Global.Inst.ShowJackpotInfo(true);
        Global.Inst.HideSNSEvent();
    }

    /// <summary>
    /// Called by name through Invoke from the CEREMONY state, after the result delay or after the
    /// result and jackpot delays.
    /// </summary>
    public void ShowRankingLevel()
    {
        Global.Inst.RankingLevel_Show();
    }

    public void SetRaceBorder(RaceBorder border)
    {
        RaceBorder = border;
        syncState = Defines.SYNC_NONE;
    }

    /// <summary>
    /// SimUI is looked up only when a scene is set; a null scene clears it.
    /// </summary>
    public void SetRaceTrackScene(RaceTrackScene scene)
    {
        RaceTrackScene = scene;
        if (scene != null)
            SimUI = FindObjectOfType<SimUI>();
        else
            SimUI = null;
    }

    /// <summary>
    /// Upper bounds are inclusive. For example, 1000 gives M1000, 1150 gives M1200 and 1950 gives
    /// M2000. Any value above 1900 gives M2000, and zero or negative values give M1000.
    /// </summary>
    public void SetTrackLength(float length)
    {
        if (length <= 1000)
        {
            trackLength = TRACK_LENGTH.M1000;
        }
        else if (length <= 1200)
        {
            trackLength = TRACK_LENGTH.M1200;
        }
        else if (length <= 1400)
        {
            trackLength = TRACK_LENGTH.M1400;
        }
        else if (length <= 1700)
        {
            trackLength = TRACK_LENGTH.M1700;
        }
        else if (length <= 1900)
        {
            trackLength = TRACK_LENGTH.M1900;
        }
        else
        {
            trackLength = TRACK_LENGTH.M2000;
        }
    }

    /// <summary>
    /// Upper bounds are inclusive. For example, 6 gives C6, 12 gives C14, 19 gives C19 and 20 or
    /// more gives C25.
    /// </summary>
    public void SetTrackWater(int nWater)
    {
        if (nWater <= 6)
        {
            trackWater = TRACK_WATER.C6;
        }
        else if (nWater <= 10)
        {
            trackWater = TRACK_WATER.C10;
        }
        else if (nWater <= 14)
        {
            trackWater = TRACK_WATER.C14;
        }
        else if (nWater <= 19)
        {
            trackWater = TRACK_WATER.C19;
        }
        else
        {
            trackWater = TRACK_WATER.C25;
        }
    }

    public void SetSpeed3xTime(float fStart, float fEnd)
    {
        speed3xStartTime = fStart;
        speed3xEndTime = fEnd;
    }

    /// <summary>
    /// The start is inclusive and the end is exclusive. With start 10 and end 15, time 10 is true
    /// and 15 is false. When both are 0, no time matches.
    /// </summary>
    public bool Is3xTime(float fRaceTime)
    {
        if (speed3xStartTime <= fRaceTime && fRaceTime < speed3xEndTime)
        {
            return true;
        }

        return false;
    }

    public bool selected = false;

    #region 레이스 관련 정보

    public int _nCurViewRaceOrder = 0;          // 관람 중인 레이스의 차수
    public int _nCurMainRaceOrder = 0;          // 메인으로 설정된 레이스의 차수    
    public bool _bChristmas = false;            // 크리스마스인가
    public int _nChristmasCheckRaceOrder = -1;

    /// <summary>
    /// Races are found by nRaceOrder with a linear search. The first match wins if an order appears
    /// twice.
    /// </summary>
    public List<HorseRace_NewRaceInfo> _listRaceInfo = new List<HorseRace_NewRaceInfo>();

    /// <summary>
    /// Option values saved by IsLoading when loading begins and written back when it ends.
    /// </summary>
    private bool tempSet = false;
    private bool tempSoundEffect = false;
    private bool tempChatBalloon = false;
    private bool tempSoundComment = false;

    /// <summary>
    /// Fills one flag per horse of the main race from the collection manager. With no main race,
    /// every flag is cleared. Horses past the ninth are ignored. When fewer than nine horses run,
    /// the remaining slots keep their earlier values.
    /// </summary>
    public void SetCollectionHorseData()
    {
        if (GetCurrentMainRaceInfo() == null)
        {
            for (int i = 0; i < _bCollection.Length; ++i)
                _bCollection[i] = false;
            return;
        }

        HorseRace_SIM_HorseInfo[] tempInfo = GetCurrentMainRaceInfo().clHorseInfo;
        for (int i = 0; i < tempInfo.Length; ++i)
        {
            if (_bCollection.Length <= i) break;
            _bCollection[i] = CollectionItemManager.Inst.IsCollectionItem(tempInfo[i].nHorseSeq);
        }
    }

    /// <summary>
    /// One slot per horse index, so up to nine horses, filled by SetCollectionHorseData.
    /// </summary>
    public bool[] _bCollection = new bool[9];

    /// <summary>
    /// Returns the race whose order matches _nCurViewRaceOrder, or null if none does.
    /// </summary>
    public HorseRace_NewRaceInfo GetCurrentViewRaceInfo()
	{		
		for( int i = 0; i < _listRaceInfo.Count; ++i) 
		{
			if( _listRaceInfo[i].nRaceOrder == _nCurViewRaceOrder)
			{
				return _listRaceInfo[i]; 
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns null when no race matches. The loading code dereferences this result directly, so
	/// the main race info must exist before a load starts.
	/// </summary>
	public HorseRace_NewRaceInfo GetCurrentMainRaceInfo()
	{		
		for( int i = 0; i < _listRaceInfo.Count; ++i) 
		{
			if( _listRaceInfo[i].nRaceOrder == _nCurMainRaceOrder)
			{
				return _listRaceInfo[i]; 
			}
		}
		
		return null;
	}

    #endregion

    #region 맵 로딩 관련

    /// <summary>
    /// Unloads the three base racecourse scenes, then every nature and variation scene.
    /// </summary>
    private void UnloadAllRacecourse()
    {
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.GrasslandRacecourse);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.WaterRacecourse);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.DesertRacecourse);

        UnloadNatureRacecourse();
        UnloadVariationRacecourse();
    }

    private void UnloadNatureRacecourse()
    {
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.GrasslandRacecourseNatureV01);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.WaterRacecourseNatureV01);
    }

    private void UnloadVariationRacecourse()
    {
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.GrasslandRacecourseVariationV01);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.GrasslandRacecourseVariationV02);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.GrasslandRacecourseVariationV03);

        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.WaterRacecourseVariationV01);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.WaterRacecourseVariationV02);
        Global.Inst.SceneControl.UnloadAdditiveLevel(ADDITIVE_SCENE.WaterRacecourseVariationV03);
    }
    #endregion

    /// <summary>
    /// Sends the play-state time log, then runs the load as a coroutine.
    /// </summary>
    public void StartSimulator(float fStartTime)
    {
        Singleton<ServerLog>.Inst.SendPlayStateTimeLog();
        StartCoroutine(OnStartSimulator(fStartTime));
    }

    private IEnumerator OnStartSimulator(float fStartTime)
    {
        if (Global.Inst.RaceInfo.RaceTrackScene != null)
        {
            Global.Inst.RaceInfo.RaceTrackScene.ShowBG();
        }

        // The count is captured before waiting so that the count set later is exactly one above
        // the count at call time. The loop yields each frame while another load or a scene change
        // is pending.
        int preLoadingCount = Global.Inst.SceneControl.m_nLoadCount;
        while (IsLoading || Global.Inst.SceneControl.SceneChange != SCENE.NOT) yield return null;

        // Stops if waiting ended outside the race-track scene; nothing has been torn down or
        // flagged yet at this point.
        if (Global.Inst.SceneControl.m_CurScene != SCENE.RaceTrackScene)
        {
            yield break;
        }

        Global.Inst.SceneControl.m_nLoadCount = preLoadingCount + 1;

        // Raising IsLoading makes any other start coroutine wait in its loop until this chain
        // finishes or fails.
        IsLoading = true;

        if (!GlobalCamera.Inst.IsShowIndicator())
            GlobalCamera.Inst.ShowIndicator(true, new RectOffset(), 30f, GlobalCamera.LoadingType.RaceTrack);

        yield return null;

        QuickMenu goQuickMenu = FindObjectOfType<QuickMenu>();

        if (goQuickMenu != null)
        {
            goQuickMenu.SettingQuickMenu();
        }

        Global.Inst.Timer.StartSimulatorTime = System.DateTime.Now;

        if (SimulatorData != null)
            SimulatorData.Init();

        // Turns off the current camera control before its owner is destroyed.
        RaceCameraActive(false);

        if (RaceBorder != null)
        {
            // Destroyed immediately rather than at the end of the frame, and the fields are
            // nulled, so SimulatorUILoadComplete can assign fresh instances.
            DestroyImmediate(RaceBorder.gameObject);
            RaceBorder = null;
        }

        if (Paddock != null)
        {
            DestroyImmediate(Paddock.gameObject);
            Paddock = null;
        }

        skipTime = fStartTime;

		// 맵을 가져오는 속도 개선.
		ADDITIVE_SCENE mapScene = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourse;
		// An already loaded map is reactivated. Otherwise every racecourse scene is unloaded
		// first, so older map sets are released before the new one loads.
		if( Global.Inst.SceneControl.SceneData[(int)mapScene].LoadState == LOAD_STATE.LOADED )
		{
			Global.Inst.SceneControl.ActiveAdditiveLevel( mapScene, false );
		}
		else
		{
			UnloadAllRacecourse();
		}		
		
        // The "Race" tag passed here travels through every callback in the chain and selects the
        // Race prefab at the end.
        Global.Inst.SceneControl.LoadLevelAdditiveAsync(Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourse, true, gameObject, "MapLoadComplete", "Race", true, 1, 6);
    }

    /// <summary>
    /// Runs after the Race prefab is created. With a non-zero skip time, RaceStartLoadComplete is
    /// not raised here.
    /// </summary>
    void SimulatorLoadComplete()
    {
        if (RaceBorder != null)
        {
            RaceBorder.LoadComplete();
        }

        if (Global.Inst.RaceInfo.SkipTime == 0)
        {
            Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceStartLoadComplete);
        }
    }

    /// <summary>
    /// RaceBorder takes priority; the paddock camera is changed only when no border exists.
    /// </summary>
    public void RaceCameraActive(bool bActive)
    {
        if (RaceBorder != null)
        {
            if (RaceBorder.raceCameraControl != null)
                RaceBorder.raceCameraControl.IsActiveCam = bActive;
        }
        else if (Paddock != null)
        {
            if (Paddock.raceCameraControl != null)
                Paddock.raceCameraControl.IsActiveCam = bActive;
        }
    }

    public void SetPaddock(Paddock paddock)
    {
        Paddock = paddock;
    }

    /// <summary>
    /// Sends the play-state time log, then runs the paddock load as a coroutine.
    /// </summary>
    public void StartPaddock(bool bIntro)
    {
        Singleton<ServerLog>.Inst.SendPlayStateTimeLog();
        StartCoroutine(OnStartPaddock(bIntro));
    }

    private IEnumerator OnStartPaddock(bool bIntro)
    {
        if (Global.Inst.RaceInfo.RaceTrackScene != null)
        {
            Global.Inst.RaceInfo.RaceTrackScene.ShowBG();
        }

        int preLoadingCount = Global.Inst.SceneControl.m_nLoadCount;
        while (IsLoading || Global.Inst.SceneControl.SceneChange != SCENE.NOT) yield return null;

        if (Global.Inst.SceneControl.m_CurScene != SCENE.RaceTrackScene)
        {
            yield break;
        }

        // Set only after the wait and scene check succeed.
        intro = bIntro;

        Global.Inst.SceneControl.m_nLoadCount = preLoadingCount + 1;

        IsLoading = true;

        if (SimulatorData != null)
            SimulatorData.Init();

        RaceCameraActive(false);

        if (RaceBorder != null)
        {
            DestroyImmediate(RaceBorder.gameObject);
            RaceBorder = null;
        }

        if (Paddock != null)
        {
            DestroyImmediate(Paddock.gameObject);
            Paddock = null;
        }
                
        // 맵을 가져오는 속도 개선.
        ADDITIVE_SCENE mapScene = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).paddock;
        // An already loaded paddock map shows the RaceTrack indicator and is reactivated.
        // Otherwise the RaceTrack_Change indicator is shown and all racecourse scenes are unloaded
        // before loading.
        if (Global.Inst.SceneControl.SceneData[(int)mapScene].LoadState == LOAD_STATE.LOADED)
        {
            if (!GlobalCamera.Inst.IsShowIndicator())
                GlobalCamera.Inst.ShowIndicator(true, new RectOffset(), 30f, GlobalCamera.LoadingType.RaceTrack);

            Global.Inst.SceneControl.ActiveAdditiveLevel(mapScene, false);
        }
        else
        {
            if (!GlobalCamera.Inst.IsShowIndicator())
                GlobalCamera.Inst.ShowIndicator(true, new RectOffset(), 30f, GlobalCamera.LoadingType.RaceTrack_Change);

            UnloadAllRacecourse();
        }

        yield return null;

        QuickMenu goQuickMenu = FindObjectOfType<QuickMenu>();

        if (goQuickMenu != null)
        {
            goQuickMenu.SettingQuickMenu();
        }

        // Same chain as the race load, tagged "Paddock" so the last step creates the Paddock
        // prefab.
        Global.Inst.SceneControl.LoadLevelAdditiveAsync(mapScene, true, gameObject, "MapLoadComplete", "Paddock", true, 1, 6);
    }

    void PaddockLoadComplete()
    {
        if (Paddock != null)
        {
            Paddock.LoadComplete();
        }
    }

    /// <summary>
    /// graphicsMemorySize is in megabytes. Devices with 1000 MB or less skip the nature layer and
    /// go straight to the variation step, as do tags other than Race and Paddock. When the needed
    /// nature scene is not loaded, every nature scene is unloaded before it loads.
    /// </summary>
    private void MapLoadComplete(object argValue)
    {
        if ((string)argValue == "error")
        {
            IsLoading = false;
            Global.Inst.SceneControl.GoToPrevScene();
        }
        else
        {
            if (SystemInfo.graphicsMemorySize > 1000)
            {
                if (argValue.ToString() == "Race")
                {
					ADDITIVE_SCENE sceneData = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourseNature;
					if( Global.Inst.SceneControl.SceneData[(int)sceneData].LoadState != LOAD_STATE.LOADED )
					{
						UnloadNatureRacecourse();
					}
                    Global.Inst.SceneControl.LoadLevelAdditiveAsync(Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourseNature, false, gameObject, "NatureLoadComplete", argValue, true, 2, 6);
                }
                else if (argValue.ToString() == "Paddock")
                {
					ADDITIVE_SCENE sceneData = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).paddockNature;
					if( Global.Inst.SceneControl.SceneData[(int)sceneData].LoadState != LOAD_STATE.LOADED )
					{
						UnloadNatureRacecourse();
					}					
                    Global.Inst.SceneControl.LoadLevelAdditiveAsync(Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).paddockNature, false, gameObject, "NatureLoadComplete", argValue, true, 2, 6);
                }
                else
                {
                    NatureLoadComplete(argValue);
                }
            }
            else
            {
                NatureLoadComplete(argValue);
            }
        }
    }

    /// <summary>
    /// Loads the variation layer for the tag, first unloading all variation scenes when the checked
    /// scene is not loaded. Other tags pass directly to the variation callback.
    /// </summary>
    private void NatureLoadComplete(object argValue)
    {
        if ((string)argValue == "error")
        {
            IsLoading = false;
            Global.Inst.SceneControl.GoToPrevScene();
        }
        else
        {
            if (argValue.ToString() == "Race")
            {
				ADDITIVE_SCENE sceneData = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourseVariation;
				if( Global.Inst.SceneControl.SceneData[(int)sceneData].LoadState != LOAD_STATE.LOADED )
				{
					UnloadVariationRacecourse();
				}					
                Global.Inst.SceneControl.LoadLevelAdditiveAsync(Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourseVariation, false, gameObject, "VariationLoadComplete", argValue, true, 3, 7);
            }
            else if (argValue.ToString() == "Paddock")
            {
				ADDITIVE_SCENE sceneData = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourseVariation;
				if( Global.Inst.SceneControl.SceneData[(int)sceneData].LoadState != LOAD_STATE.LOADED )
				{
					UnloadVariationRacecourse();
				}					
                Global.Inst.SceneControl.LoadLevelAdditiveAsync(Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).paddockVariation, false, gameObject, "VariationLoadComplete", argValue, true, 3, 6);
            }
            else
            {
                VariationLoadComplete(argValue);
            }
        }
    }

    /// <summary>
    /// The track scene does not depend on the tag: a non-zero use_fence loads Track01, and zero
    /// loads TrackStraight.
    /// </summary>
    private void VariationLoadComplete(object argValue)
    {
        if ((string)argValue == "error")
        {
            IsLoading = false;
            Global.Inst.SceneControl.GoToPrevScene();
        }
        else
        {
            if (Global.Inst.Starter.use_fence != 0)
            {
                Global.Inst.SceneControl.LoadLevelAdditiveAsync(ADDITIVE_SCENE.Track01, false, gameObject, "TrackLoadComplete", argValue, true, 4, 6);
            }
            else
            {
                Global.Inst.SceneControl.LoadLevelAdditiveAsync(ADDITIVE_SCENE.TrackStraight, false, gameObject, "TrackLoadComplete", argValue, true, 4, 6);
            }
        }
    }

    /// <summary>
    /// On success, loads the camera-data scene, the last additive load of the chain.
    /// </summary>
    void TrackLoadComplete(object argValue)
    {
        if ((string)argValue == "error")
        {
            IsLoading = false;
            Global.Inst.SceneControl.GoToPrevScene();
        }
        else
        {
            Global.Inst.SceneControl.LoadLevelAdditiveAsync(ADDITIVE_SCENE.CameraData, false, gameObject, "CameraDataLoadComplete", argValue, true, 5, 6);
        }
    }

    /// <summary>
    /// Finishes without another load by calling SimulatorUILoadComplete directly.
    /// </summary>
    void CameraDataLoadComplete(object argValue)
    {
        if ((string)argValue == "error")
        {
            IsLoading = false;
            Global.Inst.SceneControl.GoToPrevScene();
        }
        else
        {
            SimulatorUILoadComplete(argValue);
        }
    }

    /// <summary>
    /// Activates the simulator UI scene and creates the prefab that matches the tag. If no
    /// "Simulator" object exists, the prefab stays at the scene root. Tags other than Race and
    /// Paddock create nothing.
    /// </summary>
    private void SimulatorUILoadComplete(object argValue)
    {
        if ((string)argValue == "error")
        {
            IsLoading = false;
            Global.Inst.SceneControl.GoToPrevScene();
        }
        else
        {
            Global.Inst.SceneControl.ActiveAdditiveLevel(ADDITIVE_SCENE.SimulatorUI, true);

            GameObject goSimulator = GameObject.Find("Simulator");

            if (argValue.ToString() == "Race")
            {
                RaceBorder = Instantiate(Resources.Load("Race", typeof(RaceBorder))) as RaceBorder;

                if (goSimulator != null)
                {
                    RaceBorder.transform.parent = goSimulator.transform;
                }

                SimulatorLoadComplete();
            }
            else if (argValue.ToString() == "Paddock")
            {
                Paddock = Instantiate(Resources.Load("Paddock", typeof(Paddock))) as Paddock;

                if (goSimulator != null)
                {
                    Paddock.transform.parent = goSimulator.transform;
                }

                PaddockLoadComplete();
            }
        }
    }

    /// <summary>
    /// Replaces the border with a new Race prefab. Unlike the load chain, this does not parent it
    /// under "Simulator" or call LoadComplete.
    /// </summary>
    public void ReloadRace()
    {
        if (RaceBorder != null)
        {
            DestroyImmediate(RaceBorder.gameObject);
        }

        RaceBorder = Instantiate(Resources.Load("Race", typeof(RaceBorder))) as RaceBorder;
    }

    /// <summary>
    /// The water ratio is truncated to an int before comparing. For example, 14.9 becomes 14 and
    /// gives CLOUDY, 15 gives RAINY and 10 gives SUNNY.
    /// </summary>
    public WEATHER_TYPE GetCurrentWeatherType()
    {
        int nWater = (int)Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio;

        if (nWater > 14)
        {
            return WEATHER_TYPE.RAINY;
        }
        else if (nWater > 10)
        {
            return WEATHER_TYPE.CLOUDY;
        }
        else
        {
            return WEATHER_TYPE.SUNNY;
        }
    }
    #region 크리스마스

    /// <summary>
    /// 64 entries: values 0 to 11 appear five times each and 12 appears four times.
    /// </summary>
    private int[] raceCycle = new int[]
	{
		0, 0, 0, 0, 0,
		1, 1, 1, 1, 1,
		2, 2, 2, 2, 2, 
		3, 3, 3, 3, 3,
		4, 4, 4, 4, 4,
		5, 5, 5, 5, 5,
		6, 6, 6, 6, 6,
		7, 7, 7, 7, 7,
		8, 8, 8, 8, 8,
		9, 9, 9, 9, 9,
		10, 10, 10, 10, 10,
		11, 11, 11, 11, 11,
		12, 12, 12, 12
	};

    public int GetTotalRaceCycle()
    {
        return raceCycle.Length;
    }

    /// <summary>
    /// Maps the main race order onto the table, wrapping every 64 races. For example, order 1 gives
    /// index 0 and value 0, order 6 gives index 5 and value 1, order 64 gives index 63 and value
    /// 12, and order 65 wraps to index 0. Orders of zero or less return the first entry.
    /// </summary>
    public int GetCurrentRaceCycle()
    {
        if (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder <= 0)
        {
            return raceCycle[0];
        }
        int nIndex = (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder - 1) % raceCycle.Length;
        return raceCycle[nIndex];
    }
    #endregion

    #region Hangame 관람 정보
    ///////////////////////////////////////////////////////////////
    public void ParseStreamData(Stream stream, ref HorseRace_NewRaceInfo raceInfo, out List<StreamData> listStreamData)
    {
        // The layout is a 16-byte header of four ints, then two floats for the 3x window, then
        // frames until the stream ends. Each frame holds two 4-byte floats plus 19 bytes per
        // horse. bitChkSize counts the bytes consumed and drives the frame loop.
        BinaryReader reader = new BinaryReader(stream);

        // 비트 크기를 체크한다.
        int bitChkSize = 0;

        // Stream의 크기를 가져온다.
        int streamSize = (int)reader.BaseStream.Length;

        // 거리를 가져온다.
        raceInfo.clRaceInfo.nDistance = reader.ReadInt32();
        bitChkSize += 4;

        // 수분을 가져온다.
        raceInfo.clRaceInfo.fWaterContentRatio = (float)reader.ReadInt32();
        bitChkSize += 4;

        // RandomSeed
        raceInfo.clRaceInfo.nRandomSeed = reader.ReadInt32();
        bitChkSize += 4;

        // 말 수
        raceInfo.nHorseCount = reader.ReadInt32();
        bitChkSize += 4;

        // 말 한 마리당 기록 크기(19바이트)로 남은 Stream에 들어갈 수 있는지 확인한다.
        long horseCount = (long)raceInfo.nHorseCount;
        // The horse records must fit after the 16-byte header. With a 100-byte stream, 4 horses
        // need 76 bytes, which fits within 84, while 5 horses need 95 and are rejected. Negative
        // counts are rejected too, and the long arithmetic keeps the multiplication from
        // overflowing.
        if (horseCount < 0 || horseCount * 19L > (long)streamSize - bitChkSize)
        {
            throw new InvalidDataException("Invalid horse count in race stream.");
        }

        // 3X시작 시간
        speed3xStartTime = reader.ReadSingle();
        bitChkSize += 4;

        // 3X종료 시간
        speed3xEndTime = reader.ReadSingle();
        bitChkSize += 4;

        listStreamData = new List<StreamData>();
        listStreamData.Clear();

        // Reads whole frames while bytes remain. If the last frame is cut short, BinaryReader
        // throws EndOfStreamException.
        while (bitChkSize < streamSize)
        {
            StreamData streamData = new StreamData();

            // 현재 시간
            streamData.time = reader.ReadSingle();
            bitChkSize += 4;

            // 현재 시간
            streamData.time = reader.ReadSingle();
            bitChkSize += 4;

            // Sized from the header count, so every frame holds one entry per horse.
            streamData.playerData = new StreamData.PlayerData[raceInfo.nHorseCount];

            for (int i = 0; i < raceInfo.nHorseCount; ++i)
            {
                // X 좌표
                streamData.playerData[i].x = reader.ReadSingle();
                bitChkSize += 4;

                // Z 좌표
                streamData.playerData[i].z = reader.ReadSingle();
                bitChkSize += 4;

                // 현재 바퀴 수
                streamData.playerData[i].distance = reader.ReadSingle();
                bitChkSize += 4;

                // Center 기준 좌, 우 Off Set 값
                streamData.playerData[i].centerTF = reader.ReadSingle();
                bitChkSize += 4;

                // 전략결과
                streamData.playerData[i].strategy = reader.ReadSByte();
                bitChkSize += 1;

                // 전략에 따른 Off Set 값
                streamData.playerData[i].offset = reader.ReadInt16() / 1000f;
                bitChkSize += 2;
            }

            listStreamData.Add(streamData);
        }
    }
    ///////////////////////////////////////////////////////////////
    #endregion
}
