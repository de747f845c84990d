/*
 * Runs the race and paddock camera. It picks one of three weather cameras, clones it as a second
 * target camera, and switches between RaceCameraData rigs as the race moves from intro to trigger
 * cameras, finish, replay and ceremony. One of the Init overloads must run first, because
 * SetRaceCam assigns raceCam, which most later methods use. StartIntro subscribes
 * OnAnimFixedLateUpdate to the global fixed-late-update event; that handler counts animTime down
 * and hands off to SimulatorIntroCamEnd or PaddockIntroCamEnd. After that, LateUpdate chooses a
 * state each frame from RaceState and the grade-1 horse, and it drives curCamData and
 * autoRaceCamData, which every path shares.
 */
using UnityEngine;

public class RaceCameraControl : MonoBehaviour
{
    /// <summary>
    /// The race Init sets RaceBorder and the paddock Init sets Paddock; StartIntro,
    /// OnAnimFixedLateUpdate and LateUpdate branch on which one is non-null, checking RaceBorder
    /// first.
    /// </summary>
    private RaceBorder RaceBorder;
    private Paddock Paddock;

    /// <summary>
    /// raceCam is the weather camera chosen in SetRaceCam; raceCamBody and raceCamEffectControl are
    /// read from it and may be null.
    /// </summary>
    private Camera raceCam;
    private CameraBody raceCamBody;
    private CamEffectControl raceCamEffectControl;
    private SimCameraAdjustSize raceCamAdjustSize;
    /// <summary>
    /// Becomes true on the first SetCurTrigger and gates BreakInto.
    /// </summary>
    private bool activeRaceCam = false;

    /// <summary>
    /// A clone of raceCam. SetRaceSelectCam gives it to the selected rig, while the hidden
    /// auto-follow rig keeps raceCam.
    /// </summary>
    private Camera raceCamTarget;

    public Camera raceCamNormal;
    public Camera raceCamCloudy;
    public Camera raceCamRain;

    /// <summary>
    /// curCamState takes these values; the state methods compare against them so that each switch
    /// runs only once.
    /// </summary>
    private const int CamStateList = 1;
    private const int CamStateEnd = 2;
    private const int CamStateReplay = 3;
    private const int CamStateCeremony = 4;
    static int CamStateIntro = 0;

    [HideInInspector]
    public EventCamera[] raceEvent = new EventCamera[4];

    /// <summary>
    /// Filled by the race Init from raceEvent for the current place; left unset when the place is
    /// outside 1 to 3.
    /// </summary>
    private RaceCameraData raceEnd;
    private RaceCameraData raceReplay;
    private RaceCameraData raceCeremony;

    /// <summary>
    /// curCamData is the rig now driving the view; autoRaceCamData is the auto-follow rig kept
    /// updating in the background while a select camera is shown; camData is the paddock rig.
    /// </summary>
    [HideInInspector] public RaceCameraDataList camDataList = null;
    [HideInInspector] public RaceCameraData camData = null;
    [HideInInspector] public RaceCameraData curCamData = null;
    [HideInInspector] public RaceCameraData autoRaceCamData = null;

    /// <summary>
    /// The DepthOfField on the last object that SetActiveCam turned on; it becomes null after any
    /// SetActiveCam(false). LateUpdate aims its focus at a horse.
    /// </summary>
    UnityStandardAssets.ImageEffects.DepthOfField curDOF;
    private int curCamState = CamStateList;

    /// <summary>
    /// In a tutorial, the intro timer only counts down after ForceIntroCamEnd sets this.
    /// </summary>
    bool tutorialNextEvent = false;
    /// <summary>
    /// Seconds left in the intro: 12 for a race and 4.5 for the paddock.
    /// </summary>
    float animTime = 0f;
    /// <summary>
    /// Makes the intro fade-out start only once.
    /// </summary>
    bool startFadeOut = false;

