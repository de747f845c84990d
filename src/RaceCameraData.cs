/*
 * Drives one Unity camera shot from per-shot settings. Init binds a camera, the race border or
 * paddock, the previous shot's data and the current and next triggers. It then places the camera
 * for the start of the shot, sets the starting field of view and blur, and runs a first update.
 * Each frame, OnLateUpdate calls SetTarget to pick the horse and recompute a 0..1 progress value,
 * then calls UpdateData. UpdateData dispatches on camType and, for race shots, on camMoveType to a
 * routine that moves the camera, aims it through a CamTransformLookAt overload and interpolates
 * field of view over progress; UpdateFX then fades the blur. Horse poses are cached between
 * updates so the camera can turn along with its horse.
 */
using UnityEngine;
using Colorful;

public class RaceCameraData : MonoBehaviour
{
    /// <summary>
    /// This component's own transform, read as the authored camera pose for the shot.
    /// </summary>
    private Transform dataTransform;
    private string filmFormatName;

    [HideInInspector]
    public int lensKitIndex;
    
    [HideInInspector]
    public bool smoothLookAt = true;
    
    /// <summary>
    /// Set by either Init overload; every update routine writes this camera's fieldOfView.
    /// </summary>
    public Camera Camera
    {
        get;
        private set;
    }
    
    /// <summary>
    /// When present, field of view comes from its LensFOVList, indexed by the three
    /// *LensFocalLength fields; when null, the camStartFOV, camMidFOV and camFinishFOV floats are
    /// used instead.
    /// </summary>
    public CameraBody CameraBody
    {
        get;
        private set;
    }
	
	[HideInInspector]
	public Transform camTransform;
    
    /// <summary>
    /// The previous shot; Init copies its camera pose when startSmooth or usePreCamTr asks the shot
    /// to continue from where that shot left off.
    /// </summary>
    [HideInInspector]
    public RaceCameraData preCamData;
    
    [HideInInspector]
    public RaceCameraTrigger curTrigger;
    
    [HideInInspector]
    public RaceCameraTrigger nextTrigger;

    [HideInInspector]
    public CAM_TYPE camType;
    
	/// <summary>
	/// Total distance for RaceEnd and RaceReplay shots; Init copies it into totalLength, the
	/// divisor for progress.
	/// </summary>
	[HideInInspector]
    public float runLength;

	/// <summary>
	/// With a CameraBody this is a fraction of progress at which the mid lens is reached, and
	/// values outside (0,1) skip the mid lens. Without one, RaceEnd treats it as a distance and
	/// divides it by totalLength.
	/// </summary>
	[HideInInspector]
    public float midLength;

	[HideInInspector]
    public float camStartFOV;

	[HideInInspector]
    public float camMidFOV;

	[HideInInspector]
    public float camFinishFOV;

	[HideInInspector]
    public int startLensFocalLength;

	[HideInInspector]
    public int midLensFocalLength;

	[HideInInspector]
    public int finishLensFocalLength;
    
	[HideInInspector]
    public float horseChangeDamping = 6.0f;
    
	[HideInInspector]
    public float lookAtDamping = 6.0f;
    
	[HideInInspector]
    public float moveDamping = 3.0f;
    
	[HideInInspector]
    public float heightDamping = 2.0f;

    /// <summary>
    /// Smallest remaining aim angle reached while smoothing towards the current horse. Reset to
    /// MaxValue on every target change so that the first frame of a new target starts a fresh
    /// damping run.
    /// </summary>
    private float dampMinAngle = float.MaxValue;

	[HideInInspector]
	public bool usePreCamTr = false;
    
	[HideInInspector]
    public Vector3 standPos;

	[HideInInspector]
    public float standTime;

	[HideInInspector]
    public Vector3 reviseTargetPosStart;

	[HideInInspector]
    public Vector3 reviseTargetPosEnd;

	[HideInInspector]
    public float hightValue;

	[HideInInspector]
    public float hightTime;

	[HideInInspector]
    public float delayTime;

	[HideInInspector]
    public CAM_MOVE_TYPE camMoveType = CAM_MOVE_TYPE.Straight;

	[HideInInspector]
    public CurvySpline camSpline;

	[HideInInspector]
    public Vector3 camInitPos;

	[HideInInspector]
    public Vector3 camDeltaPos;
    
    [HideInInspector]
    public bool setTestValue;
    
    [HideInInspector]
    public bool getTestValue;

    public Camera testCam;

    [HideInInspector]
    public bool startSmooth;

    [HideInInspector]
    public bool smoothMove = false;

    [HideInInspector]
    public bool smoothHeight = false;

    /// <summary>
    /// In the race look-at it holds the last aim point; in the paddock look-at it holds the eased
    /// direction from the camera to the horse.
    /// </summary>
    [HideInInspector]
    public Vector3 preTargetPos;
    private float preMoveDampingMag;

	/// <summary>
	/// Blur lasts this many seconds of simulation time; zero or less disables blur for the shot.
	/// </summary>
	[HideInInspector]
    public float FXGaussianBlurTime;
	[HideInInspector]
    public int FXGaussianBlurPasses = 1;
	[HideInInspector]
    public float FXGaussianBlurDownscaling = 1f;
	[HideInInspector]
    public float FXGaussianBlurAmount = 1f;

    public GaussianBlur GaussianBlur
    {
        get;
        private set;
    }
    /// <summary>
    /// Simulation seconds since InitFX, compared against FXGaussianBlurTime.
    /// </summary>
    private float fxTime = 0;

    /// <summary>
    /// Distance that maps to progress 0..1: the gap between the two triggers for race shots, or
    /// runLength for RaceEnd and RaceReplay.
    /// </summary>
    private float totalLength = 0;
    /// <summary>
    /// preProgress holds the previous frame's progress, so the Straight mode with a CameraBody can
    /// move the camera by the per-frame change rather than by the absolute value.
    /// </summary>
    private float preProgress = 0;
    private float curProgress = 0;

    /// <summary>
    /// startTargetHorse keeps the horse chosen in Init, so Spline shots stay on it even when
    /// SetTarget switches targetHorse later.
    /// </summary>
    private ModelBase targetHorse;
    private ModelBase startTargetHorse;
    /// <summary>
    /// Time.time of the last target change; PaddockMove uses it to ease the spline position after a
    /// switch.
    /// </summary>
    private float targetTime = 0;

