/*
 * Drives one race horse. On awake it gathers its steering behaviours and adds data, strategy,
 * speed, stamina and record components; SetTrack then binds it to the track splines and the race
 * border. During the race, OnRaceUpdate places the horse from streamed position, speed and offset
 * until it crosses the line, then moves it by local simulation steered by the Controlling
 * behaviours. OnReplayUpdate applies recorded frames and fires the finish-line photo effects once.
 * Strategy phases chain through StrategyEnd.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using XDR;

public class Horse : ModelBase
{
    public RaceBorder RaceBorder { get; private set; }

    // model 관련 data
    [HideInInspector] public HorseModel   horseModel  { get; private set; }
    public AnimatorState animatorState;

    // Class
    private HorseData       _horseData;
    private HorseStrategy   _horseStrategy;
    private HorseSpeed      _horseSpeed;
    private HorseStamina    _horseStamina;
    private HorseRecord     _horseRecord;

    /// <summary>
    /// Lateral position on the track; it starts at 5 and is overwritten from streamed data during
    /// the race.
    /// </summary>
    private float _trackOffset = 5f;
    public float TrackOffset
    {
        get {return _trackOffset;}
        set {_trackOffset = value;}
    }
    public RuntimeAnimatorController waitController;
    public RuntimeAnimatorController raceController;

    public Transform endTrigger;
    /// <summary>
    /// RemainLength never grows during the race, because each update clamps it between 0 and its
    /// previous value; PreRemainLength keeps the previous frame's value.
    /// </summary>
    [HideInInspector] public float RemainLength { get; private set;}
    [HideInInspector] public float PreRemainLength { get; private set;}

    public float record;
    public float recordDeltaTime;
    public string rendererName;

    /// <summary>
    /// Closest-point probes on the track. baseCenterPoint follows the horse and supplies MoveLength
    /// and RemainLength; ControlRefer uses the next and side probes to bound lateral moves.
    /// </summary>
    public SimClosestPoint  baseCenterPoint;
    public SimClosestPoint  baseNextPoint;
    public SimClosestPoint  baseNextSidePoint;
    private Vector3         baseCheckStandPos;

    public Transform stand;

    public HorseNumber numInfo;
    /// <summary>
    /// Rotations of the last ten updated frames, oldest first; after the finish the oldest is
    /// compared with the current rotation to tilt the model.
    /// </summary>
    [HideInInspector]
    public List<Quaternion> preTransRotation;
    [HideInInspector]
    public int[] runEvent;

    private int _preGrade = 0;
    public int PreGrade { get { return _preGrade; }}
    private int _curGrade = 0;
    /// <summary>
    /// The setter resets GradeTime only when the previous assignment had changed the grade, and
    /// does so before shifting current into previous. Example: previous 2, current 2; setting 1
    /// gives 2 and 1 with no reset; setting 1 again sees 2 != 1, resets GradeTime, and both become
    /// 1.
    /// </summary>
    public int CurGrade { get { return _curGrade; } set { if (_preGrade != _curGrade) { _gradeTime = 0f; } _preGrade = _curGrade; _curGrade = value; } }
    private int _serverGrade = 0;
    public int ServerGrade { get { return _serverGrade; } }
    private float _gradeTime = 0f;
    public float GradeTime { get { return _gradeTime; } }

    Vector3 direction = Vector3.zero;

    private float _defdist = 0f;
    private float _difResult = 0f;
    public float DifResult
    {
        get { return _difResult; }
        set { _difResult = value; }
    }

    public Controlling[] Controlling { get; private set; }
    public Controlling[] ControllingPostprocessors { get; private set; }

    public HorseData Data
    {
        get { return _horseData; }
    }
    public HorseStrategy Strategy
    {
        get { return _horseStrategy; }
    }
    public HorseSpeed Speed
    {
        get { return _horseSpeed; }
    }
    public HorseStamina Stamina
    {
        get { return _horseStamina; }
    }
    public HorseRecord Record
    {
        get { return _horseRecord; }
    }

    public ControlRefer controlRefer = new ControlRefer();

    bool    _gameStart = false;
    bool    _gameEnd = false;
    float   _endContinueTime = 0f;
    float   _startTime;
    bool _bStill = false;
    int featureIndex;

    public bool GameStart { get { return _gameStart; } set { _gameStart = value; } }
    public float StartTime { get { return _startTime; } }
    public bool GameEnd { get { return _gameEnd; } set { _gameEnd = value; } }
    public float EndContinueTime { get { return _endContinueTime; } }

    Vector3 rotModel = Vector3.zero;
    RaceSlowView.Data _preData;
    public bool[] CurSection { get { return _curSection; } }
    public bool[] PreSection { get { return _preSection; } }
    /// <summary>
    /// Flags indexed by HORSE_SECTION; SetTrackSection copies current into previous and rebuilds
    /// current each frame.
    /// </summary>
    bool[] _preSection = new bool[8];
    bool[] _curSection = new bool[8];
    bool _replaySnap = false;

    // animation
    HorseAnimEventReceiver animReceiver;

    /// <summary>
    /// Behaviours are split by IsPostProcess before the helper components are added. Each helper
    /// gets this horse through its Init right after it is added. BaseStand's starting local
    /// position is stored here.
    /// </summary>
    protected override void OnAwake()
    {
        Controlling[] controlling = GetComponents<Controlling>();
        this.Controlling = controlling.Where(x => !x.IsPostProcess).ToArray();
        ControllingPostprocessors = controlling.Where(x => x.IsPostProcess).ToArray();
        _horseData = new HorseData();
        _horseData.Init(this);
        _horseStrategy = gameObject.AddComponent<HorseStrategy>();
        _horseStrategy.Init(this);
        _horseSpeed = gameObject.AddComponent<HorseSpeed>();
        _horseSpeed.Init(this);
        _horseStamina = gameObject.AddComponent<HorseStamina>();
        _horseStamina.Init(this);
        _horseRecord = gameObject.AddComponent<HorseRecord>();
        _horseRecord.Init(this);

        runEvent = new int[23];
        for (int iLoop = 0; iLoop < 23; ++iLoop)
            runEvent[iLoop] = 0;

        _preData = new RaceSlowView.Data();
        _preData.bGameEnd = false;
        baseCheckStandPos = BaseStand.localPosition;
    }

    /// <summary>
    /// Takes the model for this index from the simulator data, parents it under this horse, finds
    /// the saddle point and hides the model's renderers.
    /// </summary>
    public void Init(int index)
    {
        horseModel = Global.Inst.RaceInfo.SimulatorData.model.GetHorseModel(index);
        horseModel.gameObject.SetActive(true);

        horseModel.Transform.parent = Transform;

        stand = horseModel.Transform.FindChild("Point_Saddle_Horse");
        animReceiver = FindObjectOfType<HorseAnimEventReceiver>();

        horseModel.RendererShow(false);

    }
    
    private void OnDestroy()
    {
        waitController = null;
        raceController = null;

        numInfo = null;
        horseModel = null;
    }

    /// <summary>
    /// Must run before racing. It points all three probes at the track group, sets both remaining
    /// lengths to the full track length, resets featureIndex to 0 and binds controlRefer, which
    /// GetFeature and CalcReferData rely on.
    /// </summary>
    public void SetTrack(RaceBorder raceBorder, CurvySplineGroup trackCurvy, int id)
    {
        if(baseCenterPoint != null)
            baseCenterPoint.Target = trackCurvy;

        if(baseNextPoint != null)
            baseNextPoint.Target = trackCurvy;

        if (baseNextSidePoint != null)
            baseNextSidePoint.Target = trackCurvy;

        RaceBorder = raceBorder;
        ID = id;

        RemainLength = trackCurvy.Length;
        PreRemainLength = trackCurvy.Length;


        Speed.InitTrackData();
        numInfo.Init(RaceBorder, this);

        featureIndex = 0;

        controlRefer.Init(this, raceBorder);
    }

    public void SetAnimatorState(AnimatorState state)
    {
        animatorState = state;
    }

    public void SetHorseInfo(HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo)
    {
        Data.SetDataInfo(horseInfo, jockeyInfo);

        SetHorseInfo();
    }

    void SetHorseInfo()
    {
        Transform transModel = horseModel.Transform.FindChild(rendererName);
        if (transModel != null)
        {
            Material[] materials = transModel.gameObject.GetComponent<Renderer>().materials;

            // Each listed colour sets a base brightness and adds nBrightness / 100; for example,
            // Gray with nBrightness 10 gives 0.55. Colours not listed keep 0.75.
            float brightness = 0.75f;

            switch (Data.eColor)
            {
                case COLOR_CODE.White:
                    brightness = 0.90f + Data.nBrightness / 100f;
                    break;
                case COLOR_CODE.Gray:
                    brightness = 0.45f + Data.nBrightness / 100f;
                    break;
                case COLOR_CODE.Black:
                    brightness = 0.10f + Data.nBrightness / 100f;
                    break;
                case COLOR_CODE.LightBrown:
                    brightness = 0.90f + Data.nBrightness / 100f;
                    break;
                case COLOR_CODE.Brown:
                    brightness = 0.70f + Data.nBrightness / 100f;
                    break;
                case COLOR_CODE.DarkBrown:
                    brightness = 0.30f + Data.nBrightness / 100f;
                    break;
            }

            materials[0].SetColor("_Color", new Color(brightness, brightness, brightness));
            materials[0].SetColor("_SpecColor", new Color(brightness, brightness, brightness));
        }
    }

    public PointFeature GetFeature()
    {
        return RaceBorder.splineTrack.GetFeature(this.featureIndex);
    }

    /// <summary>
    /// featureIndex is passed by reference, so the track can move it on according to the center
    /// probe's remaining length.
    /// </summary>
    public void SetFeatureIndex()
    {
        RaceBorder.splineTrack.SetFeature(ref this.featureIndex, this.baseCenterPoint.RemainLength);
    }

    /// <summary>
    /// Timer callback named by string in OnPlayStart. It marks the horse as started and records the
    /// start time; only the horse with ID 1 starts the run sound.
    /// </summary>
    private void PlayStartEvent(string strArg)
    {
        GameStart = true;
        _startTime = Global.Inst.Timer.playTime;

        if (animatorState != null)
            animatorState.PlayStart();

        if (Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE)
        {
            Global.Inst.Sound.Stop(RaceBorder.raceSound.startWaitSound.GetComponent<AudioSource>());
            if (ID == 1)
            {
                RaceBorder.raceSound.PlayRunSound(false);
            }
        }
    }

    /// <summary>
    /// With use_rand 0, every horse starts at once. Otherwise, horses with the start-delay bad act
    /// start after 0.59 to 0.99 s, and log it, when a draw from Range(0, 10) is below 2; the rest
    /// start after 0.1 to 0.5 s. The start dash is requested immediately, before the delayed start
    /// fires.
    /// </summary>
    public void OnPlayStart()
    {
        if(0 == Global.Inst.Starter.use_rand)
        {
            Global.Inst.Timer.CallbackTimer(0f, true, gameObject, "PlayStartEvent", string.Empty);
        }
        else if(Data.aBadAct[(int)BAD_TAG.Startdelay] && Singleton<SimRand>.Inst.Range(0, 10) < 2)
        {
            Global.Inst.Timer.CallbackTimer(Singleton<SimRand>.Inst.Range(0.59f, 0.99f), true, gameObject, "PlayStartEvent", string.Empty);
            Singleton<PlayLog>.Inst.AddEventLog(ID, PLAY_EVENT_LOG.BadAct_1);
        }
        else
        {
            Global.Inst.Timer.CallbackTimer(Singleton<SimRand>.Inst.Range(0.1f, 0.5f), true, gameObject, "PlayStartEvent", string.Empty);
        }

        ReqStrategyDash();
    }

    public void OnPlayEnd()
    {
    }

    public void SetStill()
    {
        _bStill = true;
    }

    /// <summary>
    /// Nothing runs before the start, in the STILL race state, or after SetStill.
    /// </summary>
    public void OnRaceUpdate(bool bLast, float fDeltaTime, RaceBorder.HorseStreamData horseStreamData)
    {
        // 게임 시작 업데이트 이니시 조건 추가
        if (!GameStart)
        {
            return; // 액션 중지
        }

        if (Global.Inst.RaceInfo.RaceState == RACE_STATE.STILL)
        {
            return;
        }

        if (_bStill)
        {
            return;
        }

        // 전체 레이스 종료 체크
        if (!GameEnd && RemainLength <= 0f)
        {
            // On the first frame with no remaining length, the record and server rank come from
            // the result entry whose lane number matches ID. When the search reaches an entry with
            // lane 0, or runs past the result array, the record is instead estimated as playTime −
            // fDeltaTime + PreRemainLength / speed. Example: 60 − 0.02 + 0.3 / 15 = 60.0.
            Cmd_HorseRace_RaceResult_Sig result = GlobalData.Inst._raceResult;
            if (result != null)
            {
                for (int iLoop = 0; iLoop < Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount; ++iLoop)
                {
                    if (iLoop < result.WinnerHorseInfo.Length)
                    {
                        if (result.WinnerHorseInfo[iLoop].nLaneNumber == ID)
                        {
                            record = result.WinnerHorseInfo[iLoop].fRecord;
                            _serverGrade = result.WinnerHorseInfo[iLoop].nRank;
                            break;
                        }

                        if (result.WinnerHorseInfo[iLoop].nLaneNumber == 0)
                        {
                            float remainTime = (PreRemainLength / horseStreamData.speed);
                            record = Global.Inst.Timer.playTime - fDeltaTime + remainTime;
                            break;
                        }
                    }
                    else
                    {
                        float remainTime = (PreRemainLength / horseStreamData.speed);
                        record = Global.Inst.Timer.playTime - fDeltaTime + remainTime;
                    }
                }
            }

            GameEnd = true;
            _endContinueTime = 0.0f;

            // sound
            if (Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE)
            {
                RaceBorder.raceSound.PlayRunSound(false);
            }

            // A camera flash and the photo sound play only when CurGrade is at or below
            // HORSE_RANK.Rank3.
            if(CurGrade <= (int)HORSE_RANK.Rank3)
            {
                if(null != RaceBorder.graphicObject)
                {
                    RaceBorder.graphicObject.StartCameraFlash(0.5f);
                }
                Global.Inst.Sound.Play(RaceBorder.raceSound.photoSound, 1, 0f);
            }

            // After the finish, all three probes move to the spline group at index 8, and the
            // CEREMONY strategy replaces the current one.
            baseCenterPoint.Target = RaceBorder.splineData.splineGroup[8];
            baseNextPoint.Target = RaceBorder.splineData.splineGroup[8];
            baseNextSidePoint.Target = RaceBorder.splineData.splineGroup[8];

            StrategyTrack strategyTrack = new StrategyTrack(this, STRATEGY_TRACK.CEREMONY);
            Strategy.CancleStrategy(Strategy.StrategyTrack.eTrack);
            Strategy.SetStrategy(strategyTrack);
        }
        else if (GameEnd)
        {
            _endContinueTime += fDeltaTime;
        }

        // Movement is skipped on frames where play time or delta time is zero.
        if (Global.Inst.Timer.playTime != 0.0f && fDeltaTime != 0.0f)
        {
            // The streamed strategy overrides the local one and is mirrored into the Animator's
            // RaceState integer.
            if (Strategy.StrategyTrack.eTrack != horseStreamData.strategy)
            {
                Strategy.StrategyTrack.eTrack = horseStreamData.strategy;
                horseModel.Animator.SetInteger("RaceState", (int)horseStreamData.strategy);
            }

            SetSpeed(fDeltaTime);

            Speed.GoalSpeed = Speed.NewSpeed;
            _gradeTime += fDeltaTime;

            direction = Vector3.zero;

            // Before the finish, direction stays zero and the position comes from the stream.
            // Afterwards, the horse moves forward at NewSpeed plus BonusSpeed. The bounds are
            // computed first so the behaviours called next see fresh values; IsEnableLeftMove
            // reads minOffset, for example.
            if (_gameEnd) // 게임 종료 후에는 할당량 만큼만 처리한다.
            {
                direction = Transform.forward * (Speed.NewSpeed + Speed.BonusSpeed) * fDeltaTime;

                controlRefer.CalcReferData(fDeltaTime, direction);
                CalculateDirection(ref direction, fDeltaTime);
                Speed.CurSpeed = Speed.NewSpeed;
            }

            if (Global.Inst.RaceInfo.RaceState != RACE_STATE.CEREMONY)
            {
                // The base effect turns on when speed rises from below 12 to 12 or more, and off
                // when it falls from above 12 to 12 or less.
                if(Speed.PreSpeed < 12f && 12f <= Speed.CurSpeed)
                {
                    animReceiver.BaseEffectActive(true);
                }
                else
                if(12f < Speed.PreSpeed && Speed.CurSpeed <= 12f)
                {
                    animReceiver.BaseEffectActive(false);
                }
            }

            // Caps the step at CurSpeed × fDeltaTime, whatever the behaviours added.
            direction = Vector3.ClampMagnitude(direction, Speed.CurSpeed * fDeltaTime);
            preTransRotation.Add(Transform.rotation);
            // Trims from the front so only the ten newest rotations remain.
            while (10 < preTransRotation.Count)
            {
                preTransRotation.RemoveAt(0);
            }

            if (!_gameEnd)
            {
                // Only x and z come from the stream; height is kept.
                Vector3 vec = Transform.position;
                vec.x = horseStreamData.posX;
                vec.z = horseStreamData.posZ;

                Speed.NewSpeed = horseStreamData.speed;
                Speed.CurSpeed = horseStreamData.speed;

                Transform.position = vec;
            }
            else
            {
                Transform.position += direction;
                Speed.CurSpeed = Speed.NewSpeed;
            }

            Vector3 horseDirection = Transform.forward;
            float deltaVec = Vector3.Dot(horseDirection, direction) / horseDirection.magnitude;

            // base 위치 업데이트.
            if (Global.Inst.RaceInfo.SkipTime < 10f || RaceBorder.raceSlowView.recordStart)
            {
                // While SkipTime is under 10 or slow-view recording runs, the center probe tracks
                // the full position. Otherwise only its remaining length is set from the stream.
                if (!_gameEnd)
                {
                    baseCenterPoint.SetStreamTargetPos(horseStreamData, Transform.position, horseStreamData.centerTF);
                    TrackOffset = horseStreamData.offset;
                }
                else
                {
                    baseCenterPoint.SetTargetPos(Transform.position);
                }
            }
            else
            {
                baseCenterPoint.SetRemainPos(horseStreamData.remainLength);
                TrackOffset = horseStreamData.offset;
            }
            
            // 회전 업데이트
            if (Global.Inst.RaceInfo.SkipTime < 10f || GameEnd || RaceBorder.raceSlowView.recordStart)
            {
                // Under a turn-limited feature, forward turns toward the center probe's forward by
                // at most maxRotationY degrees per second; otherwise it takes the probe's rotation
                // outright.
                if (GetFeature() != null && GetFeature().maxRotationY != 0f)
                {
                    Transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(Transform.forward, baseCenterPoint.Transform.forward, GetFeature().maxRotationY * Mathf.PI / 180f * fDeltaTime, 0f), Vector3.up);
                }
                else
                {
                    Transform.rotation = baseCenterPoint.Transform.rotation;
                }
            }
            
            if(!GameEnd)
            {
                PreRemainLength = RemainLength;
                // Measures from the base's local z offset, and the clamp keeps the value from
                // rising between frames.
                RemainLength = Mathf.Clamp((baseCenterPoint.RemainLength - BaseStand.localPosition.z), 0f, RemainLength);
            }
            
            if (Global.Inst.RaceInfo.SkipTime < 10f || GameEnd)
            {
                if (!GameEnd)
                {
                    Vector3 target = (new Vector3(horseStreamData.posX, 0f, horseStreamData.posZ) - new Vector3(horseStreamData.prePosX, 0f, horseStreamData.prePosZ));
                    target.Normalize();
                    horseModel.Transform.rotation.SetLookRotation(horseModel.Transform.position + target, Vector3.up);
                }
                else
                {
                    if (preTransRotation[0] != Transform.rotation)
                    {
                        // While the current rotation differs from the oldest stored one, the
                        // model's z tilt grows by 0.02 per frame up to 10; once they match, it
                        // falls back by 0.05 per frame to 0.
                        rotModel.z = Mathf.Min(10f, rotModel.z + 0.02f);
                        horseModel.Transform.localEulerAngles = rotModel;
                    }
                    else if (0f < rotModel.z)
                    {
                        rotModel.z = Mathf.Max(0f, rotModel.z - 0.05f);
                        horseModel.Transform.localEulerAngles = rotModel;
                    }
                }
            }

            // Runs last, so the sections use this frame's center-probe lengths.
            SetTrackSection();
        }

        if (animatorState != null)
            animatorState.OnRaceUpdate();
    }

    /// <summary>
    /// Applies the recorded position, rotation, center-probe position and speed. The finish check
    /// fires once per replay: when the horse's z plus BaseStand's z reaches the end line, rank 1
    /// pauses the sim timer for 3 s with a 3.3 s flash and ends the camera animation. Ranks up to
    /// Rank3 pause it for 1.5 s.
    /// </summary>
    public void OnReplayUpdate(RaceSlowView.Data data)
    {
        Transform.position = data.vecPos;
        Transform.rotation = data.quatRot;

        baseCenterPoint.Transform.position = data.vecBaseCenterPos;

        Speed.CurSpeed = data.fSpeed;

        if (!_replaySnap)
        {
            // line in! 셔터
            if (RaceBorder.splineTrack.endLinePos.z <= (Transform.position.z + BaseStand.localPosition.z))
            {
                if (CurGrade < (int)HORSE_RANK.Rank4)
                {
                    if (CurGrade == (int)HORSE_RANK.Rank1)
                    {
                        Global.Inst.Timer.PauseSimScaleTimer(3f);
                        if (null != RaceBorder.graphicObject)
                        {
                            RaceBorder.graphicObject.StartCameraFlash(3.3f);
                        }
                        RaceBorder.raceCameraControl.EndCamAnimation();
                        Global.Inst.Sound.Play(RaceBorder.raceSound.photoSound, 1, 0f);
                    }
                    else if (CurGrade <= (int)HORSE_RANK.Rank3)
                    {
                        Global.Inst.Timer.PauseSimScaleTimer(1.5f);
                        if (null != RaceBorder.graphicObject)
                        {
                            RaceBorder.graphicObject.StartCameraFlash(1.8f);
                        }
                        Global.Inst.Sound.Play(RaceBorder.raceSound.photoSound, 1, 0f);
                        // Rank 3, or a grade equal to the horse count, schedules ReplayEnd on
                        // RaceBorder after 3 s.
                        if (CurGrade == (int)HORSE_RANK.Rank3 || CurGrade == Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount)
                        {
                            Global.Inst.Timer.CallbackTimer(3f, false, RaceBorder.gameObject, "CallbackTimer", "ReplayEnd");
                        }
                    }
                }

                _preData = data;
                _replaySnap = true;
            }
        }

        // 애니메이션
        if (animatorState != null)
            animatorState.OnReplayUpdate(data);
    }

    public void SetRaceEnd()
    {
        animReceiver.BaseEffectActive(false);
        animReceiver.AddEffectActive(false);
    }

    void ReqStrategyDash()
    {
        StrategyTrack strategyTrack = new StrategyTrack(this, STRATEGY_TRACK.START_DASH);
        // Example: MaxStamina 150 gives a dash of (200 − 150) × 3 = 150.
        strategyTrack.fLength = (200f - Stamina.MaxStamina) * 3f;
        Strategy.SetStrategy(strategyTrack);
    }

    void ReqStrategySaveStamina()
    {
        StrategyTrack strategyTrack = new StrategyTrack(this, STRATEGY_TRACK.SAVE_STAMINA);

        // Base length by running style, with 35 for Closer and for any other style. use_rand 0
        // forces the length to 0; otherwise 0 to 15 is added.
        if (Data.eHorseRunningStyle == RUNNING_STYLE.Runaway)
        {
            strategyTrack.fLength = 80f;
        }
        else if (Data.eHorseRunningStyle == RUNNING_STYLE.FrontRunner)
        {
            strategyTrack.fLength = 65f;
        }
        else if (Data.eHorseRunningStyle == RUNNING_STYLE.Stalker)
        {
            strategyTrack.fLength = 50f;
        }
        else if (Data.eHorseRunningStyle == RUNNING_STYLE.Closer)
        {
            strategyTrack.fLength = 35f;
        }
        else
        {
            strategyTrack.fLength = 35f;
        }

        if(0 == Global.Inst.Starter.use_rand)
        {
            strategyTrack.fLength = 0f;
        }
        else
        {
            strategyTrack.fLength += Singleton<SimRand>.Inst.Range(0f, 15f);
        }
        
        Strategy.SetStrategy(strategyTrack);
    }

    void ReqStrategyMiddle()
    {
        StrategyTrack strategyTrack = new StrategyTrack(this, STRATEGY_TRACK.MIDDLE);
        Strategy.SetStrategy(strategyTrack);
    }

    public bool IsGameEnd()
    {
        return _gameEnd;
    }

    #region Speed

    protected void SetSpeed(float fDeltaTime)
    {
        Speed.SetSpeed(fDeltaTime);
    }

    #endregion

    #region Direction

    /// <summary>
    /// Skips everything when fMaxSpeed is 0. Each enabled behaviour edits the same vector in array
    /// order, so later ones see the earlier changes; y is zeroed at the end.
    /// </summary>
    protected void CalculateDirection(ref Vector3 direction, float deltaTime)
    {
        if (_horseData.fMaxSpeed == 0f) // no speed no direction
            return;

        for (int i = 0; i < Controlling.Length; i++)
        {
            var behavior = Controlling[i];
            if (behavior.enabled)
                behavior.CalculateDirection(ref direction, deltaTime);
        }

        direction.y = 0f;
    }

    #endregion


    protected void ZeroVelocity()
    {
        Speed.CurSpeed = 0;
    }

    void SetTrackSection()
    {
        // Once GameEnd is set, every current flag stays false. MoveLength of exactly 600 sets no
        // start-side flag, since Middle needs more than 600.
        for (int iLoop = 0; iLoop < 8; ++iLoop)
        {
            _preSection[iLoop] = _curSection[iLoop];
            _curSection[iLoop] = false;
        }

        if (!GameEnd)
        {
            if (baseCenterPoint.MoveLength < 200.0f)
            {
                _curSection[(int)HORSE_SECTION.Start] = true;
            }

            if (200f <= baseCenterPoint.MoveLength && baseCenterPoint.MoveLength < 400f)
            {
                _curSection[(int)HORSE_SECTION.FirstStageStart] = true;
            }

            if (400f <= baseCenterPoint.MoveLength && baseCenterPoint.MoveLength < 600f)
            {
                _curSection[(int)HORSE_SECTION.SecondStageStart] = true;
            }

            if (600f < baseCenterPoint.MoveLength && 600f <= baseCenterPoint.RemainLength)
            {
                _curSection[(int)HORSE_SECTION.Middle] = true;
            }

            if (baseCenterPoint.RemainLength < 200f)
            {
                _curSection[(int)HORSE_SECTION.Goal] = true;
            }

            if (200f <= baseCenterPoint.RemainLength && baseCenterPoint.RemainLength < 400f)
            {
                _curSection[(int)HORSE_SECTION.FirstStageEnd] = true;
            }

            if (400f <= baseCenterPoint.RemainLength && baseCenterPoint.RemainLength < 600f)
            {
                _curSection[(int)HORSE_SECTION.SecondStageEnd] = true;
            }
        }

        // Start
        if (_preSection[(int)HORSE_SECTION.Start] == false && _curSection[(int)HORSE_SECTION.Start] == true)
        {
        }

        // FirstStageStart
        else if (_preSection[(int)HORSE_SECTION.FirstStageStart] == false && _curSection[(int)HORSE_SECTION.FirstStageStart] == true)
        {
        }

        // SecondStageStart
        else if (_preSection[(int)HORSE_SECTION.SecondStageStart] == false && _curSection[(int)HORSE_SECTION.SecondStageStart] == true)
        {
        }

        // FirstStageEnd
        else if (_preSection[(int)HORSE_SECTION.FirstStageEnd] == false && _curSection[(int)HORSE_SECTION.FirstStageEnd] == true)
        {
        }

        // SecondStageEnd
        else if (_preSection[(int)HORSE_SECTION.SecondStageEnd] == false && _curSection[(int)HORSE_SECTION.SecondStageEnd] == true)
        {
            // On entering SecondStageEnd, a horse with the late-drop bad act runs Defiance when
            // the draw is below 2; in every other case AccelControl resets to 0.
            if(0 == Global.Inst.Starter.use_rand)
            {
                Speed.AccelControl = 0f;
            }
            else if (Data.aBadAct[(int)BAD_TAG.LatedropFlash] && Singleton<SimRand>.Inst.Range(0, 10) < 2)
            {
                Speed.ExeBadAct(BAD_ACT.Defiance);
                Singleton<PlayLog>.Inst.AddEventLog(ID, PLAY_EVENT_LOG.BadAct_2);
            }
            else
            {
                Speed.AccelControl = 0f;
            }
        }

        // Goal
        else if (_preSection[(int)HORSE_SECTION.Goal] == false && _curSection[(int)HORSE_SECTION.Goal] == true)
        {
            Speed.ExeBadAct(BAD_ACT.MAX);
        }
    }

    /// <summary>
    /// Cancels the ended phase and requests the next one: START_DASH leads to SAVE_STAMINA, and
    /// SAVE_STAMINA leads to MIDDLE.
    /// </summary>
    public void StrategyEnd(STRATEGY_TRACK ePreType)
    {
        _horseStrategy.CancleStrategy(ePreType);

        if (ePreType == STRATEGY_TRACK.START_DASH)
        {
            ReqStrategySaveStamina();
        }

        if (ePreType == STRATEGY_TRACK.SAVE_STAMINA)
        {
            ReqStrategyMiddle();
        }
    }
}
