/*
 * Runs a scripted, step-by-step tutorial overlay for the lobby, race track, carrot box and carrot
 * farm scenes, kept as a single instance reached through Inst. Each step is a coroutine whose name
 * is built from the current scene and the step counter. NextStep, NextStepBetType and PrevStep
 * stop the running step by that name, change the counter and start the step with the new name. In
 * the race track scene the first step stages a whole race in the shared GlobalData singleton from
 * the tutorial answer data: a race result, betting results, sync data and sample bets. Before
 * adding the sample bets it saves a copy of the player's real bets, which RevertUserBettingInfo
 * later puts back. Typewriter-finished delegates and the Show helpers move the highlighted touch
 * region, and the _bForceNext flag makes plain NextStep calls in the race track scene wait until a
 * forced call clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Step coroutines are started by name through StartCoroutine(string), and typewriter callbacks
/// reach the Show methods through EventDelegate method names. Renaming any Step coroutine or any
/// callback target therefore breaks the lookup.
/// </summary>
public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Step counter within the current scene, combined with the scene name by CurrentStepname to
    /// pick the running coroutine. In this class it changes only through NextStep, NextStepBetType
    /// and PrevStep, and through the reset to 0 in OnClickTutorialStop.
    /// </summary>
    private int _nStep;
    public int _nPrevActiveType;
    public int _nActiveType;
    /// <summary>
    /// Lane numbers of the first four finishers, filled by RaceTrackSceneStep0 from the ranking.
    /// They are 1-based and index clHorseInfo and clJockeyInfo after subtracting one.
    /// </summary>
    public int _nFirstHorseNum;
    public int _nSecondHorseNum;
    public int _nThirdHorseNum;
    public int _nFourthHorseNum;
    /// <summary>
    /// Text panels; each can run a typewriter effect whose finished callback the steps swap between
    /// a Show method and the panel's own next-button animation.
    /// </summary>
    public TutorialBasic _tutoBottomBasic;
    public TutorialCharacter _tutoCharacterRight;
    public TutorialTouchRegion _tutoTouchRegion;
    public TutorialBasic _tutoTopBasic;
    public TutorialCharacter _tutoCharacterLeft;
    /// <summary>
    /// Switched on while tutorial text is shown and off by every Show helper, so the highlighted
    /// target can take the player's tap.
    /// </summary>
    public GameObject _goProtectClick;
    [SerializeField]
    private GameObject _tutoSkip;
    [SerializeField]
    private GameObject _tutoIng;
    [SerializeField]
    private GameObject _tutoIng_Race;
    [SerializeField]
    private UISprite _spriteResultRankRegion;
    [SerializeField]
    private UISprite _spriteBG;
    /// <summary>
    /// True when the winning lane number is even; it picks the odd/even result index reported in
    /// RaceTrackSceneStep0.
    /// </summary>
    private bool _bEven;
    private string _strOddEven;
    /// <summary>
    /// Zero-based high/low group of the winning lane (A is 0), reported 1-based in ResultInfoHL;
    /// _strHighLow holds the matching letter.
    /// </summary>
    private int _nHighLow;
    private string _strHighLow;
    private int _nJackpotNum;
    /// <summary>
    /// Set by most Show helpers and some race track steps. While it is set, a non-forced NextStep
    /// or NextStepBetType in the race track scene returns without advancing.
    /// </summary>
    private bool _bForceNext;
    /// <summary>
    /// The one registered instance, set by Create and cleared by Destroy or OnDestroy.
    /// </summary>
    protected static Tutorial s_instance;
    public static Tutorial Inst
    {
        get
        {
            return s_instance;
        }
    }
    /// <summary>
    /// Spare widget that ShowWinShow and ShowRaceResultBtn re-anchor around a button found at
    /// runtime before highlighting it.
    /// </summary>
    [SerializeField]
    protected UIWidget _widgetTouchRegion;
    [SerializeField]
    protected UITexture _texCharacterLeft;
    [SerializeField]
    protected UITexture _texCharacterRight;
    private int _nEndStep = 1;
    /// <summary>
    /// Lane numbers of the top four finishers sorted ascending; RaceTrackSceneStep0 appends to it
    /// without clearing it first.
    /// </summary>
    private List<int> _listCloserHorseIdx = new List<int>();
    /// <summary>
    /// Tickets used for the tutorial bet and for the staged earnings. It is 10 unless the channel
    /// level changes it in RaceTrackSceneStep0.
    /// </summary>
    private int _nBetTicketCount = 10; 
    /// <summary>
    /// Step at which NextStep stops advancing in the race track scene, forced or not; only
    /// NextStepBetType moves past it.
    /// </summary>
    private int _nBetTypeStep = 66;
    /// <summary>
    /// Copy of the player's real bets, taken in RaceTrackSceneStep0 before sample bets are added,
    /// and written back by RevertUserBettingInfo.
    /// </summary>
    private List<HorseRace_BettingInfo> _vecUserBettingInfo = new List<HorseRace_BettingInfo>();
    
    public static Tutorial Create()
    {
        if (null == s_instance)
        {
            // Loads the prefab under the UI root on the first call. A call while an instance
            // exists fails the assert and returns the existing one.
            s_instance = MibeRel.Instantiate_UIRoot<Tutorial>("Prefabs/Tutorial");
        }
        else
        {
            CAssert.Test(false);
        }
        return s_instance;
    }

    public static void Destroy()
    {
        if (null != s_instance)
        {
            // Unity defers object destruction to the end of the frame, so s_instance is cleared at
            // once to let Create build a new instance in the same frame.
            Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    protected void OnDestroy()
    {
        // Clears the static only while this object is still the registered instance, so destroying
        // a stale copy cannot unregister a newer one.
        if (this == s_instance)
        {
            s_instance = null;
        }
    }

    /// <summary>
    /// Reactivates the object, hides all five text panels and resumes at the current _nStep, which
    /// this method does not reset.
    /// </summary>
    public void StartTutorial()
    {
        gameObject.SetActive(true);
        _tutoBottomBasic.gameObject.SetActive(false);
        _tutoCharacterRight.gameObject.SetActive(false);
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoTopBasic.gameObject.SetActive(false);
        _tutoCharacterLeft.gameObject.SetActive(false);

        if (Global.Inst.SceneControl.m_CurScene == SCENE.CarrotBoxScene)
        {
            // In the carrot box scene, completion is stored as soon as the tutorial starts, not
            // when it ends.
            Global.Inst.SetCarrotBoxTutorialCompletePrefs(true);
        }
        StartCoroutine(CurrentStepname());
    }

    public void Start()
    {
     
    }

    public void OnClickTutorialContinue()
    {

    }

    public void OnClickTutorialStop()
    {
        Global.Inst.SendInflowLog_ForFirstRun(1, 13, "Tutor_end", "Skip", 0);
        // The running step must be stopped by name before _nStep is reset; in the other order the
        // step-0 name would be stopped and the running step would keep going.
        StopCoroutine(CurrentStepname());
        Clear();
        // A skipped tutorial is stored as complete, exactly as a finished one is in
        // RaceTrackSceneStep15.
        Global.Inst.SetTutorialCompletePrefs(true);
        _nStep = 0;
        RevertUserBettingInfo();
    }

    /// <summary>
    /// Hides every panel and overlay, including the skip and in-progress markers, the protect-click
    /// layer and the background. It does not stop coroutines or change the step counter.
    /// </summary>
    public void Clear()
    {
        _tutoBottomBasic.gameObject.SetActive(false);
        _tutoCharacterRight.gameObject.SetActive(false);
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoTopBasic.gameObject.SetActive(false);
        _tutoCharacterLeft.gameObject.SetActive(false);
        _tutoSkip.SetActive(false);
        _tutoIng.SetActive(false);
        _tutoIng_Race.SetActive(false);

        _goProtectClick.SetActive(false);
        _spriteBG.gameObject.SetActive(false);
    }

    #region Event
    public void OnClickSkip()
    {
        ShowSkipMsgBox();
    }
    #endregion

    public int CurretStep()
    {
        return _nStep;
    }

    /// <summary>
    /// Example: RaceTrackScene at step 3 gives "RaceTrackSceneStep3". The string has to match a
    /// step coroutine's name exactly for StartCoroutine and StopCoroutine to find it.
    /// </summary>
    public string CurrentStepname()
    {
        string strName = Global.Inst.SceneControl.m_CurScene.ToString() + "Step";
        return strName + _nStep;
    }

    /// <summary>
    /// Same as NextStep but without the _nBetTypeStep guard, so this is the only way past that step
    /// in the race track scene.
    /// </summary>
    public void NextStepBetType(bool bForce = false)
    {
        if (Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            // In the race track scene a non-forced call returns while _bForceNext is set. Any call
            // that gets past this check clears the flag.
            if (false == bForce && _bForceNext)
            {
                return;
            }
            _bForceNext = false;
        }
        // Clears NGUI's selected object before the step changes.
        UICamera.selectedObject = null;
        // Stop has to use the name built from the old counter, so it must come before the
        // increment; StopCoroutine(string) only stops coroutines that were started by name.
        StopCoroutine(CurrentStepname());
        _nStep++;
        StartCoroutine(CurrentStepname());
    }

    public void NextStep(bool bForce = false)
    {
        if (Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            if (false == bForce && _bForceNext)
            {
                return;
            }
            _bForceNext = false;
            // The flag is already cleared here, so a call at step 66 still clears _bForceNext even
            // though it does not advance.
            if (CurretStep() == _nBetTypeStep)
            {
                return;
            }
        }
        UICamera.selectedObject = null;
        StopCoroutine(CurrentStepname());
        _nStep++;
        StartCoroutine(CurrentStepname());
 
    }

    /// <summary>
    /// Steps back without the race-track _bForceNext check.
    /// </summary>
    public void PrevStep()
    {
        UICamera.selectedObject = null;
        StopCoroutine(CurrentStepname());
        _nStep--;
        StartCoroutine(CurrentStepname());
    }

    /// <summary>
    /// Every listed scene does the same non-forced NextStep; in any other scene the click does
    /// nothing.
    /// </summary>
    public void OnClickNext()
    {
        if(Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene)
        {
            NextStep();
        }
        else if(Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            NextStep();
        }
        else if (Global.Inst.SceneControl.m_CurScene == SCENE.CarrotBoxScene)
        {
            NextStep();
        }
        else if (Global.Inst.SceneControl.m_CurScene == SCENE.CarrotFarmScene)
        {
            NextStep();
        }
    }

    #region Scene

    #region LobbyScene
    /// <summary>
    /// Greets the player by nickname through the left character and turns on the skip button.
    /// </summary>
    IEnumerator LobbySceneStep0()
    {
        Global.Inst.SendInflowLog_ForFirstRun(1, 12, "Tutor_start", "New", 0);

        _goProtectClick.SetActive(true);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text101"), Singleton<GlobalData>.Inst.GetMyNickname());
        _tutoCharacterLeft.SetLabelContent(str);
        _tutoCharacterLeft.gameObject.SetActive(true);
        _tutoCharacterLeft.Show(true);
        _spriteBG.gameObject.SetActive(true);
      
        _tutoSkip.SetActive(true);
        // Like every step that loops, it yields once per frame forever, so it stays running under
        // its name until a step change stops it.
        while (true)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Hides the greeting and loads the race track scene.
    /// </summary>
    IEnumerator LobbySceneStep1()
    {
        _tutoCharacterLeft.gameObject.SetActive(false);
        Global.Inst.SceneControl.GoToScene(SCENE.RaceTrackScene);
        while (true)
        {
            yield return null;
        }
    }
    #endregion

    #region RaceTrackScene
    /// <summary>
    /// Stages the whole tutorial race from the tutorial answer data in GlobalData, then starts the
    /// paddock with betting open.
    /// </summary>
    IEnumerator RaceTrackSceneStep0()
    {
        // Hides paddock horse and jockey info only if a simulator UI already exists.
        if (null != Global.Inst.RaceInfo.SimUI)
        {
            Global.Inst.RaceInfo.SimUI.paddockUI.ShowHorseJockeyInfo(false);
        }
        Global.Inst.SendInflowLog_ForFirstRun(1, 12, "Tutor_01enterrace", string.Empty, 0);
        _goProtectClick.SetActive(true);
        _spriteBG.gameObject.SetActive(false);
        // A new race result replaces any previous one. Its race number, order and total time come
        // from the tutorial answer, and its state is set to 3.
        Singleton<GlobalData>.Inst._raceResult = new Cmd_HorseRace_RaceResult_Sig();
        Singleton<GlobalData>.Inst._raceResult.llRaceNo = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clRaceInfo.i64RaceSeq;
        Singleton<GlobalData>.Inst._raceResult.nRaceOrder = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nRaceOrder;
        Singleton<GlobalData>.Inst._raceResult.nState = 3;
        Singleton<GlobalData>.Inst._raceResult.llTotalTm = Singleton<GlobalData>.Inst._tutorial1Ans.llWinHorseRecord;
        // Position i (0-based) gets rank i+1 and lane nRanking[i], and that lane's record and
        // distance gap are read at index lane minus one. Example: if nRanking starts 5, 2, 7, 1,
        // then the winner is lane 5, its data comes from clHorseInfo[4], and the four stored lanes
        // are 5, 2, 7, 1.
        for (int i = 0; i < Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nHorseCount; i++)
        {
            int nLaneNo = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clRaceInfo.nRanking[i];
            Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[i].nLaneNumber = nLaneNo;
            Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[i].nRank = i + 1;
            Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[i].fRecord = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[nLaneNo - 1].fRecord;
            Singleton<GlobalData>.Inst._raceResult.WinnerHorseInfo[i].fDiffDist = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[nLaneNo - 1].fDiffDist;
            if (i == 0)
            {
                _nFirstHorseNum = nLaneNo;
            }
            else if (i == 1)
            {
                _nSecondHorseNum = nLaneNo;
            }
            else if (i == 2)
            {
                _nThirdHorseNum = nLaneNo;
            }
            else if (i == 3)
            {
                _nFourthHorseNum = nLaneNo;
            }
        }

        // Eight horses split into pairs of lanes: 1-2 A, 3-4 B, 5-6 C, 7-8 D. Any other count uses
        // threes: 1-3 A, 4-6 B, 7-9 C. Example: with eight horses, winner lane 5 reaches the third
        // branch, giving _nHighLow 2 and "C". A lane that matches no branch leaves both fields
        // unchanged.
        if (Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nHorseCount == 8)
        {
            if (_nFirstHorseNum < 3)
            {
                _nHighLow = 0;
                _strHighLow = "A";
            }
            else if (_nFirstHorseNum < 5)
            {
                _nHighLow = 1;
                _strHighLow = "B";
            }
            else if (_nFirstHorseNum < 7)
            {
                _nHighLow = 2;
                _strHighLow = "C";
            }
            else if (_nFirstHorseNum < 9)
            {
                _nHighLow = 3;
                _strHighLow = "D";
            }
        }
        else
        {
            if (_nFirstHorseNum < 4)
            {
                _nHighLow = 0;
                _strHighLow = "A";
            }
            else if (_nFirstHorseNum < 7)
            {
                _nHighLow = 1;
                _strHighLow = "B";
            }
            else if (_nFirstHorseNum < 10)
            {
                _nHighLow = 2;
                _strHighLow = "C";
            }
        }
        // Removes style 3 from every horse before the top four receive it below, so this loop has
        // to stay ahead of those assignments.
        for (int i = 0; i < Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nHorseCount; i++)
        {
            if(Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[i].nStyle == 3)
            {
                Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[i].nStyle = 1;
            }
        }
        // Channel levels 1, 2 and 3 set 5, 25 and 100 tickets. Any other level keeps the current
        // value, which is 10 on a new instance.
        if (Singleton<GlobalData>.Inst.GetChannelLevel() == 1)
        {
            _nBetTicketCount = 5;
        }
        else if (Singleton<GlobalData>.Inst.GetChannelLevel() == 2)
        {
            _nBetTicketCount = 25;
        }
        else if (Singleton<GlobalData>.Inst.GetChannelLevel() == 3)
        {
            _nBetTicketCount = 100;
        }

        // The top four finishers get style 3 and conditions 5, 5, 3 and 1. The first two also get
        // jockey styles 2 and 1.
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nFirstHorseNum - 1].nStyle = 3;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nFirstHorseNum - 1].nCondition = 5;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clJockeyInfo[_nFirstHorseNum - 1].nStyle = 2;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nSecondHorseNum - 1].nStyle = 3;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nSecondHorseNum - 1].nCondition = 5;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clJockeyInfo[_nSecondHorseNum - 1].nStyle = 1;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nThirdHorseNum - 1].nStyle = 3;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nThirdHorseNum - 1].nCondition = 3;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nFourthHorseNum - 1].nStyle = 3;
        Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.clHorseInfo[_nFourthHorseNum - 1].nCondition = 1;
      
        // Makes the tutorial race the only race and both the viewed and main one, then notifies
        // listeners of both race-info updates.
        Global.Inst.RaceInfo._nCurViewRaceOrder = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nRaceOrder;
        Global.Inst.RaceInfo._nCurMainRaceOrder = Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nRaceOrder;
        Global.Inst.RaceInfo._listRaceInfo.Clear();
        Global.Inst.RaceInfo._listRaceInfo.Add(Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo);
        Global.Inst.RaceInfo.SetCollectionHorseData();
        Singleton<GlobalData>.Inst.SetRaceInfoRank();
        Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceInfo);
        Global.Inst.UpdateDelegate(UPDATE_TYPE.NewRaceInfo);


        // Fakes a betting result as if it had already arrived. Earnings scale with the ticket
        // count: channel level 2 gives 2000 × 25 = 50000 for the total, the odd/even payout and
        // the top winner entry.
        Singleton<GlobalData>.Inst._bReceiveBettingResult = true;
        Singleton<GlobalData>.Inst._bettingResult = new Cmd_HorseRace_BettingResult_Sig();
        Singleton<GlobalData>.Inst._bettingResult.llTotalMoney = 60000;
        Singleton<GlobalData>.Inst._bettingResult.llTotalEarnMoney = 2000 * _nBetTicketCount;

        Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.llBetCount = 10;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.fDistributionRatio = 2;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.llEarnMoney = 2000 * _nBetTicketCount;

        // The odd/even result index is 2 for an even winning lane and 1 for an odd one. Lane 5
        // gives 1, which matches the bet RaceTrackSceneStep6 places.
        _bEven = (_nFirstHorseNum % 2 == 0);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.nHorseNo1 = (_bEven ? 2 : 1);
     
        // The player is added as an odd/even top winner with the same earnings as the payout
        // above.
        HorseRace_TopWinInfoNickName topWinnerNickName = new HorseRace_TopWinInfoNickName();
        topWinnerNickName.llEarnMoney = 2000 * _nBetTicketCount;
        topWinnerNickName.strNick = Singleton<GlobalData>.Inst.GetMyNickname();
        Singleton<GlobalData>.Inst._raceResult.vecTopWinInfoOE.Add(topWinnerNickName);

        Singleton<GlobalData>.Inst._bettingResult.ResultInfoHL.llBetCount = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoHL.fDistributionRatio = 9;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoHL.llEarnMoney = 0;
        // The high/low result is 1-based, so group C (_nHighLow 2) is reported as 3.
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoHL.nHorseNo1 = _nHighLow + 1;

        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.llBetCount = 0;
        // The remaining result types carry the top lanes with zero bets and zero earnings, each
        // with a random float ratio between 0 and 10.
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.fDistributionRatio = UnityEngine.Random.Range(0f, 10f);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.llEarnMoney = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.nHorseNo1 = _nFirstHorseNum;

        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.llBetCount = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.fDistributionRatio = UnityEngine.Random.Range(0f, 10f);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.llEarnMoney = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.nHorseNo1 = _nFirstHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.nHorseNo2 = _nSecondHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoW.nHorseNo3 = _nThirdHorseNum;

        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP1.llBetCount = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP1.fDistributionRatio = UnityEngine.Random.Range(0f, 10f);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP1.llEarnMoney = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP1.nHorseNo1 = _nFirstHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP1.nHorseNo2 = _nSecondHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP1.nHorseNo3 = _nThirdHorseNum;

        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP2.llBetCount = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP2.fDistributionRatio = UnityEngine.Random.Range(0f, 10f);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP2.llEarnMoney = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP2.nHorseNo1 = _nFirstHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP2.nHorseNo2 = _nSecondHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP2.nHorseNo3 = _nThirdHorseNum;
      
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP3.llBetCount = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP3.fDistributionRatio = UnityEngine.Random.Range(0f, 10f);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP3.llEarnMoney = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP3.nHorseNo1 = _nFirstHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP3.nHorseNo2 = _nSecondHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoP3.nHorseNo3 = _nThirdHorseNum;
       
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoQ.llBetCount = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoQ.fDistributionRatio = UnityEngine.Random.Range(0f, 10f);
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoQ.llEarnMoney = 0;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoQ.nHorseNo1 = _nFirstHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoQ.nHorseNo2 = _nSecondHorseNum;
        Singleton<GlobalData>.Inst._bettingResult.ResultInfoQ.nHorseNo3 = _nThirdHorseNum;


        // Sorted ascending, so lanes 5, 2, 7, 1 become 1, 2, 5, 7.
        _listCloserHorseIdx.Add(_nFirstHorseNum);
        _listCloserHorseIdx.Add(_nSecondHorseNum);
        _listCloserHorseIdx.Add(_nThirdHorseNum);
        _listCloserHorseIdx.Add(_nFourthHorseNum);
        _listCloserHorseIdx.Sort((int a, int b) =>
        {
            return a.CompareTo(b);
        });

        // Saves the player's real bets before sample bets go into the shared list;
        // RevertUserBettingInfo copies them back when the tutorial ends or is skipped.
        _vecUserBettingInfo.Clear();
        for (int i = 0; i < Singleton<GlobalData>.Inst._vecUserBettingInfo.Count; i++)
        {
            _vecUserBettingInfo.Add(Singleton<GlobalData>.Inst._vecUserBettingInfo[i]);
        }
        // Adds five random sample bets. Integer Random.Range excludes its upper bound, so the type
        // is 1 to 4 and the count is 1 to 19. Odd/even and high/low bets always use horse 1; other
        // types pick horse 1 to 3 and a horse from 5 up to one below the horse count.
        // RaceTrackSceneStep3 clears them again.
        for (int i = 0; i < 5; i++ )
        {
            HorseRace_BettingInfo betInfo = new HorseRace_BettingInfo();
            betInfo.nBettingType = UnityEngine.Random.Range(1, 5);
            betInfo.llBetCount = UnityEngine.Random.Range(1, 20);
            if(betInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_ODDEVEN || betInfo.nBettingType == (int)ENUM_BETTING_TYPE.BT_HIGHLOW)
            {
                betInfo.nHorse1 = UnityEngine.Random.Range(1,2);
                betInfo.nHorse2 = 0;
            }
            else
            {
                betInfo.nHorse1 = UnityEngine.Random.Range(1, 4);
                betInfo.nHorse2 = UnityEngine.Random.Range(5, Singleton<GlobalData>.Inst._tutorial1Ans.RaceInfo.nHorseCount);
            }

            Singleton<GlobalData>.Inst._vecUserBettingInfo.Add(betInfo);
        }
        

        // Sync info comes from the tutorial answer, with state 2 and fixed odd/even and high/low
        // pool amounts; RaceTrackSceneStep3 writes the same amounts again.
        Singleton<GlobalData>.Inst._raceSyncInfo = Singleton<GlobalData>.Inst._tutorial1Ans.Race_Base_SyncInfo;
        Singleton<GlobalData>.Inst._raceSyncInfo.nState = 2;
      
        Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[0] = 200;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[1] = 100;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[0] = 300;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[1] = 240;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[2] = 260;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[3] = 430;

        Global.Inst._llBettingRemainTime = 999000;
        Singleton<GlobalData>.Inst._llRemainTicketCountCurRace= 100;
        Global.Inst.RaceInfo.StartPaddock(true);

        _tutoSkip.SetActive(true);
        _tutoIng.SetActive(true);
        _tutoIng_Race.SetActive(false);

        // Hides the booking button during the staged race; RaceTrackSceneStep9 shows it again.
        LobbyRaceInfo lobbyRaceInfo = FindObjectOfType<LobbyRaceInfo>();
        if (null != lobbyRaceInfo)
        {
            lobbyRaceInfo.ShowBookingButton(false);
        }

        while (true)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Shows the right character's text and sets _bForceNext, so only a forced call leaves this
    /// step.
    /// </summary>
    IEnumerator RaceTrackSceneStep1()
    {
        _tutoIng.SetActive(false);
        _tutoSkip.SetActive(true);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text201"));
        _tutoCharacterRight.SetLabelContent(str);
        _tutoCharacterRight.Show(true);
        _bForceNext = true;
        // When the text finishes, EventDelegate calls ShowRaceTrackTouchRegionRaceInfo on this
        // object by its method name.
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowRaceTrackTouchRegionRaceInfo";
        _tutoCharacterRight.SetPlayTypeWriterEffectFinishedDelegate(evtDel, false);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep2()
    {
        _tutoCharacterRight.Show(false);
        // Closes any betting popup and opens the race info panel only when it is not already open.
        Global.Inst.HideBettingPopup();
        if (false == Global.Inst.IsShowRaceInfo())
        {
            Global.Inst.ShowRaceInfo(true, false);
        }
        _tutoCharacterLeft.gameObject.SetActive(false);
        _spriteBG.gameObject.SetActive(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text202"), (_nFirstHorseNum), (_nFirstHorseNum), _strOddEven);
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.Show(true);
        // Highlights the race info left menu as a rectangle region rather than a tap target with
        // an arrow.
        _tutoTouchRegion.ShowRectRegion(RECTREGION_TYPE.RECTREGIONTYPE_RACEINFO_LEFTMENU);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep3()
    {
        // Restores the same fixed pool amounts as RaceTrackSceneStep0 each time this step starts.
        Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[0] = 200;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[1] = 100;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[0] = 300;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[1] = 240;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[2] = 260;
        Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[3] = 430;
        _tutoSkip.SetActive(true);
        // Points every panel's typewriter callback back to its own next-button animation, removing
        // the RaceTrackSceneStep1 callback, before the left character gets ShowRaceInfoBetting.
        ResetPlayTypeWriterEffectFinishedDelegate();
        _spriteBG.gameObject.SetActive(true);
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoTopBasic.Show(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text203"), (_nFirstHorseNum), (_nSecondHorseNum));
        _tutoCharacterLeft.SetLabelContent(str);
        _tutoCharacterLeft.Show(true);
        _bForceNext = true;
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowRaceInfoBetting";
        _tutoCharacterLeft.SetPlayTypeWriterEffectFinishedDelegate(evtDel, false);

        // Empties the shared bet list, sample bets included, so afterwards it holds only the
        // tutorial bet added in RaceTrackSceneStep6.
        Singleton<GlobalData>.Inst._vecUserBettingInfo.Clear();


        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep4()
    {
        // The skip button stays hidden through RaceTrackSceneStep6. When the text finishes,
        // ShowBettingOdd highlights the odd button and sets _bForceNext.
        _tutoSkip.SetActive(false);
        ResetPlayTypeWriterEffectFinishedDelegate();
        _spriteBG.gameObject.SetActive(true);
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoCharacterLeft.gameObject.SetActive(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text204"), (_nFirstHorseNum));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.Show(true);
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowBettingOdd";
        _tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, false);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep5()
    {
        _tutoSkip.SetActive(false);
        ResetPlayTypeWriterEffectFinishedDelegate();
        _spriteBG.gameObject.SetActive(true);
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoCharacterLeft.gameObject.SetActive(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text205"), (_nFirstHorseNum), (_nBetTicketCount));
        _tutoTopBasic.SetLabelContent(str);
        // The ticket region is shown as a rectangle by ShowRectBettingPopupTicket, which leaves
        // _bForceNext unchanged.
        _tutoTopBasic.PlayTypeWriterEffect();
        ShowRectBettingPopupTicket();
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep6()
    {
        // Adds the channel-dependent ticket count to the betting popup, then rebuilds the per-lane
        // "my bet" flags from all false.
        BettingPopup.Inst.OnTutorialTicketAdd(_nBetTicketCount);
        for (int i = 0; i < Global.Inst._bIsMyBettingHorseNo.Length; i++)
        {
            Global.Inst._bIsMyBettingHorseNo[i] = false; 
        }
     
        HorseRace_BettingInfo betInfo = new HorseRace_BettingInfo();
        betInfo.nBettingType = 4;
        betInfo.llBetCount = _nBetTicketCount;
        // Bets type 4 on the winning lane's parity: horse 1 when the lane is odd, 2 when it is
        // even. Lane 5 gives 1.
        betInfo.nHorse1 = (_nFirstHorseNum % 2 == 1 ? 1 : 2);
        Singleton<GlobalData>.Inst._vecUserBettingInfo.Add(betInfo);
        // Marks lanes by index from nHorse1. Horse 1 sets indices 1, 3, 5 and 9, and horse 2 sets
        // 2, 4 and 6, so the flag array must be longer than the highest index used.
        Global.Inst._bIsMyBettingHorseNo[betInfo.nHorse1] = true;
        Global.Inst._bIsMyBettingHorseNo[betInfo.nHorse1 + 2] = true;
        Global.Inst._bIsMyBettingHorseNo[betInfo.nHorse1 + 4] = true;
        if (betInfo.nHorse1 == 1)
        {
            Global.Inst._bIsMyBettingHorseNo[betInfo.nHorse1 + 8] = true;
        }
      
        // Notifies race-sync listeners so the new bet flags are shown.
        Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceSyncInfo);

        _tutoSkip.SetActive(false);
        ResetPlayTypeWriterEffectFinishedDelegate();
        _spriteBG.gameObject.SetActive(true);
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoCharacterLeft.gameObject.SetActive(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text206"));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.PlayTypeWriterEffect();
        ShowRectBettingPopupComplete();
       
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep7()
    {
        // Submits the bet through the popup first, then hides race info and destroys the betting
        // window before StartGame runs the staged race.
        BettingPopup.Inst.OnClickBetting();
        Global.Inst.SendInflowLog_ForFirstRun(1, 12, "Tutor_03betfinish", string.Empty, 0);
        _tutoSkip.SetActive(true);
        ResetPlayTypeWriterEffectFinishedDelegate();
        _spriteBG.gameObject.SetActive(true);
        _tutoTouchRegion.gameObject.SetActive(false);
        Global.Inst.HideRaceInfo();
        BettingMain.Destroy();
        _tutoTopBasic.Hide();
        _tutoIng.SetActive(false);
        _tutoIng_Race.SetActive(false);
        StartGame();
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep8()
    {
        _tutoSkip.SetActive(false);
        ResetPlayTypeWriterEffectFinishedDelegate();
        _spriteBG.gameObject.SetActive(true);
        _tutoTouchRegion.gameObject.SetActive(false);
        // Calling NextStep from inside this coroutine stops it by name and starts
        // RaceTrackSceneStep9. If _bForceNext is still set, the call returns and the tutorial
        // stays on this step.
        NextStep();  // 강제 실행
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep9()
    {
        Global.Inst.SendInflowLog_ForFirstRun(1, 12, "Tutor_04racestart", string.Empty, 0);
        _tutoSkip.SetActive(false);
        string strMapName = string.Empty;
        // nPlace 3 picks the desert course name and 2 the water course name; any other value uses
        // the grassland name.
        if (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace == 3)
        {
            strMapName = Global.Inst.GetLocalizationValue("DesertRacecourse");
        }
        else if (Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace == 2)
        {
            strMapName = Global.Inst.GetLocalizationValue("WaterRacecourse");
        }
        else
        {
            strMapName = Global.Inst.GetLocalizationValue("GrasslandRacecourse");
        }
        string str = string.Format(Global.Inst.GetLocalizationTutorial("Tutorial_Text207"), (strMapName));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.Show(true);

        // Brings back the booking button that RaceTrackSceneStep0 hid.
        LobbyRaceInfo lobbyRaceInfo = FindObjectOfType<LobbyRaceInfo>();
        if (null != lobbyRaceInfo)
        {
            lobbyRaceInfo.ShowBookingButton(true);
        }
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep10()
    {
        _tutoTouchRegion.Hide();
        _tutoTopBasic.gameObject.SetActive(false);
        _spriteBG.gameObject.SetActive(false);

        // Ends the intro camera, then schedules OnClickNext in 5 seconds so the tutorial advances
        // even without a tap.
        Global.Inst.RaceInfo.RaceBorder.ForceTutorialIntroCamEnd();
        Invoke("OnClickNext", 5.0f);
        // Sets an absolute offset of 650 on the bottom anchor of the protect-click widget; nothing
        // in this class sets it back.
        _goProtectClick.GetComponent<UIWidget>().bottomAnchor.absolute = 650;
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep11()
    {
        _tutoIng.SetActive(false);
        _tutoIng_Race.SetActive(true);
        _tutoSkip.SetActive(true);
        // CancelInvoke with no arguments drops every pending Invoke on this behaviour, including
        // the timed OnClickNext from RaceTrackSceneStep10 if the step changed first.
        CancelInvoke();
        ResetPlayTypeWriterEffectFinishedDelegate();
        _tutoTopBasic.Hide();

        while (true)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Replaces the shared bet list with the snapshot from RaceTrackSceneStep0. If that step never
    /// ran, the snapshot is empty and so is the shared list afterwards.
    /// </summary>
    public void RevertUserBettingInfo()
    {
        Singleton<GlobalData>.Inst._vecUserBettingInfo.Clear();
        for (int i = 0; i < _vecUserBettingInfo.Count; i++)
        {
            Singleton<GlobalData>.Inst._vecUserBettingInfo.Add(_vecUserBettingInfo[i]);
        }
    }

    /// <summary>
    /// Replaces any earlier race frames with the tutorial frame data, starts the simulator at time
    /// 0 and announces the race start.
    /// </summary>
    public void StartGame()
    {
        Singleton<GlobalData>.Inst._listRaceFrameData.Clear();
        Singleton<GlobalData>.Inst.SetListRaceFrameData(Singleton<GlobalData>.Inst.GetTutorialData());
        Global.Inst.RaceInfo.StartSimulator(0.0f);
        Global.Inst.UpdateDelegate(UPDATE_TYPE.RaceStart);
    }
    #endregion

    /// <summary>
    /// 경기 종료 ~ 보상
    /// </summary>
    IEnumerator RaceTrackSceneStep12()
    {
        // Shows the result region without its background, together with the result text; both
        // in-progress markers and the skip button are hidden.
        _tutoIng.SetActive(false);
        _tutoIng_Race.SetActive(false);
        Global.Inst.SendInflowLog_ForFirstRun(1, 12, "Tutor_06raceresult", string.Empty, 0);
        _tutoSkip.SetActive(false);
        _tutoTouchRegion.gameObject.SetActive(false);
        _spriteBG.gameObject.SetActive(false);
        _tutoTouchRegion.ShowRectRegionResult(true);
        _tutoTouchRegion.HideBG();
        string str = Global.Inst.GetLocalizationTutorial("Tutorial_Text208");
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.Show(true);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep13()
    {
        // Removes the result highlight and shows the next text with the typewriter effect.
        _tutoTouchRegion.ShowRectRegionResult(false);
        _tutoTouchRegion.Hide();
        string str = Global.Inst.GetLocalizationTutorial("Tutorial_Text209");
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.PlayTypeWriterEffect();
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep14()
    {
        _tutoSkip.SetActive(false);
        _tutoTopBasic.gameObject.SetActive(false);
        _tutoCharacterLeft.gameObject.SetActive(false);
        // Asks the server for tutorial reward 1 after hiding the remaining panels.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Reward_Tutorial_Req(1);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator RaceTrackSceneStep15()
    {
        // Stores completion, returns to the lobby and restores the saved bets. Unlike the looping
        // steps, it yields once and ends.
        Global.Inst.SendInflowLog_ForFirstRun(1, 13, "Tutor_end", "Finish", 0);
        Global.Inst.SetTutorialCompletePrefs(true);
        Global.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
        RevertUserBettingInfo();
        yield return null;
    }

    #region CarrotBox

    /// <summary>
    /// Greets the player by nickname and turns on the protect-click layer.
    /// </summary>
    IEnumerator CarrotBoxSceneStep0()
    {
        _goProtectClick.SetActive(true);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotBox_Tutorial1"), Singleton<GlobalData>.Inst.GetMyNickname());
        _tutoCharacterLeft.SetLabelContent(str);
        _tutoCharacterLeft.Show(true);
      
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotBoxSceneStep1()
    {
        _tutoTouchRegion.gameObject.SetActive(false);
        _tutoCharacterLeft.Show(false);
        // Deactivating the tutorial object also stops every coroutine on it, this one included;
        // StartTutorial activates it again.
        gameObject.SetActive(false);
        while (true)
        {
            yield return null;
        }
    }

    #endregion

    #region CarrotFarm

    /// <summary>
    /// Opens the farm tutorial with the left character over the background.
    /// </summary>
    IEnumerator CarrotFarmSceneStep0()
    {
        _goProtectClick.SetActive(true);
        _spriteBG.gameObject.SetActive(true);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm1"));
        _tutoCharacterLeft.SetLabelContent(str);
        _tutoCharacterLeft.Show(true);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotFarmSceneStep1()
    {
        _spriteBG.gameObject.SetActive(true);
        _tutoCharacterLeft.Show(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm2"), Singleton<GlobalData>.Inst.GetMyNickname());
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.Show(true);

        int nOpenType = 1;
        // Sends two open requests of type 1 that differ only in the last argument, 0 and then 1.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Open_FlowerPot_Req(nOpenType, 0, 0);
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Open_FlowerPot_Req(nOpenType, 0, 1);

        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotFarmSceneStep2()
    {
        _spriteBG.gameObject.SetActive(true);
        _tutoCharacterLeft.Show(false);
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm10"), (Singleton<GlobalData>.Inst.GetMyNickname()));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.PlayTypeWriterEffect();
        _tutoTouchRegion.Hide();
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowCarrotFarmTouchOpen1";
        // When the text finishes, ShowCarrotFarmTouchOpen1 highlights the first open target. The
        // _bForceNext it sets only blocks NextStep in the race track scene.
        _tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotFarmSceneStep3()
    {
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm11"), (Singleton<GlobalData>.Inst.GetMyNickname()));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.PlayTypeWriterEffect();
        _tutoTouchRegion.Hide();
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowCarrotFarmSeedPopup";
        // When this text finishes, ShowCarrotFarmSeedPopup highlights the seed popup.
        _tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotFarmSceneStep4()
    {
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm12"), (Singleton<GlobalData>.Inst.GetMyNickname()));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.PlayTypeWriterEffect();
        _tutoTouchRegion.Hide();
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowCarrotFarmFinishNow";
        // When this text finishes, ShowCarrotFarmFinishNow highlights the finish-now target.
        _tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotFarmSceneStep5()
    {
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm13"), (Singleton<GlobalData>.Inst.GetMyNickname()));
        _tutoTopBasic.SetLabelContent(str);
        _tutoTopBasic.PlayTypeWriterEffect();
        _tutoTouchRegion.Hide();
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = this;
        evtDel.methodName = "ShowCarrotFarmTouchOpen1";
        // Reuses the ShowCarrotFarmTouchOpen1 callback, so the first open target is highlighted
        // again.
        _tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);
        while (true)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Closes the top panel and touch region and moves the text to the left character.
    /// </summary>
    IEnumerator CarrotFarmSceneStep6()
    {
        _tutoTouchRegion.Hide();
        _tutoTopBasic.Hide();

        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm14"), (Singleton<GlobalData>.Inst.GetMyNickname()));
        _tutoCharacterLeft.SetLabelContent(str);
        _tutoCharacterLeft.Show(true);
        while (true)
        {
            yield return null;
        }
    }


    IEnumerator CarrotFarmSceneStep7()
    {
        // Gives each panel back its default typewriter callback, replacing the farm callbacks from
        // earlier steps, and turns the protect-click layer back on.
        ResetPlayTypeWriterEffectFinishedDelegate();
        string str = string.Format(Global.Inst.GetLocalizationTutorial("CarrotFarm15"), (Singleton<GlobalData>.Inst.GetMyNickname()));
        _tutoCharacterLeft.SetLabelContent(str);
        _tutoCharacterLeft.PlayTypeWriterEffect();
        _tutoTouchRegion.Hide();
        _spriteBG.gameObject.SetActive(true);
        while (true)
        {
            yield return null;
        }
    }

    IEnumerator CarrotFarmSceneStep8()
    {
        _tutoCharacterLeft.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);
        _spriteBG.gameObject.SetActive(false);

        // Stores farm completion locally and asks for tutorial reward 2. Like
        // RaceTrackSceneStep15, this step runs once and ends.
        Global.Inst.SetCarrotFarmTutorialPrefs(true);
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Reward_Tutorial_Req(2);
        yield return null;
    }

    /// <summary>
    /// Most Show helpers follow this pattern: set _bForceNext, drop the text panels' colliders,
    /// hide the background and protect-click layer so the target can be reached, then show a touch
    /// region type with an arrow direction.
    /// </summary>
    public void ShowCarrotFarmTouchOpen1()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_TOUCHOPEN1);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    public void ShowCarrotFarmTouchOpen3()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_TOUCHOPEN2);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    public void ShowCarrotFarmTouchOpen1_NextStepCollider()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_TOUCHOPEN1);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
        // Index 28 of the touch region's widget array is the target. The next-step collider is
        // anchored to it with relative 0 and 1 and zero offsets, so it covers exactly that
        // widget's bounds.
        int nFlowerPotBtnIndex = 28;
        UIWidget nextWedget = _tutoTouchRegion._widgetTouchRegion[nFlowerPotBtnIndex];
        _tutoTouchRegion._widgetColliderNextStep.SetAnchor(nextWedget.gameObject);
        _tutoTouchRegion._widgetColliderNextStep.leftAnchor.relative = 0.0f;
        _tutoTouchRegion._widgetColliderNextStep.leftAnchor.absolute = 0;
        _tutoTouchRegion._widgetColliderNextStep.rightAnchor.relative = 1.0f;
        _tutoTouchRegion._widgetColliderNextStep.rightAnchor.absolute = 0;
        _tutoTouchRegion._widgetColliderNextStep.bottomAnchor.relative = 0.0f;
        _tutoTouchRegion._widgetColliderNextStep.bottomAnchor.absolute = 0;
        _tutoTouchRegion._widgetColliderNextStep.topAnchor.relative = 1.0f;
        _tutoTouchRegion._widgetColliderNextStep.topAnchor.absolute = 0;

        // The collider is only switched on after its anchors are set.
        _tutoTouchRegion._widgetColliderNextStep.gameObject.SetActive(true);
    }

    public void ShowCarrotFarmTouchOpen3_NextStepCollider()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_TOUCHOPEN2);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);

        // Same anchoring as the helper above, with the second open region and widget index 29.
        int nFlowerPotBtnIndex = 29;
        UIWidget nextWedget = _tutoTouchRegion._widgetTouchRegion[nFlowerPotBtnIndex];
        _tutoTouchRegion._widgetColliderNextStep.SetAnchor(nextWedget.gameObject);
        _tutoTouchRegion._widgetColliderNextStep.leftAnchor.relative = 0.0f;
        _tutoTouchRegion._widgetColliderNextStep.leftAnchor.absolute = 0;
        _tutoTouchRegion._widgetColliderNextStep.rightAnchor.relative = 1.0f;
        _tutoTouchRegion._widgetColliderNextStep.rightAnchor.absolute = 0;
        _tutoTouchRegion._widgetColliderNextStep.bottomAnchor.relative = 0.0f;
        _tutoTouchRegion._widgetColliderNextStep.bottomAnchor.absolute = 0;
        _tutoTouchRegion._widgetColliderNextStep.topAnchor.relative = 1.0f;
        _tutoTouchRegion._widgetColliderNextStep.topAnchor.absolute = 0;

        _tutoTouchRegion._widgetColliderNextStep.gameObject.SetActive(true);
    }

    public void ShowCarrotFarmSeedPopup()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_SEEDPOPUP);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    public void ShowCarrotFarmFinishNow()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_FINISHNOW);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    public void ShowCarrotFarmX10()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_CARROTFARM_X10);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    #endregion

    /// <summary>
    /// Only the lobby and race track scenes open the skip popup; in other scenes the skip button
    /// does nothing.
    /// </summary>
    public void ShowSkipMsgBox()
    {

        if (Global.Inst.SceneControl.m_CurScene == SCENE.LobbyScene || Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            PopupTutorialSkip.Create();
            // YES goes to OnClickTutorialContinue, which has an empty body, so the tutorial
            // carries on; NO skips it through OnClickTutorialStop.
            PopupTutorialSkip.Inst.YESBtnDelegate += OnClickTutorialContinue;
            PopupTutorialSkip.Inst.NOBtnDelegate += OnClickTutorialStop;
        }
    }


    #endregion

    #region Event coll functions
    /// <summary>
    /// Sets each panel's typewriter-finished callback back to that panel's own PlayAniTutoBtnNext,
    /// undoing step-specific callbacks such as ShowRaceInfoBetting, then re-enables the
    /// protect-click layer.
    /// </summary>
    public void ResetPlayTypeWriterEffectFinishedDelegate()
    {
        EventDelegate evtDel = new EventDelegate();
        evtDel.target = _tutoCharacterLeft;
        evtDel.methodName = "PlayAniTutoBtnNext";
        _tutoCharacterLeft.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);

        evtDel = new EventDelegate();
        evtDel.target = _tutoCharacterRight;
        evtDel.methodName = "PlayAniTutoBtnNext";
        _tutoCharacterRight.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);

        evtDel = new EventDelegate();
        evtDel.target = _tutoTopBasic;
        evtDel.methodName = "PlayAniTutoBtnNext";
        _tutoTopBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);

        evtDel = new EventDelegate();
        evtDel.target = _tutoBottomBasic;
        evtDel.methodName = "PlayAniTutoBtnNext";
        _tutoBottomBasic.SetPlayTypeWriterEffectFinishedDelegate(evtDel, true);

        _goProtectClick.SetActive(true);

    }
    #endregion

    #region Event Functions

    /// <summary>
    /// Turns off the widget colliders on all four text panels so taps reach the highlighted target.
    /// </summary>
    public void ClearWidgetCollider()
    {
        _tutoTopBasic.ShowWidgetCollider(false);
        _tutoBottomBasic.ShowWidgetCollider(false);
        _tutoCharacterLeft.ShowWidgetCollider(false);
        _tutoCharacterRight.ShowWidgetCollider(false);
    }

    /// <summary>
    /// Anchors the spare widget around win button 1 with 10 pixels of padding on every side
    /// (relative 0 and 1, absolute ±10) and highlights it with a downward arrow. It does nothing
    /// unless a RaceTrackScene object exists, and it leaves _bForceNext alone.
    /// </summary>
    public void ShowWinShow()
    {
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);
        RaceTrackScene myscene = FindObjectOfType<RaceTrackScene>();
        if (null != myscene)
        {
            _widgetTouchRegion.SetAnchor(BettingMain.Inst.GetBetWinButton(1));
            _widgetTouchRegion.leftAnchor.relative = 0.0f;
            _widgetTouchRegion.leftAnchor.absolute = -10;
            _widgetTouchRegion.rightAnchor.relative = 1.0f;
            _widgetTouchRegion.rightAnchor.absolute = 10;
            _widgetTouchRegion.bottomAnchor.relative = 0.0f;
            _widgetTouchRegion.bottomAnchor.absolute = -10;
            _widgetTouchRegion.topAnchor.relative = 1.0f;
            _widgetTouchRegion.topAnchor.absolute = 10;
            _tutoTouchRegion.ShowTouchRegion(_widgetTouchRegion);
            _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
        }
    }

    /// <summary>
    /// Same padded anchoring around the result window's button, with an upward arrow. It also needs
    /// a RaceTrackScene object and leaves _bForceNext alone.
    /// </summary>
    public void ShowRaceResultBtn()
    {
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);
        RaceTrackScene myscene = FindObjectOfType<RaceTrackScene>();
        if( null != myscene )
        {
            _widgetTouchRegion.SetAnchor(myscene._resultWnd.GetResultButton());
            _widgetTouchRegion.leftAnchor.relative = 0.0f;
            _widgetTouchRegion.leftAnchor.absolute = -10;
            _widgetTouchRegion.rightAnchor.relative = 1.0f;
            _widgetTouchRegion.rightAnchor.absolute = 10;
            _widgetTouchRegion.bottomAnchor.relative = 0.0f;
            _widgetTouchRegion.bottomAnchor.absolute = -10;
            _widgetTouchRegion.topAnchor.relative = 1.0f;
            _widgetTouchRegion.topAnchor.absolute = 10;
            _tutoTouchRegion.ShowTouchRegion(_widgetTouchRegion);
            _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.TOP);
        }

       
    }

    #region Exchange
    /// <summary>
    /// Exchange helpers highlight their regions with a downward arrow.
    /// </summary>
    public void ShowBettingPopupExchange()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTINGPOPUPEXCHANGE);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    public void ShowExchangeInput()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_EXCHANGEINPUT);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    public void ShowExchangeComplete()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_EXCHANGECOMPLETE);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    /// <summary>
    /// Unlike the other exchange helpers, it does not set _bForceNext.
    /// </summary>
    public void ShowExchangeTopGoods()
    {
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_EXCHANGETOPGOODS);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }
    #endregion

    #region  SendReserveBetting
    /// <summary>
    /// Reserve-betting helpers use a downward arrow, except this one and
    /// ShowReserveBettingLastRecordTop, which point up.
    /// </summary>
    public void ShowReserveBettingComplete()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RESERVEBETTINGCOMPLETE);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.TOP);
    }

    public void ShowReserveBettingTicket()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RESERVEBETTING3TICKET);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    public void ShowReserveBetting5Count()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RESERVEBETTING5COUNT);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    public void ShowReserveBetting()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RESERVEBETTING);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
  
    }
    public void ShowReserveBettingType()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RESERVEBETTINGTYPE);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    public void ShowReserveBettingTypeShow()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTINGTYPE_SHOW);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);	}
    #endregion

    public void ShowReserveBettingLastRecordTop()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RESERVEBETTINGLASTRECORDTOP);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.TOP);
    }

    /// <summary>
    /// Quick menu helpers point their arrow left.
    /// </summary>
    public void ShowQuickMenu()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_QUICKMENU);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    public void ShowQuickMenuExchange()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_QUICKMENUEXCHANGE);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    /// <summary>
    /// Typewriter callback set by RaceTrackSceneStep1; it highlights the race info button with a
    /// downward arrow.
    /// </summary>
    public void ShowRaceTrackTouchRegionRaceInfo()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RACEINFO);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    
    }

    public void ShowRaceInfoJockey()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_RACEINFO_JOCKEY);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    /// <summary>
    /// Shows only a rectangle region, with no arrow, and leaves _bForceNext unchanged.
    /// </summary>
    public void ShowRaceInfoContent()
    {
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowRectRegion(RECTREGION_TYPE.RECTREGIONTYPE_RACEINFOCONTENT);

    }
    /// <summary>
    /// Typewriter callback set by RaceTrackSceneStep3; it highlights the betting button.
    /// </summary>
    public void ShowRaceInfoBetting()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    public void ShowBettingEven()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_EVEN);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    /// <summary>
    /// Typewriter callback set by RaceTrackSceneStep4; it highlights the odd bet button.
    /// </summary>
    public void ShowBettingOdd()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_ODD);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.BOTTOM);
    }

    /// <summary>
    /// The four high/low helpers differ only in which group region they highlight, each with a
    /// leftward arrow.
    /// </summary>
    public void ShowBettingHL_A()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_HIGHLOWA);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    public void ShowBettingHL_B()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_HIGHLOWB);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    public void ShowBettingHL_C()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_HIGHLOWC);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    public void ShowBettingHL_D()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_HIGHLOWD);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.LEFT);
    }

    public void ShowBettingPopupTicket10()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_10TICKET);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    /// <summary>
    /// Highlights the ticket region and then turns it into a rectangle display. RaceTrackSceneStep5
    /// uses it, and unlike ShowBettingPopupTicket10 it leaves _bForceNext unchanged.
    /// </summary>
    public void ShowRectBettingPopupTicket()
    {
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_10TICKET);
        _tutoTouchRegion.ShowTouchRegionToRectRegion();
    }

    public void ShowBettingPopupTicket100()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_100TICKET);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.TOP);
    }

    public void ShowBettingPopupComplete()
    {
        _bForceNext = true;
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_COMPLETE);
        _tutoTouchRegion.SetTouchRegionArrowType(ARROWDIRECTION_TYPE.RIGHT);
    }

    /// <summary>
    /// Rectangle form of ShowBettingPopupComplete used by RaceTrackSceneStep6; it leaves
    /// _bForceNext unchanged.
    /// </summary>
    public void ShowRectBettingPopupComplete()
    {
        ClearWidgetCollider();
        _spriteBG.gameObject.SetActive(false);
        _goProtectClick.SetActive(false);

        _tutoTouchRegion.ShowTouchRegion(TOUCHREGION_TYPE.TOUCHREGIONTYPE_BETTING_COMPLETE);
        _tutoTouchRegion.ShowTouchRegionToRectRegion();
    }

    #endregion
}