	/// <summary>
	/// Grows while the Straight camera sits close to a horse and is subtracted from camDeltaPos.z,
	/// slowing the approach towards the target.
	/// </summary>
	private float collisionZ = 0f;
    /// <summary>
    /// Previous-frame horse poses, indexed by horse ID - 1; SetPreHorsePos enlarges them when the
    /// field has more than nine horses.
    /// </summary>
    private Vector3[] preHorsePos = new Vector3[9];
    private Quaternion[] preHorseRot = new Quaternion[9];
    /// <summary>
    /// Horizontal half-size of the box around each horse that counts as a collision for the
    /// Straight camera.
    /// </summary>
    private float camCollision = 3f;

    /// <summary>
    /// curIndex is the paddock horse currently shown; selectIndex is -1 while no horse is picked by
    /// hand, which lets SetTarget switch horses automatically.
    /// </summary>
    private int curIndex = 0;
    private int selectIndex = -1;
    /// <summary>
    /// Countdown for PaddockMove; when it reaches zero the next horse is taken and it restarts at
    /// standTime.
    /// </summary>
    private float standCurTime = 0;
    
    /// <summary>
    /// startPos is the authored pose after Init's RaceEnd adjustment; startDeltaPos is that point
    /// in the current trigger's local frame.
    /// </summary>
    private Vector3 startPos;
    private Vector3 startDeltaPos;
    private Quaternion startRot;
    
    /// <summary>
    /// Finish line position; race aiming switches to it once the target horse has finished, and
    /// replay shots aim at it.
    /// </summary>
    private Vector3 goalPos;
    
    /// <summary>
    /// Spline parameter used for the paddock camera on the previous frame, the starting point for
    /// easing.
    /// </summary>
    private float preCamTF = 0;

    /// <summary>
    /// Replay animation state: NONE until StartAnimation sets PLAY, and UpdateDataReplayCam sets
    /// END once the rise time has passed.
    /// </summary>
    private CAM_ANIM_STEP camAnimStep = CAM_ANIM_STEP.NONE;
    private float startAnimTime = 0;
    private float playTime = 0;

    public ModelBase GetTargetHorse()
    {
        return targetHorse;
    }