    /// <summary>
    /// Chooses the weather camera, takes the end, replay and ceremony rigs for this place, and
    /// initialises the trigger list. It then turns off every child camera and spline, so nothing
    /// renders until StartIntro or a trigger turns a rig on.
    /// </summary>
    public void Init(RaceBorder border, RaceCameraDataList curCamDataList)
    {
        RaceBorder = border;
        SetRaceCam();

        int curPlaceType = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace;
        if (0 < curPlaceType && curPlaceType < 4)
        {
            raceEnd = raceEvent[curPlaceType].raceEnd;
            raceReplay = raceEvent[curPlaceType].raceReplay;
            if (raceEvent[curPlaceType].raceCeremony != null)
            {
                // One ceremony rig is drawn per race. The int Random.Range excludes its upper
                // bound, so with 3 rigs the index is 0 to 2.
                raceCeremony = raceEvent[curPlaceType].raceCeremony[Random.Range(0, raceEvent[curPlaceType].raceCeremony.Length)];
            }
        }

        curCamDataList.Init();
        camDataList = curCamDataList;

        Camera[] childCam = GetComponentsInChildren<Camera>();
        foreach(Camera cam in childCam) {
            SetActiveCam(cam.gameObject, false);
        }

        // Back to list state, which SetRaceSelectCam requires.
        curCamState = CamStateList;

        CurvySpline[] cs = GetComponentsInChildren<CurvySpline>();
        for (int i = 0; i < cs.Length; i++)
        {
            cs[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Paddock setup. camData is held until PaddockIntroCamEnd makes it current; no trigger list is
    /// used.
    /// </summary>
    public void Init(Paddock paddock, RaceCameraData raceCamData) {
        Paddock = paddock;
        camData = raceCamData;
        SetRaceCam();
    }
    /// <summary>
    /// Hides all three weather cameras and picks rain, cloudy or, for any other weather, normal. It
    /// then makes a fresh clone and points other scene systems at the chosen camera.
    /// </summary>
    private void SetRaceCam()
    {
        SetActiveCam(raceCamRain.gameObject, false);
        SetActiveCam(raceCamCloudy.gameObject, false);
        SetActiveCam(raceCamNormal.gameObject, false);

        WEATHER_TYPE curWeather = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentWeatherType();
        if (curWeather == WEATHER_TYPE.RAINY) {
            raceCam = raceCamRain;
        } else if (curWeather == WEATHER_TYPE.CLOUDY) {
            raceCam = raceCamCloudy;
        } else {
            raceCam = raceCamNormal;
        }
        raceCamBody = raceCam.GetComponent<CameraBody>();
        raceCamEffectControl = raceCam.GetComponent<CamEffectControl>();

        // The previous clone is destroyed, so repeated calls leave only one target camera.
        if (raceCamTarget != null) {
            Destroy(raceCamTarget.gameObject);
        }
        // The clone copies every component of raceCam, so both cameras get SetEffectControl, but
        // only raceCam's SimCameraAdjustSize is kept.
        GameObject target = (GameObject)Instantiate(raceCam.gameObject);
        raceCamTarget = target.GetComponent<Camera>();
        raceCamTarget.transform.parent = raceCam.transform.parent;
        raceCamAdjustSize = raceCam.GetComponent<SimCameraAdjustSize>();
        SetRaceCamAdjustSize(SimCameraAdjustSize.VIEW_TYPE.Full);

        SetEffectControl(raceCam);
        SetEffectControl(raceCamTarget);

        SetActiveCam(raceCamTarget.gameObject, false);

        // Any earlier auto rig is dropped when the camera is rebuilt.
        autoRaceCamData = null;

        // FindObjectsOfTypeAll also returns inactive objects, whereas FindObjectsOfType below sees
        // only active ones. Frustum checkers are retargeted even when inactive; variations and
        // water are retargeted only if they are active.
        CameraFrustumCheck[] cameraCheck = Resources.FindObjectsOfTypeAll<CameraFrustumCheck>();
        for (int i = 0; i < cameraCheck.Length; i++)
        {
            cameraCheck[i].CheckCamera = raceCam;
        }

        GraphicObjectVariation[] gov = FindObjectsOfType<GraphicObjectVariation>();
        for (int i = 0; i < gov.Length; i++)
        {
            gov[i].CheckCamera = raceCam;
        }

        Water[] waters = FindObjectsOfType<Water>();
        for (int i = 0; i < waters.Length; i++)
        {
            waters[i].SetCurCamera(raceCam);
        }
    }

    /// <summary>
    /// Passes the racecourse scene name for the current place, taken from the map storage, plus the
    /// current race state to the camera's CamEffectControl. It does nothing if the camera has none.
    /// </summary>
    private void SetEffectControl(Camera cam)
    {
        CamEffectControl effectControl = cam.GetComponent<CamEffectControl>();
        if (effectControl == null) return;

        ADDITIVE_SCENE scene = Singleton<Storage>.Inst.Maps.GetData(MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).racecourse;
        effectControl.SetCurScene(scene.ToString());
        effectControl.SetColorFulEffect(MonoSingleton<Global>.Inst.RaceInfo.RaceState);
    }

    /// <summary>
    /// Does nothing if raceCam has no SimCameraAdjustSize.
    /// </summary>
    public void SetRaceCamAdjustSize(SimCameraAdjustSize.VIEW_TYPE eType)
    {
        if (raceCamAdjustSize != null) {
            raceCamAdjustSize.OnChangeSize(eType);
        }
    }

    /// <summary>
    /// Enters replay only if not already in it, then restarts the current rig's animation, so
    /// calling this twice does not switch rigs again.
    /// </summary>
    public void EndCamAnimation() {
        if (curCamState != CamStateReplay) {
            OnStartReplayCam();
        }
        curCamData.StartAnimation();
    }

    /// <summary>
    /// introCam must be non-null, because Init is called on it before the null check below.
    /// </summary>
    public void StartIntro(RaceCameraData introCam)
    {
        RaceCameraData backupCamData = curCamData;
        curCamData = introCam;
        curCamData.Init(raceCam, RaceBorder, Paddock, null, null, null, 0f);
        if (curCamData != null)
        {
            Animator anim = curCamData.GetComponent<Animator>();
            if (anim != null)
            {
                // Resets the Animator to the start, so a reused intro rig plays from its
                // beginning.
                anim.ForceStateNormalizedTime(0f);
            }
        }
        // The camera shows at once only when the sync state is SYNC_START or in the paddock;
        // otherwise the rig is prepared but hidden until ActiveCurRaceCam or BreakInto shows it.
        if (MonoSingleton<Global>.Inst.RaceInfo.syncState == Defines.SYNC_START || Paddock != null)
        {
            SetActiveCam(raceCam.gameObject, true);
            if (backupCamData != null)
            {
                backupCamData.gameObject.SetActive(false);
            }
            if (curCamData != null)
            {
                curCamData.gameObject.SetActive(true);
            }
        }

        tutorialNextEvent = false;
        // A race intro lasts 12 seconds, with intro commentary chosen by map type unless SkipTime
        // is set; the paddock intro lasts 4.5 seconds.
        if (RaceBorder != null)
        {
            animTime = 12f;

            if (MonoSingleton<Global>.Inst.RaceInfo.SkipTime == 0f)
            {
                MAP_TYPE map_type = (MAP_TYPE)MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace;

                if (map_type == MAP_TYPE.DESERT)
                {
                    RaceBorder.raceComment.SetEvent(SOUND_EVENT.Intro, null, MonoSingleton<Global>.Inst.GetLocalizationValue("DesertRacecourse"), 1);
                }
                else if (map_type == MAP_TYPE.WATER)
                {
                    RaceBorder.raceComment.SetEvent(SOUND_EVENT.Intro, null, MonoSingleton<Global>.Inst.GetLocalizationValue("WaterRacecourse"), 1);
                }
                else
                {
                    RaceBorder.raceComment.SetEvent(SOUND_EVENT.Intro, null, MonoSingleton<Global>.Inst.GetLocalizationValue("GrasslandRacecourse"), 1);
                }
            }
        }
        else
        {
            animTime = 4.5f;
        }

        // Removing before adding keeps exactly one subscription even if StartIntro runs again.
        MonoSingleton<Global>.Inst.onFixedLateUpdatePlay -= OnAnimFixedLateUpdate;
        MonoSingleton<Global>.Inst.onFixedLateUpdatePlay += OnAnimFixedLateUpdate;
    }

    /// <summary>
    /// Ignores the request unless data is still the current rig, so a late call for a replaced rig
    /// shows nothing.
    /// </summary>
    public void ActiveCurRaceCam(RaceCameraData data)
    {
        if (curCamData != data) return;

        SetActiveCam(raceCam.gameObject, true);
        if (curCamData != null)
        {
            curCamData.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Picks a random rig from the current trigger and initialises it with the previous rig, the
    /// next trigger and the gap, then writes it back through ref into the caller's field. For
    /// example, with InitialDistance 500 and MoveLength 512, LateUpdate passes a gap of 12.
    /// </summary>
    public void SetCurTrigger(float triggerGap, ref RaceCameraData camData, bool autoActive)
    {
        RaceCameraTrigger curTrigger = camDataList.GetCurTrigger();
        RaceCameraData backupCamData = camData;
        camData = curTrigger.camList[Random.Range(0, curTrigger.camList.Length)];
        camData.Init(raceCam, RaceBorder, Paddock, backupCamData, curTrigger, camDataList.GetNextTrigger(), triggerGap);
        activeRaceCam = true;
        // With autoActive false, the background rig is replaced but never shown; with true, it is
        // shown only under SYNC_START.
        if (autoActive)
        {
            if (MonoSingleton<Global>.Inst.RaceInfo.syncState == Defines.SYNC_START)
            {
                SetActiveCam(raceCam.gameObject, true);
                if (backupCamData != null)
                {
                    backupCamData.gameObject.SetActive(false);
                }
                if (camData != null)
                {
                    camData.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Shows the current rig and raceCam again, but only once a trigger rig has been set.
    /// </summary>
    public void BreakInto()
    {
        if (activeRaceCam && raceCam != null)
        {
            if (curCamData != null)
            {
                curCamData.gameObject.SetActive(true);
            }
            SetActiveCam(raceCam.gameObject, true);
        }
    }

    void OnAnimFixedLateUpdate(bool bLast)
    {
        // The global event would otherwise keep calling this handler after the object is gone, so
        // it unsubscribes itself.
        if (this == null)   // Destroyされていたら
        {
            MonoSingleton<Global>.Inst.onFixedLateUpdatePlay -= OnAnimFixedLateUpdate;
            return;
        }

        // && binds tighter than ||, so the body runs while time remains, or at any time the race
        // state is past intro and init.
        if (0 < animTime || MonoSingleton<Global>.Inst.RaceInfo.RaceState != RACE_STATE.RACE_INTRO && MonoSingleton<Global>.Inst.RaceInfo.RaceState != RACE_STATE.RACE_INIT)
        {
            if (RaceBorder != null)
            {
                // In a tutorial, the timer stays frozen until ForceIntroCamEnd.
                if (MonoSingleton<Global>.Inst.IsTutorial() == false || tutorialNextEvent)
                {
                    animTime -= MonoSingleton<Global>.Inst.Timer.BaseFixedDeltaTime;
                }

                // One second before the end, a 2-second fade-out starts.
                if (startFadeOut == false && animTime < 1f)
                {
                    if (MonoSingleton<Global>.Inst.RaceInfo.SimUI != null)
                    {
                        MonoSingleton<Global>.Inst.RaceInfo.SimUI.commonUI.fade.FadeOut(2f);
                    }
                    startFadeOut = true;
                }

                // Ends when time runs out or the race leaves the intro state, for example when it
                // is skipped.
                if (animTime < 0 || MonoSingleton<Global>.Inst.RaceInfo.RaceState != RACE_STATE.RACE_INTRO)
                {
                    SimulatorIntroCamEnd();
                    MonoSingleton<Global>.Inst.onFixedLateUpdatePlay -= OnAnimFixedLateUpdate;
                    return;
                }
            }
            else if (Paddock != null)
            {
                // The paddock timer ignores the tutorial freeze.
                animTime -= MonoSingleton<Global>.Inst.Timer.BaseFixedDeltaTime;
                if (animTime < 0)
                {
                    PaddockIntroCamEnd();
                    MonoSingleton<Global>.Inst.onFixedLateUpdatePlay -= OnAnimFixedLateUpdate;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Plays the Ready commentary unless skipped and schedules RaceBorder's "Ready" callback after
    /// 3 seconds. It then moves to the first trigger rig with gap 0, fades in, swaps the background
    /// sound for the start-wait sound and clears the timer.
    /// </summary>
    public void SimulatorIntroCamEnd() {
        SetActiveCam(raceCam.gameObject, true);
        if (MonoSingleton<Global>.Inst.RaceInfo.SkipTime == 0f)
        {
            RaceBorder.raceComment.SetEvent(SOUND_EVENT.Ready, null, string.Empty, 1);
        }
        MonoSingleton<Global>.Inst.Timer.CallbackTimer(3f, false, RaceBorder.gameObject, "CallbackTimer", "Ready");
        // The intro rig, passed by ref, becomes the backup for the new rig and is hidden under
        // SYNC_START.
        SetCurTrigger(0f, ref curCamData, true);
        if (MonoSingleton<Global>.Inst.RaceInfo.SimUI != null)
        {
            MonoSingleton<Global>.Inst.RaceInfo.SimUI.commonUI.fade.FadeIn(1f);
        }
        RaceBorder.raceSound.bgSound.Stop();
        MonoSingleton<Global>.Inst.Sound.Play(RaceBorder.raceSound.startWaitSound, 3);

        animTime = 0f;

        SetColorFulEffect(RACE_STATE.RACE);
    }
    public void SetColorFulEffect(RACE_STATE raceState)
    {
        if (raceCamEffectControl == null) return;
        raceCamEffectControl.SetColorFulEffect(raceState);
    }

    /// <summary>
    /// Hides the intro rig, makes camData current with the two-argument Init, fades the UI in, then
    /// switches to the paddock view size and effect.
    /// </summary>
    public void PaddockIntroCamEnd() {
        if (curCamData != null) {
            SetActiveCam(curCamData.gameObject, false);
        }
        SetActiveCam(raceCam.gameObject, true);

        curCamData = camData;
        curCamData.Init(raceCam, Paddock);

        MonoSingleton<Global>.Inst.RaceInfo.SimUI.commonUI.fade.FadeIn(2f);
        MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.frameFade.FadeIn(2f);
        Paddock.ActiveCam();

        MonoSingleton<Global>.Inst.ShowPaddockIntroEnd();

        SetRaceCamAdjustSize(SimCameraAdjustSize.VIEW_TYPE.Paddock);

        CamEffectControl camEffectControl = raceCam.GetComponent<CamEffectControl>();
        if (camEffectControl != null) {
            camEffectControl.SetColorFulEffect(RACE_STATE.PADDOCK);
        }
    }

    /// <summary>
    /// Unfreezes a tutorial intro and cuts the time left to at most 1 second; 8 becomes 1 and 0.4
    /// stays 0.4. The fade and the end then follow on the next ticks.
    /// </summary>
    public void ForceIntroCamEnd()
    {
        tutorialNextEvent = true;
        if (animTime > 1f) animTime = 1f;
    }

    /// <summary>
    /// Keeps the current rig's camera matched to IsActiveCam. It moves between end, replay,
    /// ceremony and trigger rigs, then updates the rigs and the horse number labels.
    /// </summary>
    private void LateUpdate() {
        if (curCamData == null) {
            return;
        }

        if (curCamData.Camera.enabled != IsActiveCam) {
            curCamData.Camera.enabled = IsActiveCam;
        }

        bool startAutoReset = false;

        if (RaceBorder != null)
        {
            Horse horse = RaceBorder.GetHorseByGrade(1);
            if (horse == null)
            {
                // 順位が狂っている時は後半の馬を狙う
                for (int i = RaceBorder.horses.Length / 2; i < RaceBorder.horses.Length; i++)
                {
                    // Focuses the first non-null horse in the back half; the loop exits early only
                    // when a DepthOfField exists.
                    if (curDOF != null && RaceBorder.horses[i] != null)
                    {
                        curDOF.focalTransform = RaceBorder.horses[i].Transform;
                        break;
                    }
                }
            }
            else
            {
                if (curDOF != null) {
                    curDOF.focalTransform = horse.Transform;
                }

                // && binds before ||. The end camera starts while racing once the grade-1 horse is
                // within raceEnd.runLength of the finish, or whenever the race has ended. For
                // example, runLength 200 and RemainLength 150 switches to the end camera.
                if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACE && horse.RemainLength < raceEnd.runLength
                    || MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACEEND)
                {
                    if (curCamState != CamStateEnd)
                    {
                        OnStartEndCam();
                    }
                }
                else if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.REPLAY)
                {
                    if (curCamState != CamStateReplay)
                    {
                        OnStartReplayCam();
                    }
                }
                else if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.CEREMONY || 
                         MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.STILL)
                {
                    // Ceremony and still states switch once to the ceremony rig drawn in Init.
                    if (curCamState != CamStateCeremony)
                    {
                        curCamState = CamStateCeremony;
                        RaceCameraData backupCamData = curCamData;
                        if (backupCamData != null)
                        {
                            SetActiveCam(backupCamData.gameObject, false);
                        }
                        curCamData = raceCeremony;
                        if (curCamData != null)
                        {
                            SetActiveCam(curCamData.gameObject, true);
                        }
                        curCamData.Init(raceCam, RaceBorder, Paddock, backupCamData, null, null, 0f);
                    }
                }
                else if (RaceBorder.autoCamTarget)
                {
                    // With auto target mode on, a rig kept back by SetRaceSelectCam becomes
                    // current again on raceCam, and this frame's OnLateUpdate calls get
                    // startAutoReset.
                    if (autoRaceCamData != null)
                    {
                        curCamData = autoRaceCamData;
                        SetActiveCam(raceCamTarget.gameObject, false);
                        SetActiveCam(raceCam.gameObject, true);
                        autoRaceCamData = null;
                        startAutoReset = true;
                    }
                    // When the horse passes the next trigger's start distance and the list
                    // advances, a new rig takes over with the overshoot as its gap.
                    if (curCamData.nextTrigger != null && curCamData.nextTrigger.InitialDistance < horse.baseCenterPoint.MoveLength)
                    {
                        if (camDataList.SetNextTrigger())
                        {
                            SetCurTrigger(horse.baseCenterPoint.MoveLength - curCamData.nextTrigger.InitialDistance, ref curCamData, true);
                        }
                    }
                }
                else if (autoRaceCamData != null && autoRaceCamData.nextTrigger != null && autoRaceCamData.nextTrigger.InitialDistance < horse.baseCenterPoint.MoveLength)
                {
                    // While a select camera is shown, the hidden auto rig still moves through
                    // triggers without being made visible.
                    if (camDataList.SetNextTrigger())
                    {
                        SetCurTrigger(horse.baseCenterPoint.MoveLength - autoRaceCamData.nextTrigger.InitialDistance, ref autoRaceCamData, false);
                    }
                }
            }
        }

        // Both rigs update every frame, so the hidden auto rig keeps tracking.
        if (curCamData != null)
        {
            curCamData.OnLateUpdate(startAutoReset);
        }
        if (autoRaceCamData != null)
        {
            autoRaceCamData.OnLateUpdate(startAutoReset);
        }

        if (RaceBorder != null)
        {
            // Horse number labels update after the rigs in the same LateUpdate.
            for (int i = 0; i < RaceBorder.horses.Length; i++)
            {
                RaceBorder.horses[i].numInfo.OnLateUpdate();
            }
        }
    }

    /// <summary>
    /// Sets autoCamTarget and drops the auto rig, so a select camera cannot outlast the finish. The
    /// view moves to the end rig on raceCam and the clone is hidden.
    /// </summary>
    public void OnStartEndCam() {
        curCamState = CamStateEnd;
        RaceBorder.autoCamTarget = true;
        autoRaceCamData = null;
        RaceCameraData backupCamData = curCamData;
        if (backupCamData != null) {
            SetActiveCam(backupCamData.gameObject, false);
        }
        curCamData = raceEnd;
        if (curCamData != null)
        {
            SetActiveCam(curCamData.gameObject, true); //　カメラ保持オブジェクトをActiveに変えることで、RaceBorderでカメラを引用できるようにする
        }
        SetActiveCam(raceCamTarget.gameObject, false);
        SetActiveCam(raceCam.gameObject, true); // 本体カメラを動かす
        curCamData.Init(raceCam, RaceBorder, Paddock, backupCamData, null, null, 0f);
    }

    /// <summary>
    /// Like OnStartEndCam, but it leaves autoCamTarget, autoRaceCamData and which of raceCam or the
    /// clone is active unchanged.
    /// </summary>
    public void OnStartReplayCam()
    {
        curCamState = CamStateReplay;
        RaceCameraData backupCamData = curCamData;

        if (backupCamData != null)
        {
            SetActiveCam(backupCamData.gameObject, false);
        }
        curCamData = raceReplay;
        if (curCamData != null)
        {
            SetActiveCam(curCamData.gameObject, true); //　カメラ保持オブジェクトをActiveに変えることで、RaceBorderでカメラを引用できるようにする
        }
        curCamData.Init(raceCam, RaceBorder, Paddock, backupCamData, null, null, 0f);
    }

    public bool IsEnableRaceSelectCam()
    {
        if (curCamState == CamStateList)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only works in list state. The first call stores the current rig as autoRaceCamData and swaps
    /// raceCam for the clone; later calls keep that stored rig and only draw a new select rig for
    /// the clone.
    /// </summary>
    public void SetRaceSelectCam()
    {
        if (curCamState != CamStateList) return;

        RaceCameraData backupCamData = curCamData;
        if (autoRaceCamData == null)
        {
            autoRaceCamData = curCamData;
            SetActiveCam(raceCam.gameObject, false);
            SetActiveCam(raceCamTarget.gameObject, true);
        }
        // 自動追従カメラとして設定
        int place = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace;
        curCamData = raceEvent[place].raceSelect[Random.Range(0, raceEvent[place].raceSelect.Length)];
        curCamData.Init(raceCamTarget, RaceBorder, Paddock, backupCamData, null, null, 0f);
    }

    /// <summary>
    /// Deactivating anything clears curDOF, so the last call decides it. OnStartEndCam turns off
    /// the clone before turning on raceCam, leaving curDOF on raceCam.
    /// </summary>
    private void SetActiveCam(GameObject obj, bool active) {
        obj.SetActive(active);
        if (active) {
            curDOF = obj.GetComponent<UnityStandardAssets.ImageEffects.DepthOfField>();
        } else {
            curDOF = null;
        }
    }

    /// <summary>
    /// The setter changes nothing, not even isActiveCam, while raceCam is null; assigning
    /// isActiveCam directly skips the camera and CameraBody.
    /// </summary>
    public bool IsActiveCam
    {
        get
        {
            return isActiveCam;
        }
        set
        {
            if (raceCam != null)
            {
                raceCam.enabled = value;
                if (raceCamBody != null)
                {
                    raceCamBody.enabled = value;
                }
                isActiveCam = value;
            }
        }
    }
    [HideInInspector]
    public bool isActiveCam = false;

    /// <summary>
    /// One per place: the select rig options, the end and replay rigs, and the ceremony options.
    /// </summary>
    [System.Serializable]
    public struct EventCamera
    {
        public RaceCameraData[] raceSelect;
        public RaceCameraData raceEnd;
        public RaceCameraData raceReplay;
        public RaceCameraData[] raceCeremony;
    }
}