    /// <summary>
    /// Race-side setup; must run before OnLateUpdate. SetTarget(true) runs before the placement
    /// code so that targetHorse and curProgress are ready. The final UpdateData(true, ...) snaps
    /// the camera into its first pose instead of smoothing it in.
    /// </summary>
    public void Init(Camera cam, RaceBorder border, Paddock paddock, RaceCameraData preData, RaceCameraTrigger curCamTrigger, RaceCameraTrigger nextCamTrigger, float triggerGap)
    {
        // A null camera leaves the component untouched, so later updates would have no camera to
        // drive.
        if(cam == null) { return; }

        this.Camera = cam;
        this.CameraBody = cam.GetComponent<CameraBody>();
        // The CameraBody lifecycle methods are called here by hand before its lens list is read
        // below.
        if (this.CameraBody != null) { this.CameraBody.OnAwake(); this.CameraBody.OnStart(); }

        this.RaceBorder = border;
        this.Paddock = paddock;

        preCamData = preData;
        curTrigger = curCamTrigger;
        nextTrigger = nextCamTrigger;

        collisionZ = 0f;

        if(Camera == null) { return; }

        // These move types aim directly each frame, so the damped look-at is turned off for them.
        if (camMoveType == CAM_MOVE_TYPE.Spline || camMoveType == CAM_MOVE_TYPE.Fixed || camMoveType == CAM_MOVE_TYPE.Select)
        { smoothLookAt = false; }

        this.dataTransform = base.transform;
        this.camTransform = cam.transform;

        if (this.RaceBorder != null)
        { this.RaceBorder.horseChangeDamping = this.horseChangeDamping; }
        
        // For RaceEnd the authored pose is replaced with a point offset from the finish line by
        // camDeltaPos in the finish line's frame. For example, (0, 5, -20) with a finish line
        // facing +z gives a point 20 behind it and 5 above it.
        if(camType == CAM_TYPE.RaceEnd)
        {
            goalPos = this.RaceBorder.splineTrack.endLinePos;
            startPos = goalPos + this.RaceBorder.splineTrack.endLineQuat * camDeltaPos;

            this.dataTransform.position = startPos;
            this.dataTransform.rotation = this.RaceBorder.splineTrack.endLineQuat;
        }
        else if (camType == CAM_TYPE.RaceReplay)
        {
            goalPos = this.RaceBorder.splineTrack.endLinePos;
        }

        // Read after the RaceEnd repositioning above, so startPos reflects it.
        startPos = this.dataTransform.position;

        camAnimStep = CAM_ANIM_STEP.NONE;
        startAnimTime = 0;
        playTime = 0;

        // bFirst makes preProgress equal curProgress, so the first per-frame progress change is
        // zero.
        SetTarget(true);
        startTargetHorse = targetHorse;

        if (camType == CAM_TYPE.Race)
        {
            // A Fixed camera never moves after this, so this pose is the whole shot: it is either
            // the previous shot's camera pose or the authored pose.
            if (camMoveType == CAM_MOVE_TYPE.Fixed && usePreCamTr)
            {
                if (preCamData != null)
                {
                    camTransform.position = preCamData.camTransform.position;
                    camTransform.rotation = preCamData.camTransform.rotation;
                }
                else
                {
                    camTransform.position = dataTransform.position;
                    camTransform.rotation = dataTransform.rotation;
                }
            }
            else if (camMoveType == CAM_MOVE_TYPE.Select)
            {
                // Without startSmooth the Select camera keeps its current pose here;
                // UpdateDataSelect places it on the first update.
                if (startSmooth && preCamData != null)
                {
                    camTransform.position = preCamData.camTransform.position;
                    camTransform.rotation = preCamData.camTransform.rotation;
                }
            }
            else
            {
                if(curTrigger != null)
                {
                    if (startSmooth && preCamData != null)
                    {
                        camTransform.position = preCamData.camTransform.position;
                        camTransform.rotation = preCamData.camTransform.rotation;
                    }
                    else if (targetHorse == null)
                    {
                        camTransform.position = dataTransform.position;
                        camTransform.rotation = dataTransform.rotation;
                    }
                    else
                    {
                        // 準備したカメラトリガーのポジションから向きを計算する
                        float lengthForTarget = (dataTransform.position - curCamTrigger.Transform.position).magnitude;

                        // Builds a vector with the same length as the authored camera's offset
                        // from the trigger, rotated by that offset's look rotation taken relative
                        // to the trigger's rotation. When the trigger has identity rotation this
                        // reproduces the authored offset exactly, now placed around the horse
                        // instead of the trigger.
                        Quaternion quatForTarget = (Quaternion.Inverse(curCamTrigger.Transform.rotation) * Quaternion.LookRotation(dataTransform.position - curCamTrigger.Transform.position));

                        Vector3 vecFromTarget = quatForTarget * (curCamTrigger.Transform.forward * lengthForTarget);

                        vecFromTarget = targetHorse.Position + vecFromTarget;
                        // Height stays at the authored camera height rather than following the
                        // horse.
                        vecFromTarget.y = dataTransform.position.y;

                        camTransform.position = vecFromTarget;

                        camTransform.LookAt(targetHorse.Position);
                    }

                    startRot = curTrigger.Transform.rotation;

                    // The Straight mode without a CameraBody later adds this local offset in the
                    // horse's frame.
                    startDeltaPos = Quaternion.Inverse(startRot) * (startPos - curTrigger.Transform.position);
                }
            }
        }
        else if (camType == CAM_TYPE.RaceEnd)
        {
            if (targetHorse != null)
            {
                totalLength = runLength;
                // The horse's remaining distance minus the part of the run after the mid point.
                // For example, runLength 200, midLength 0.25 and RemainLength 300 give 300 - 150 =
                // 150; without a CameraBody, midLength 50 gives the same 150. Results below zero
                // clamp to 0.
                float targetRunLength = Mathf.Max(0f, ((Horse)targetHorse).baseCenterPoint.RemainLength - (totalLength - (totalLength * midLength)));

                if (this.CameraBody == null) { targetRunLength = Mathf.Max(0f, ((Horse)targetHorse).baseCenterPoint.RemainLength - (totalLength - midLength)); }
                
                if(camMoveType == CAM_MOVE_TYPE.Spline)
                {
                    // The Spline move type starts at the beginning of its own spline instead of a
                    // point on the track.
                    camTransform.position = camSpline.Interpolate(0f);
                }
                else
                {
                    CurvySplineGroup spline = this.RaceBorder.splineTrack.splineGroup;

                    // Converts a distance measured from the track spline's start into the spline
                    // parameter at that point.
                    float targetTF = spline.DistanceToTF(spline.Length - targetRunLength);

                    Vector3 posOnSpline = spline.Interpolate(targetTF);
                    Quaternion rotOnSpline = spline.GetOrientationFast(targetTF);

                    // camDeltaPos is applied in the track's orientation at that point, so the
                    // offset follows the curve of the track.
                    posOnSpline = posOnSpline + (rotOnSpline * camDeltaPos);

                    camTransform.position = posOnSpline;
                    camTransform.rotation = dataTransform.rotation;
                }
            }
            else
            {
                camTransform.position = dataTransform.position;
                camTransform.rotation = dataTransform.rotation;
            }
        }
        else if (camType == CAM_TYPE.RaceReplay)
        {
            // The replay camera starts at the authored point facing the finish line, and that
            // facing is written back to the authored rotation.
            camTransform.position = dataTransform.position;
            camTransform.LookAt(goalPos);

            dataTransform.rotation = camTransform.rotation;
        }
        else if (camType == CAM_TYPE.Ceremony)
        {
            // The offset is (1, 0, camInitPos.z) in the horse's frame, yawed by camInitPos.x
            // degrees about world up, with height fixed at camInitPos.y above the horse. For a
            // horse facing +z and camInitPos (90, 2, 0), the camera lands 1 unit behind and 2
            // above it.
            Vector3 posOnEnd = new Vector3(1, 0, this.camInitPos.z);
            posOnEnd = (this.targetHorse.Transform.rotation * posOnEnd);
            posOnEnd = Quaternion.AngleAxis(this.camInitPos.x, Vector3.up) * posOnEnd;
            posOnEnd = posOnEnd + this.targetHorse.Position;
            posOnEnd.y = this.targetHorse.Position.y + this.camInitPos.y;

            camTransform.position = posOnEnd;
            camTransform.LookAt(targetHorse.Position);
        }
        else
        {
            camTransform.position = dataTransform.position;
            camTransform.rotation = dataTransform.rotation;
        }

        //カメラとの距離を計算するための処理
        if (camType == CAM_TYPE.RaceEnd || camType == CAM_TYPE.RaceReplay)
        {
            // Computed after the placement code, so the SetTarget call in Init ran with the
            // totalLength left from before.
            totalLength = runLength;
        }
        else if (nextTrigger != null)
        {
            // For example, triggers at 400 and 600 give a span of 200.
            totalLength = nextTrigger.InitialDistance - curTrigger.InitialDistance;
        }
        else
        {
            totalLength = 0;
        }

        // The shot opens on the start lens; each update routine then sets the field of view from
        // progress.
        if (this.CameraBody == null) { Camera.fieldOfView = camStartFOV; }
        else { Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV; }

        this.InitFX(cam);
        
        // Skipped when no horse exists, since every update routine needs a target.
        if (targetHorse != null)
        {
            UpdateData(true, false);
        }
    }


    /// <summary>
    /// Both properties can be set by the race Init; every branch checks RaceBorder first, so race
    /// behaviour wins when both are set.
    /// </summary>
    public Paddock Paddock
    {
        get;
        private set;
    }
    
    public RaceBorder RaceBorder
    {
        get;
        private set;
    }
    
    /// <summary>
    /// Paddock setup; RaceBorder is left unset here, so the paddock branches of SetTarget and the
    /// look-at are used. Registering with the paddock selection UI must happen before the first
    /// SetTarget, which updates that UI.
    /// </summary>
    public void Init(Camera cam, Paddock paddock)
    {
        this.Camera = cam;
        this.CameraBody = cam.GetComponent<CameraBody>();
        this.Paddock = paddock;

        this.dataTransform = base.transform;
        this.camTransform = cam.transform;

        MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.paddockUISelect.Init(this);

        PaddockHorse[] horses = this.Paddock.GetPaddockHorses();

        if (horses != null)
        {
            // Starting past the last index makes PaddockMove's first advance wrap to 0, so the
            // first horse is shown first.
            curIndex = horses.Length;
        }

        this.InitFX(cam);

        // A zero countdown forces PaddockMove to take a horse on the first SetTarget.
        standCurTime = 0;

        SetTarget(true);
        startTargetHorse = targetHorse;

        UpdateData(true, false);
    }

    /// <summary>
    /// Resets the blur clock and configures the camera's GaussianBlur; UpdateFX later fades its
    /// Amount from here.
    /// </summary>
    private void InitFX(Camera cam)
    {
        fxTime = 0f;
        GaussianBlur = cam.GetComponent<GaussianBlur>();
        if (0f < FXGaussianBlurTime)
        {
            GaussianBlur.enabled = true;
            GaussianBlur.Passes = FXGaussianBlurPasses;
            GaussianBlur.Downscaling = FXGaussianBlurDownscaling;
            GaussianBlur.Amount = FXGaussianBlurAmount;
        }
        else
        {
            GaussianBlur.enabled = false;
        }
    }

    /// <summary>
    /// Starts the replay rise; playTime is measured from the border's RealFixedUpdateTime taken
    /// here, which stays 0 if there is no border.
    /// </summary>
    public void StartAnimation()
    {
        camAnimStep = CAM_ANIM_STEP.PLAY;

        if(RaceBorder != null) { this.startAnimTime = this.RaceBorder.RealFixedUpdateTime; }
        
        this.playTime = 0;
    }

    /// <summary>
    /// Ignoring null and the current horse means targetTime and dampMinAngle reset only on a real
    /// change. Otherwise the paddock easing and look-at damping would restart every frame.
    /// </summary>
    private void SetTargetHorse(ModelBase targetModel)
    {
        if (targetModel == null) { return; }
        if (targetHorse == targetModel) { return; }

        targetHorse = targetModel;

        targetTime = Time.time;

        dampMinAngle = float.MaxValue;

        if (this.CameraBody != null) { this.CameraBody.FocusTransform = this.targetHorse.Transform; }
    }

    /// <summary>
    /// A negative index clears the manual pick and returns control to automatic switching. The same
    /// index twice is a no-op. An index past the end also clears the pick. The return value is
    /// always the index now shown.
    /// </summary>
    public int SelectPaddockTarget(int index)
    {
        if (index < 0) { this.selectIndex = -1; return this.curIndex; }
        if (this.selectIndex == index) { return this.curIndex; }

        PaddockHorse[] horses = this.Paddock.GetPaddockHorses();

        if (horses.Length <= index)
        {
            this.selectIndex = -1;
            return this.curIndex;
        }

        this.selectIndex = index;

        this.curIndex = index;

        SetTargetHorse(horses[index]);

        return this.curIndex;
    }

    public int GetPaddockTargetPrev()
    {
        // Only computes the index; curIndex changes when the caller passes it to
        // SelectPaddockTarget. For example, 0 with eight horses gives 7.
        int targetIndex = this.curIndex - 1;
        PaddockHorse[] horses = this.Paddock.GetPaddockHorses();

        if (targetIndex < 0) { targetIndex = horses.Length - 1; }

        return targetIndex;
    }

    public int GetPaddockTargetNext()
    {
        int targetIndex = this.curIndex + 1;
        PaddockHorse[] horses = this.Paddock.GetPaddockHorses();

        // Past the last horse wraps to 0; curIndex itself is not changed here.
        if (horses.Length <= targetIndex) { targetIndex = 0; }

        return targetIndex;
    }


    /// <summary>
    /// The target and progress must update before UpdateData uses them; forceSet skips height and
    /// aim smoothing for this frame.
    /// </summary>
    public void OnLateUpdate(bool forceSet)
    {
        SetTarget(false);

        UpdateData(false, forceSet);

        UpdateFX();
    }

    private void UpdateFX()
    {
        // Advances by the simulation's fixed step rather than frame time.
        fxTime += MonoSingleton<Global>.Inst.Timer.SimFixedDeltaTime;

        if (fxTime < FXGaussianBlurTime)
        {
            float f = FXGaussianBlurTime - fxTime;
            // Amount falls linearly from FXGaussianBlurAmount to 0; for example, time 0.5, amount
            // 1 and 0.1 seconds elapsed give 0.8. With a time of zero or less the else branch
            // disables the blur on the first call.
            GaussianBlur.Amount = Mathf.Clamp((f * FXGaussianBlurAmount / FXGaussianBlurTime), 0f, 1f);
        }
        else
        {
            GaussianBlur.enabled = false;
        }
    }

    private void UpdateData(bool first, bool forceSet)
    {
        // On the first update the cache is filled before moving, so the previous and current horse
        // poses match and no carried rotation is applied.
        if(first) { SetPreHorsePos(); }

        if (camType == CAM_TYPE.Intro)
        {
            this.UpdateDataIntro(first, forceSet);
        }
        else if (camType == CAM_TYPE.PaddockFix)
        {
            this.UpdateDataPaddockFix(first, forceSet);
        }
        else if (camType == CAM_TYPE.PaddockMove)
        {
            this.UpdateDataPaddockMove(first, forceSet);
        }
        else if (camType == CAM_TYPE.RaceEnd)
        {
            this.UpdateDataEndCam(first, forceSet);
        }
        else if (camType == CAM_TYPE.RaceReplay)
        {
            this.UpdateDataReplayCam(first, forceSet);
        }
        else if (camType == CAM_TYPE.Ceremony)
        {
            this.UpdateDataCeremony(first, forceSet);
        }
        else if (camType == CAM_TYPE.Race)
        {
            if (camMoveType == CAM_MOVE_TYPE.Straight)
            {
                this.UpdateDataStraight(first, forceSet);
            }
            else if (camMoveType == CAM_MOVE_TYPE.Spline)
            {
                this.UpdateDataSpline(first, forceSet);
            }
            else if (camMoveType == CAM_MOVE_TYPE.Fixed)
            {
                this.UpdateDataFixed(first, forceSet);
            }
            else if (camMoveType == CAM_MOVE_TYPE.Select)
            {
                this.UpdateDataSelect(first, forceSet);
            }
        }

        // On later frames the cache is filled after moving, so the next frame compares against
        // this frame's horse poses.
        if(!first) { SetPreHorsePos(); }
    }

    private void SetPreHorsePos()
    {
        if (RaceBorder != null && RaceBorder.horses != null)
        {
            // The cache grows to fit the field, so every horse has an entry.
            if (this.preHorsePos.Length < RaceBorder.horses.Length)
            {
                this.preHorsePos = new Vector3[RaceBorder.horses.Length];
                this.preHorseRot = new Quaternion[RaceBorder.horses.Length];
            }
            for (int i = 0; i < RaceBorder.horses.Length; i++)
            {
                // Filled by array position while readers use ID - 1, so horse IDs are expected to
                // be 1-based and in array order.
                this.preHorsePos[i] = RaceBorder.horses[i].Position;
                this.preHorseRot[i] = RaceBorder.horses[i].Transform.rotation;
            }
        }
    }

    /// <summary>
    /// Intro shot: the camera holds the authored pose each frame, and after 10 seconds of
    /// simulation time the background volume ramps up.
    /// </summary>
    private void UpdateDataIntro(bool first, bool forceSet)
    {
        if (first)
        {
            this.playTime = 0;
        }
        else
        {
            this.playTime += MonoSingleton<Global>.Inst.Timer.SimFixedDeltaTime;
        }

        if (10f < this.playTime && this.RaceBorder != null)
        {
            // Volume rises by 50 per second after 10 seconds; at playTime 10.2 it is 20.
            this.RaceBorder.raceSound.bgSound.volume = 10f + ((this.playTime - 10f) * 100f / 2f);
        }

        // ゲートイン前のカメラの向き
        camTransform.position = dataTransform.position;
        camTransform.rotation = dataTransform.rotation;

        if (this.CameraBody == null) { Camera.fieldOfView = camStartFOV; }
        else { Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV; }
    }

    /// <summary>
    /// The camera stays on the authored point and only its aim follows the horse, smoothed through
    /// the paddock look-at.
    /// </summary>
    private void UpdateDataPaddockFix(bool first, bool forceSet)
    {
        camTransform.position = dataTransform.position;

        if (this.CameraBody == null) { Camera.fieldOfView = camStartFOV; }
        else { Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV; }

        this.CamTransformLookAt(this.targetHorse, first, forceSet);
    }

    private void UpdateDataPaddockMove(bool first, bool forceSet)
    {
        // Only an exact PaddockHorse has the spline walker read below; any other model leaves the
        // camera unchanged.
        if (this.targetHorse.GetType() != typeof(PaddockHorse)) { return; }

        PaddockHorse paddockHorse = (PaddockHorse)targetHorse;
        CurvySplineBase spline = paddockHorse.splineWalker.Spline;

        if (paddockHorse == null || spline == null) { return; }
        if (this.targetHorse.Transform == null) { return; }

        Vector3 targetPos = Vector3.zero;

        if (first)
        {
            // The first frame snaps the spline parameter to the horse, so easing starts from where
            // the horse is.
            preCamTF = spline.GetNearestPointTF(this.targetHorse.Transform.position);

            // ホースの位置を使う
            targetPos = this.targetHorse.Transform.position;

            // カメラのトランスフォームを設定
            this.camTransform.position = this.targetHorse.Transform.position + (this.targetHorse.Transform.rotation * this.camInitPos);
        }
        else
        {
            // 現在のホースポジションから、次のカメラのトランスフォームを算出して設定する
            float curTF = spline.GetNearestPointTF(this.targetHorse.Transform.position);

            float remain = Mathf.Max(0f, (lookAtDamping - (Time.time - targetTime)));
            // The fraction grows with time since the last target switch and reaches 1 after
            // lookAtDamping seconds. With lookAtDamping 6 and 3 seconds elapsed the parameter
            // moves halfway, and after that it follows the horse's nearest point directly.
            curTF = LerpTF(preCamTF, curTF, ((lookAtDamping - remain) / lookAtDamping));

            preCamTF = curTF;

            Quaternion orientationForCam = spline.GetOrientationFast(curTF);
            targetPos = spline.Interpolate(curTF);

            // ホースの位置にspline周りのカメラの位置を組み合わせて使う
            this.camTransform.position = targetPos + (this.targetHorse.Transform.rotation * this.camInitPos); 
        }

        if (this.CameraBody == null) { Camera.fieldOfView = camStartFOV; }
        else { Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV; }

        this.CamTransformLookAt(targetPos, first);
    }

    /// <summary>
    /// Returns curTF plus time times the gap, or targetTF unchanged when either value exceeds 1.
    /// For example, 0.2 towards 0.6 with time 0.5 gives 0.4.
    /// </summary>
    private float LerpTF(float curTF, float targetTF, float time)
    {
        if (curTF <= 1f && targetTF <= 1f)
        {
            targetTF = curTF + ((targetTF - curTF) * time);
        }

        return targetTF;
    }

    private void UpdateDataEndCam(bool first, bool forceSet)
    {
        if (targetHorse == null) { return; }

        // playTime is kept at zero while the race is running or ending.
        if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACE ||
            MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACEEND)
        { playTime = 0f; }

        if (targetHorse != null)
        {
            // The camera rides its own spline by race progress, so it reaches the spline's end as
            // the target finishes.
            camTransform.position = camSpline.Interpolate(curProgress);

            this.CamTransformLookAt(targetHorse, first, forceSet);
        }

        if (this.CameraBody == null)
        {
            // Here midLength is a distance, so it becomes a fraction of the run. For example, 50
            // over 200 gives 0.25, and progress 0.125 lands halfway from the start field of view
            // to the mid one.
            float midPoint = (midLength / totalLength);

            if (curProgress < midPoint)
            {
                Camera.fieldOfView = camStartFOV + ((camMidFOV - camStartFOV) * (curProgress / midPoint));
            }
            else
            {
                Camera.fieldOfView = camMidFOV + ((camFinishFOV - camMidFOV) * ((curProgress - midPoint) / (1f - midPoint)));
            }
        }
        else
        {
            if (curProgress < midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV
                    + ((this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * (curProgress / midLength));
            }
            else
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV
                    + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV) * ((curProgress - midLength) / (1f - midLength)));
            }
        }
    }

    /// <summary>
    /// Replay shot: after StartAnimation and delayTime the camera rises and pushes along its own
    /// axes while the lens blends from start to finish over hightTime seconds.
    /// </summary>
    private void UpdateDataReplayCam(bool first, bool forceSet)
    {
        if (targetHorse == null) { return; }


        if(camAnimStep == CAM_ANIM_STEP.PLAY)
        {
            this.playTime = this.RaceBorder.RealFixedUpdateTime - this.startAnimTime;
            this.playTime = this.playTime - this.delayTime;

            if (0f < this.playTime)
            {
                // Once the rise time has passed, hightTime is overwritten with playTime so the
                // ratio is exactly 1, and the END state then holds that final offset because
                // playTime stops changing. For example, hightTime 2, delay 1 and 2 seconds elapsed
                // give playTime 1 and a ratio of 0.5.
                if (this.hightTime < this.playTime)
                {
                    this.hightTime = this.playTime;
                    this.camAnimStep = CAM_ANIM_STEP.END;
                }
            }
            else
            {
                this.playTime = 0;
            }

            Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * (this.playTime / this.hightTime));
        }
        else if (this.camAnimStep == CAM_ANIM_STEP.END)
        {
            Camera.fieldOfView = this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV;
        }
        else
        {
            // Before StartAnimation the offset is zero and the start lens is used.
            this.playTime = 0;

            Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV;
        }

        Vector3 addPos = Vector3.zero;
        addPos.y = addPos.y + ((this.camDeltaPos.y * this.playTime) / this.hightTime);
        addPos.z = addPos.z + ((this.camDeltaPos.z * this.playTime) / this.hightTime);

        // The offset is applied in the camera's current rotation on top of the authored point.
        camTransform.position = dataTransform.position + (this.camTransform.rotation * addPos);

        this.CamTransformLookAt(this.goalPos, first);
    }

    /// <summary>
    /// Ceremony shot: orbits the horse using the same offset Init uses, with smoothed height and
    /// aim, and a linear start-to-finish lens blend.
    /// </summary>
    private void UpdateDataCeremony(bool first, bool forceSet)
    {
        if (targetHorse == null) { return; }
        
        Vector3 posOnEnd = new Vector3(1, 0, this.camInitPos.z);
        posOnEnd = (this.targetHorse.Transform.rotation * posOnEnd);
        posOnEnd = Quaternion.AngleAxis(this.camInitPos.x, Vector3.up) * posOnEnd;
        posOnEnd = posOnEnd + this.targetHorse.Position;
        posOnEnd.y = this.targetHorse.Position.y + this.camInitPos.y;

        this.CamTransformPos(posOnEnd, first, forceSet);
        this.CamTransformLookAt(targetHorse, first, forceSet);

        if (this.CameraBody == null)
        {
            Camera.fieldOfView = camStartFOV + ((camFinishFOV - camStartFOV) * curProgress);
        }
        else
        {
            Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * curProgress);
        }
    }
    
    /// <summary>
    /// Race camera that travels with the target. Without a CameraBody it sits at a fixed offset
    /// that changes with absolute progress. With one it moves by each frame's progress change from
    /// wherever it already is.
    /// </summary>
    private void UpdateDataStraight(bool first, bool forceSet)
    {
        if (targetHorse == null) { return; }

        if(this.CameraBody == null)
        {
            // Negating x and z turns camDeltaPos into a move towards the start offset's opposite
            // side. For example, (2, 1, 4) at progress 0.5 gives (-1, 0.5, -2).
            Vector3 addPos = camDeltaPos * curProgress;
            addPos.x = -addPos.x;
            addPos.z = -addPos.z;

            // Rotating by the inverse and back again cancels out, so the target point is the
            // horse's centre point plus the horse-frame offset.
            Vector3 horseMove = Quaternion.Inverse(targetHorse.Transform.rotation) * ((Horse)targetHorse).baseCenterPoint.Transform.position;

            Vector3 targetPosition = (targetHorse.Transform.rotation) * ((horseMove + startDeltaPos) + addPos);

            this.CamTransformPos(targetPosition, first, forceSet);
            this.CamTransformLookAt(targetHorse, first, forceSet);

            Camera.fieldOfView = camStartFOV + ((camFinishFOV - camStartFOV) * curProgress);
        }
        else
        {
            // The camera's offset from the horse's last position, turned from the horse's last
            // rotation to its current one, so the camera swings with the horse's turns.
            Vector3 deltaCamPos = camTransform.position - this.preHorsePos[targetHorse.ID - 1];
            float deltaCamDist = deltaCamPos.magnitude;
            Vector3 normPos = (Quaternion.Inverse(preHorseRot[(targetHorse.ID - 1)]) * deltaCamPos);
            normPos = (targetHorse.Transform.rotation * normPos).normalized;

            Vector3 camPos = normPos;

            // Over the whole shot the camera orbits by -camDeltaPos.x degrees. For example, a
            // progress change of 0.01 with x = 90 turns it -0.9 degrees this frame.
            Quaternion camRotY = Quaternion.AngleAxis((curProgress - preProgress) * -camDeltaPos.x, Vector3.up);

            camPos = camRotY * camPos;
            // The distance shrinks by the progress change times camDeltaPos.z less collisionZ, and
            // the height rises by the same share of camDeltaPos.y.
            camPos = camPos * (deltaCamDist + (-((curProgress - preProgress) * (camDeltaPos.z - collisionZ))));
            camPos.y = camPos.y + ((curProgress - preProgress) * camDeltaPos.y);
            camPos = targetHorse.Position + camPos;

            //カメラが衝突しやすいので、先に確認してしまう。
            for (int i = 0; i < this.RaceBorder.horses.Length; i++)
            {
                if(Mathf.Abs(camPos.x - this.RaceBorder.horses[i].Transform.position.x) < this.camCollision)
                {
                    if(Mathf.Abs(camPos.z - this.RaceBorder.horses[i].Transform.position.z) < this.camCollision)
                    {
                        if(camPos.y - this.RaceBorder.horses[i].Transform.position.y < this.camCollision + 1f)
                        {
                            // The first horse found near the camera grows collisionZ, which slows
                            // the approach on the following frames; this frame's position is
                            // already computed.
                            float plX = Time.deltaTime * 3f;
                            collisionZ += plX;
                            break;
                        }
                    }
                }
            }

            CamTransformPos(camPos, first, forceSet);
            CamTransformLookAt(targetHorse, first, forceSet);

            // midLength outside (0, 1) means no mid lens. Otherwise, with midLength 0.4, progress
            // 0.2 lands halfway from the start lens to the mid lens, and progress 0.7 lands
            // halfway from the mid lens to the finish lens.
            if (midLength <= 0f || 1f <= midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * curProgress);
            }
            else if (curProgress < midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * (curProgress / midLength));

            }
            else
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV) * ((curProgress - midLength) / (1f - midLength)));
            }
        }
    }

    /// <summary>
    /// The camera rides its own spline by progress and keeps aiming at the horse chosen in Init;
    /// without a spline nothing is updated.
    /// </summary>
    private void UpdateDataSpline(bool first, bool forceSet)
    {
        if (camSpline == null) { return; }
        
        camTransform.position = camSpline.Interpolate(curProgress);

        this.CamTransformLookAt(startTargetHorse, first, forceSet);

        if (this.CameraBody == null)
        {
            Camera.fieldOfView = camStartFOV + ((camFinishFOV - camStartFOV) * curProgress);
        }
        else
        {
            if (midLength <= 0f || 1f <= midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * curProgress);
            }
            else if (curProgress < midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * (curProgress / midLength));
            }
            else
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV) * ((curProgress - midLength) / (1f - midLength)));
            }
        }
    }

    /// <summary>
    /// A Fixed camera keeps the pose Init gave it; only the lens changes with progress.
    /// </summary>
    private void UpdateDataFixed(bool first, bool forceSet)
    {
        if (this.CameraBody == null)
        {
            Camera.fieldOfView = camStartFOV + ((camFinishFOV - camStartFOV) * curProgress);
        }
        else
        {
            if (midLength <= 0f || 1f <= midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * curProgress);
            }
            else if (curProgress < midLength)
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[startLensFocalLength]._unityVFOV) * (curProgress / midLength));
            }
            else
            {
                Camera.fieldOfView = this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV + ((this.CameraBody.LensFOVList[finishLensFocalLength]._unityVFOV - this.CameraBody.LensFOVList[midLensFocalLength]._unityVFOV) * ((curProgress - midLength) / (1f - midLength)));
            }
        }
    }

    /// <summary>
    /// Orbits the target horse like the ceremony shot, with smoothed height and aim, and leaves the
    /// field of view unchanged.
    /// </summary>
    private void UpdateDataSelect(bool first, bool forceSet)
    {
        Vector3 posOnEnd = new Vector3(1, 0, this.camInitPos.z);
        posOnEnd = (this.targetHorse.Transform.rotation * posOnEnd);
        posOnEnd = Quaternion.AngleAxis(this.camInitPos.x, Vector3.up) * posOnEnd;
        posOnEnd = posOnEnd + this.targetHorse.Position;
        posOnEnd.y = this.targetHorse.Position.y + this.camInitPos.y;

        this.CamTransformPos(posOnEnd, first, forceSet);
        this.CamTransformLookAt(targetHorse, first, forceSet);
    }

    /// <summary>
    /// Chooses the horse to film and, for race shots, recomputes progress; the paddock branch may
    /// also switch horses and update the paddock UI.
    /// </summary>
    private void SetTarget(bool bFirst)
    {
        if (this.RaceBorder != null)
        {
            this.SetTargetHorse(this.RaceBorder.GetCamTarget(bFirst));

            if (targetHorse == null)
            {
                if (this.RaceBorder.horses.Length != 0)
                {
                    // Falls back to the middle of the field, for example index 4 of nine horses.
                    int horseIndex = this.RaceBorder.horses.Length / 2;

                    this.SetTargetHorse(this.RaceBorder.horses[horseIndex]);
                }

                if (targetHorse == null) { return; }
            }

            preProgress = curProgress;

            if(camType == CAM_TYPE.RaceEnd && targetHorse != null)
            {
                // For RaceEnd, progress is the share of the run covered, and 1 once the horse has
                // finished. For example, 50 remaining of 200 gives 0.75.
                curProgress = ((Horse)targetHorse).GameEnd ? 1 : 1f - Mathf.Clamp(((Horse)targetHorse).baseCenterPoint.RemainLength / totalLength, 0f, 1f);
            }
            else if (nextTrigger == null)
            {
                curProgress = 0;
            }
            else if (((Horse)targetHorse).baseCenterPoint.MoveLength == 0)
            {
                // Progress stays 0 until the horse has moved.
                curProgress = 0;
            }
            else
            {
                // For example, triggers at 400 and 600 with 500 covered give 1 - 100/200 = 0.5;
                // values before or after the span clamp to 0 or 1.
                curProgress = 1f - Mathf.Clamp((nextTrigger.InitialDistance - ((Horse)targetHorse).baseCenterPoint.MoveLength) / totalLength, 0f, 1f);
            }

            if (bFirst)
            {
                preProgress = curProgress;
            }
        }
        else if (this.Paddock != null)
        {
            // A horse picked by hand through SelectPaddockTarget blocks all automatic switching.
            if(0 <= this.selectIndex) { return; }

            if(camType == CAM_TYPE.PaddockFix)
            {
                PaddockHorse[] horses = this.Paddock.GetPaddockHorses();

                float dist = float.MaxValue; int index = -1;
                for(int i = 0; i < horses.Length; i++)
                {
                    // Picks the horse closest to standPos, so the fixed paddock camera follows
                    // whichever horse walks past it.
                    Vector3 mag = horses[i].Position - this.standPos;
                    float sqrDist = mag.magnitude;

                    if (sqrDist < dist)
                    {
                        dist = sqrDist;
                        index = i;
                    }
                }

                if(MonoSingleton<Global>.Inst.RaceInfo.SimUI != null && 0 <= index
                    && this.targetHorse != horses[index].Transform)
                {
                    curIndex = index;
                    SetTargetHorse(horses[index]);

                    // The UI arrow and the global paddock target use 1-based horse numbers.
                    MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.paddockUISelect.SetSelectArrow(index + 1);
                    MonoSingleton<Global>.Inst.ChangePaddockTarget(index + 1, MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.paddockUISelect);
                }
            }
            else if (camType == CAM_TYPE.PaddockMove)
            {
                // The countdown runs on frame time; every standTime seconds the next horse is
                // taken, wrapping after the last one.
                standCurTime -= Time.deltaTime;

                if(standCurTime <= 0f)
                {
                    standCurTime = standTime;

                    PaddockHorse[] horses = this.Paddock.GetPaddockHorses();

                    curIndex++;

                    if (horses.Length <= curIndex)
                    {
                        curIndex = 0;
                    }

                    SetTargetHorse(horses[curIndex]);

                    MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.paddockUISelect.SetSelectArrow(curIndex + 1);
                    MonoSingleton<Global>.Inst.ChangePaddockTarget(curIndex + 1, MonoSingleton<Global>.Inst.RaceInfo.SimUI.paddockUI.paddockUISelect);
                }
            }
            else
            {
                // Other paddock shots take the first horse once and keep it.
                if (targetHorse == null)
                {
                    PaddockHorse[] horses = this.Paddock.GetPaddockHorses();
                    if (horses != null && 0 < horses.Length) { SetTargetHorse(horses[0]); }
                }
            }
        }
    }

    /// <summary>
    /// x and z always snap. Unless forceSet is true, a startSmooth shot eases height by
    /// heightDamping times the frame time: on the first frame only when smoothHeight is set, and on
    /// every later frame. For example, damping 2 at 0.02 seconds closes 4% of the gap.
    /// </summary>
    private void CamTransformPos(Vector3 targetPos, bool first, bool forceSet)
    {
        if (!forceSet && this.startSmooth)
        {
            if ((first && this.smoothHeight) || (!first))
            {
                targetPos.y = Mathf.Lerp(this.camTransform.position.y, targetPos.y, this.heightDamping * Time.deltaTime);
            }
        }

        camTransform.position = targetPos;
    }

    private void CamTransformLookAt(ModelBase horse, bool first, bool forceSet)
    {
        if (horse == null) { return; }

        Vector3 targetHorsePos = horse.Position;

        if (camType == CAM_TYPE.Race || camType == CAM_TYPE.RaceEnd)
        {
            // After the target has finished, race shots aim at the finish line instead of the
            // horse.
            if (((Horse)targetHorse).GameEnd)
            {
                targetHorsePos = goalPos;
            }
        }
        
        // The aim offset blends from reviseTargetPosStart to reviseTargetPosEnd by progress; for
        // example, (0,0,0) to (0,2,0) at 0.5 gives (0,1,0).
        Vector3 offset = (curProgress * (reviseTargetPosEnd - reviseTargetPosStart) + reviseTargetPosStart);

        if (this.RaceBorder != null)
        {
            if (!forceSet && this.smoothLookAt && ((first && this.startSmooth) || (!first)))
            {
                // The offset is rotated by the look rotation of the target point's own position
                // vector.
                targetHorsePos = targetHorsePos + (Quaternion.LookRotation(targetHorsePos) * offset);

                Quaternion baseTr = Quaternion.LookRotation(targetHorsePos - camTransform.position);

                // First carries the camera's rotation through the horse's turn since the last
                // frame, using the cached rotation.
                Quaternion camDelta = Quaternion.Inverse(preHorseRot[horse.ID - 1]) * camTransform.rotation;
                Quaternion curCam = horse.Transform.rotation * camDelta;

                camTransform.rotation = curCam;

                float angle = Quaternion.Angle(camTransform.rotation, baseTr);

				float dot = Quaternion.Dot(camTransform.rotation, baseTr);

                // Allowed turn this frame, in degrees.
                float esp = Time.deltaTime * lookAtDamping;

                // The remaining angle may never grow past its smallest value so far. If the target
                // pulls away, the step is enlarged instead: with the best angle at 9.9 and an
                // angle of 12, the step becomes 2.1.
                if (angle - esp < dampMinAngle)
                {
                    dampMinAngle = Mathf.Max(angle - esp, 0f);
                }
                else
                {
                    esp = angle - dampMinAngle;
                }

                camTransform.rotation = Quaternion.RotateTowards(camTransform.rotation, baseTr, esp);
            }
            else
            {
                // Without smoothing, for example when forceSet is true, the camera snaps onto the
                // offset point.
                preTargetPos = targetHorsePos + (Quaternion.LookRotation(targetHorsePos) * offset);
                camTransform.LookAt(preTargetPos);
            }
        }
        else if (this.Paddock != null)
        {
            // Paddock aiming eases the camera-to-horse direction rather than the rotation,
            // snapping only on the first frame.
            if (first)
            {
                preTargetPos = horse.Position + offset - camTransform.position;
                
                camTransform.rotation = Quaternion.LookRotation(preTargetPos);
            }
            else
            {
                Vector3 target = horse.Position + offset - camTransform.position;

                // With damping 6 at 0.02 seconds, the direction moves 12% of the way each frame.
                preTargetPos = Vector3.Lerp(preTargetPos, target, Time.deltaTime * lookAtDamping);

                camTransform.rotation = Quaternion.LookRotation(preTargetPos);
            }
        }
    }

    /// <summary>
    /// Aims at a fixed point such as the finish line or a spline point, with the same
    /// progress-blended offset as the horse overload.
    /// </summary>
    private void CamTransformLookAt(Vector3 targetPos, bool first)
    {
        Vector3 offset = (curProgress * (reviseTargetPosEnd - reviseTargetPosStart) + reviseTargetPosStart);

        if (this.RaceBorder != null)
        {
            if (this.smoothLookAt && ((first && this.startSmooth) || !first))
            {
                this.camTransform.LookAt(targetPos);

                // The blend factor is the target horse's GradeTime over lookAtDamping, capped at
                // 1, so the offset fades in over that time. For example, GradeTime 3 with damping
                // 6 stops halfway between the plain aim and the offset aim.
                float angleDamp = Mathf.Max(0, this.lookAtDamping - ((Horse)targetHorse).GradeTime);

                Quaternion targetQuat = Quaternion.LookRotation(targetPos + ((Quaternion.LookRotation(targetPos) * offset)) - (camTransform.position));

                this.camTransform.rotation = Quaternion.Lerp(this.camTransform.rotation, targetQuat, ((this.lookAtDamping - angleDamp) / (this.lookAtDamping)));
            }
            else
            {
                camTransform.LookAt(targetPos + (Quaternion.LookRotation(targetPos) * offset));
            }
        }
        else if (this.Paddock != null)
        {
            // The paddock path always snaps and records the point it aimed at.
            this.preTargetPos = targetPos;
            camTransform.LookAt(targetPos + (Quaternion.LookRotation(targetPos) * offset));
        }
    }
}
