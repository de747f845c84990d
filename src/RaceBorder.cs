using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// Root of the race scene (the "Race" prefab). It builds the horses of the current race on the
/// race track, plays the intro, then plays back the server's race frames (GlobalData's
/// RACE_FRAME_DATA list) onto the horses on the race clock (GlobalTimer.playTime), ranks them live,
/// and runs the end of the race: finish, replay of the finish in slow motion, ceremony.
///
/// It steps with Global's fixed step (onFixedLateUpdatePlay), after the timer has moved the race
/// clock. Between two frames the horses are placed in proportion to the time. A client that is
/// behind the server's race clock (SetSkipTime) runs extra steps until it has caught up.
///
/// Horses are indexed by lane: horses[i] has ID i + 1 and follows the i-th horse of every frame.
/// Grades are 1-based: finished horses in the order they crossed the line, then the others by the
/// distance they have left. listGrade holds the horse indexes in grade order.
/// </summary>
public class RaceBorder : MonoBehaviour
{
	/// <summary>
	/// One horse's values for the current step, taken from the frames around the race clock.
	/// </summary>
	public class HorseStreamData
	{
		public float posX;
		public float posZ;
		public float prePosX;
		public float prePosZ;
		public float remainLength;
		public float centerTF;
		public float offset;
		public float speed;
		public STRATEGY_TRACK strategy;
	}

	/// <summary>Length and width of a horse, the box CheckExist grows by its margins.</summary>
	private const float HorseLength = 4f;
	private const float HorseWidth = 0.95f;
	/// <summary>Most extra steps run in one frame while catching up with the server.</summary>
	private const int MaxSkipStepsPerFrame = 200;

	/// <summary>The race horse prefab (Horse with its controllers, base points and number).</summary>
	public GameObject horse;
	/// <summary>Parent of the horses' ground effects; the race object itself when not set.</summary>
	public Transform particles;
	/// <summary>The finish is recorded for the replay from when the leader has this many metres left.</summary>
	public float replayLength = 150f;
	/// <summary>Seconds between the last horse's finish and the replay.</summary>
	public float replayDelay = 2f;

	[HideInInspector]
	public Horse[] horses = new Horse[0];
	[HideInInspector]
	public BetterList<int> listGrade = new BetterList<int>();
	[HideInInspector]
	public bool autoCamTarget = true;
	[HideInInspector]
	public float horseChangeDamping = 6f;

	public SimSplineData splineData { get; private set; }
	public SimSplineTrack splineTrack { get; private set; }
	public RaceCameraControl raceCameraControl { get; private set; }
	public GraphicObject graphicObject { get; private set; }
	public SimulatorSound raceSound { get; private set; }
	public RaceComment raceComment { get; private set; }
	public RaceSlowView raceSlowView { get; private set; }

	/// <summary>Real (unscaled) time of the fixed steps since the race was loaded.</summary>
	public float RealFixedUpdateTime { get; private set; }

	private HorseStreamData[] streamData = new HorseStreamData[0];
	private List<Horse> listFinish = new List<Horse>();
	private ModelBase camTarget;
	private bool bCommentary = false;
	private int[] top3 = new int[3];

	private List<RACE_FRAME_DATA> listFrame = new List<RACE_FRAME_DATA>();
	private List<RACE_FRAME_DATA> listFrameSource;
	private int nFrameSourceCount = -1;

	private void Awake()
	{
		raceComment = gameObject.AddComponent<RaceComment>();
		raceSlowView = new RaceSlowView();
		Global.Inst.RaceInfo.SetRaceBorder(this);
	}

	private void OnDestroy()
	{
		if (Global.GetInstance() == null)
		{
			return;
		}

		Global.Inst.onFixedLateUpdatePlay -= OnFixedLateUpdatePlay;

		// Only the current race stops the race clock and the commentary.
		if (Global.Inst.RaceInfo.RaceBorder == this)
		{
			Global.Inst.Timer.isPlayStart = false;
			Global.Inst.Sound.InitComment(null);
			Global.Inst.RaceInfo.SetRaceBorder(null);
		}
	}

	/// <summary>
	/// Called by GlobalRaceInfo once the racecourse scenes are loaded and this object is made.
	/// </summary>
	public void LoadComplete()
	{
		// A destroyed object compares equal to null, so a load finishing after the race was
		// dropped does nothing.
		if (this == null)
		{
			return;
		}

		// The setup runs a frame later, after the loading work of this frame.
		StartCoroutine(OnLoadComplete());
	}

	private IEnumerator OnLoadComplete()
	{
		yield return null;

		GlobalRaceInfo raceInfo = Global.Inst.RaceInfo;
		HorseRace_NewRaceInfo info = raceInfo.GetCurrentMainRaceInfo();

		raceInfo.SimulatorData.Init();
		raceInfo.Init(RACE_STATE.RACE_INTRO);
		raceInfo.SetTrackLength(info.clRaceInfo.nDistance);
		raceInfo.SetTrackWater((int)info.clRaceInfo.fWaterContentRatio);

		Singleton<ServerLog>.Inst.InitPlayStateTimeLog();
		Singleton<PlayLog>.Inst.RaceStart();

		// The race track of the race's length (SPLINE_TYPE counts from SPLINE_1000 = 1).
		SimSplineData[] splineDatas = Resources.FindObjectsOfTypeAll<SimSplineData>();
		splineData = splineDatas[0];
		splineTrack = splineData.splineTrack[(int)raceInfo.trackLength + 1];
		splineTrack.InitStartPos();

		graphicObject = FindObjectOfType<GraphicObject>();
		if (graphicObject != null)
		{
			graphicObject.LoadComplete();
		}

		raceSound = raceInfo.SimulatorData.sound;
		raceSound.SetRaceBorder(this);
		raceComment.Init(this);
		Global.Inst.Sound.InitComment(this);

		CreateHorses(info);
		raceInfo.SimulatorData.model.SetHorseParts(info);

		RaceCameraControl[] listRaceCameraControl = Resources.FindObjectsOfTypeAll<RaceCameraControl>();
		raceCameraControl = listRaceCameraControl[0];
		raceCameraControl.gameObject.SetActive(true);
		raceCameraControl.Init(this, splineTrack.camDataList);

		if (raceInfo.SimUI != null)
		{
			raceInfo.SimUI.paddockUI.gameObject.SetActive(false);
			raceInfo.SimUI.commonUI.gameObject.SetActive(true);
			raceInfo.SimUI.raceUI.gameObject.SetActive(true);
			raceInfo.SimUI.raceUI.simUIRank.SetLength(info.clRaceInfo.nDistance);
			raceInfo.SimUI.raceUI.simUIRank.SetCurrentData();
		}

		// Cameras show from here on (RaceCameraControl waits for the sync start).
		raceInfo.syncState = Defines.SYNC_START;

		Global.Inst.Timer.InitSimulTimer();
		Global.Inst.Timer.isPlayStart = false;
		RealFixedUpdateTime = 0f;
		Global.Inst.onFixedLateUpdatePlay -= OnFixedLateUpdatePlay;
		Global.Inst.onFixedLateUpdatePlay += OnFixedLateUpdatePlay;

		if (raceInfo.SkipTime == 0f)
		{
			// A live start: intro, then the camera's "Ready" callback opens the gates.
			Global.Inst.Sound.Play(raceSound.bgSound, 2, 0);

			RaceCameraData introCam = null;
			if (graphicObject != null)
			{
				introCam = graphicObject.GetRaceIntroCam((int)info.clRaceInfo.fWaterContentRatio);
			}

			if (introCam != null)
			{
				raceCameraControl.StartIntro(introCam);
			}
			else
			{
				raceCameraControl.SimulatorIntroCamEnd();
			}
		}
		else
		{
			// Joining a race that is already running: no intro, the race starts now and catches
			// up with the server's race clock.
			raceCameraControl.SimulatorIntroCamEnd();
			StartRace();
		}

		raceCameraControl.IsActiveCam = true;

		Singleton<ServerLog>.Inst.SetPlayStateTimeLog(ServerLog.TIME_TYPE.StartLineTime);

		if (raceInfo.RaceTrackScene != null)
		{
			raceInfo.RaceTrackScene.HideBG();
		}

		raceInfo.IsLoading = false;
		GlobalCamera.Inst.HideIndicator();
	}

	private void CreateHorses(HorseRace_NewRaceInfo info)
	{
		int nHorseCount = info.nHorseCount;

		horses = new Horse[nHorseCount];
		streamData = new HorseStreamData[nHorseCount];
		listFinish.Clear();
		listGrade.Clear();
		// The result screens (ResultBestWinner, RaceEndUI) read the grades from GlobalData.
		Singleton<GlobalData>.Inst.listGrade = listGrade;

		for (int i = 0; i < nHorseCount; ++i)
		{
			GameObject objHorse = Instantiate(horse) as GameObject;
			objHorse.transform.parent = transform;

			Horse raceHorse = objHorse.GetComponentInChildren<Horse>();
			raceHorse.Init(i);
			raceHorse.SetTrack(this, splineTrack.splineGroup, i + 1);
			raceHorse.SetHorseInfo(info.clHorseInfo[i], info.clJockeyInfo[i]);
			raceHorse.Stamina.MaxStamina = info.clHorseInfo[i].fStamina;
			raceHorse.Stamina.CurStamina = info.clHorseInfo[i].fStamina;
			new AnimatorState(raceHorse);

			// Lanes stand in the start slots in order.
			raceHorse.Transform.position = splineTrack.startPos[i].position;
			raceHorse.Transform.rotation = splineTrack.startPos[i].rotation;
			raceHorse.horseModel.RendererShow(true);

			HorseStreamData data = new HorseStreamData();
			data.posX = data.prePosX = raceHorse.Transform.position.x;
			data.posZ = data.prePosZ = raceHorse.Transform.position.z;
			data.remainLength = raceHorse.RemainLength;
			data.strategy = STRATEGY_TRACK.NONE;

			// Before the start the lanes are the grades.
			raceHorse.CurGrade = i + 1;
			horses[i] = raceHorse;
			streamData[i] = data;
			listGrade.Add(i);
		}
	}

	/// <summary>
	/// Callbacks of GlobalTimer.CallbackTimer: "Ready" (the camera after the intro) opens the
	/// gates, "Replay" starts the replay after the finish, "ReplayEnd" (a horse in the replay)
	/// ends it.
	/// </summary>
	private void CallbackTimer(string strArg)
	{
		if (strArg == "Ready")
		{
			StartRace();
		}
		else if (strArg == "Replay")
		{
			StartReplay();
		}
		else if (strArg == "ReplayEnd")
		{
			EndReplay();
		}
	}

	private void StartRace()
	{
		GlobalRaceInfo raceInfo = Global.Inst.RaceInfo;
		if (raceInfo.RaceState != RACE_STATE.RACE_INTRO)
		{
			return;
		}

		raceInfo.RaceState = RACE_STATE.RACE;

		Global.Inst.Timer.InitSimulTimer();
		Global.Inst.Timer.isPlayStart = true;

		if (graphicObject != null)
		{
			graphicObject.StartLineOpen();
		}
		raceSound.PlayStartCrowd();

		for (int i = 0; i < horses.Length; ++i)
		{
			horses[i].OnPlayStart();
		}

		// A live start gets the start comment; after a skip the commentary starts once caught up.
		if (raceInfo.SkipTime == 0f)
		{
			raceComment.EventStart(1);
			bCommentary = true;
		}

		Singleton<ServerLog>.Inst.SetPlayStateTimeLog(ServerLog.TIME_TYPE.RaceTime);
	}

	/// <summary>
	/// The server's race clock in seconds (RaceSyncInfo while racing). A client behind it skips
	/// ahead to it; one at or ahead of it carries on, and so does one whose race is over.
	/// </summary>
	public void SetSkipTime(float fSkipTime)
	{
		RACE_STATE raceState = Global.Inst.RaceInfo.RaceState;
		if ((raceState == RACE_STATE.RACE_INTRO || raceState == RACE_STATE.RACE) && Global.Inst.Timer.playTime < fSkipTime)
		{
			Global.Inst.RaceInfo.SkipTime = fSkipTime;
		}
	}

	private void OnFixedLateUpdatePlay(bool bLast)
	{
		// Global keeps the delegate, so a destroyed race takes itself off.
		if (this == null)
		{
			Global.Inst.onFixedLateUpdatePlay -= OnFixedLateUpdatePlay;
			return;
		}

		RealFixedUpdateTime += Global.Inst.Timer.BaseFixedDeltaTime;

		RACE_STATE raceState = Global.Inst.RaceInfo.RaceState;
		if (raceState == RACE_STATE.RACE)
		{
			if (0f < Global.Inst.RaceInfo.SkipTime)
			{
				SkipUpdate();
			}
			RaceUpdate(bLast, Global.Inst.Timer.SimFixedDeltaTime);
		}
		else if (raceState == RACE_STATE.REPLAY)
		{
			ReplayUpdate();
		}
		else if (raceState == RACE_STATE.CEREMONY || raceState == RACE_STATE.STILL)
		{
			for (int i = 0; i < horses.Length; ++i)
			{
				horses[i].OnRaceUpdate(bLast, Global.Inst.Timer.SimFixedDeltaTime, streamData[i]);
			}
		}
	}

	/// <summary>
	/// Runs extra steps of the race clock until it reaches the skip time, then goes on at the
	/// normal pace; a race joined late gets its commentary from where the leader is.
	/// </summary>
	private void SkipUpdate()
	{
		GlobalRaceInfo raceInfo = Global.Inst.RaceInfo;

		int nStep = 0;
		while (Global.Inst.Timer.playTime < raceInfo.SkipTime && raceInfo.RaceState == RACE_STATE.RACE && nStep < MaxSkipStepsPerFrame)
		{
			Global.Inst.Timer.OnFixedUpdate(false);
			RaceUpdate(false, Global.Inst.Timer.SimFixedDeltaTime);
			++nStep;
		}

		if (raceInfo.SkipTime <= Global.Inst.Timer.playTime || raceInfo.RaceState != RACE_STATE.RACE)
		{
			raceInfo.SkipTime = 0f;
			if (!bCommentary && raceInfo.RaceState == RACE_STATE.RACE)
			{
				bCommentary = true;
				raceComment.PlayNextEvent(SOUND_EVENT.Start_Short, 0, false);
			}
		}
	}

	private void RaceUpdate(bool bLast, float fDeltaTime)
	{
		List<RACE_FRAME_DATA> frames = GetFrames();
		if (frames.Count == 0)
		{
			return;
		}

		float fRaceTime = Global.Inst.Timer.playTime;

		// The last frame at or before the race clock, and the one after it. Before the first frame
		// and after the last the horses hold there.
		int nIndex = 0;
		while (nIndex + 1 < frames.Count && frames[nIndex + 1].fRaceTime <= fRaceTime)
		{
			++nIndex;
		}
		RACE_FRAME_DATA curFrame = frames[nIndex];
		RACE_FRAME_DATA nextFrame = (nIndex + 1 < frames.Count) ? frames[nIndex + 1] : curFrame;

		float fFrameTime = nextFrame.fRaceTime - curFrame.fRaceTime;
		float fRate = 0f;
		if (0f < fFrameTime)
		{
			fRate = Mathf.Clamp((fRaceTime - curFrame.fRaceTime) / fFrameTime, 0f, 1f);
		}

		for (int i = 0; i < horses.Length; ++i)
		{
			HORSE_POS curPos = curFrame.listHorsePos[i];
			HORSE_POS nextPos = nextFrame.listHorsePos[i];
			HorseStreamData data = streamData[i];

			data.prePosX = data.posX;
			data.prePosZ = data.posZ;
			data.posX = Mathf.Lerp(curPos.fX, nextPos.fX, fRate);
			data.posZ = Mathf.Lerp(curPos.fZ, nextPos.fZ, fRate);
			data.remainLength = Mathf.Lerp(curPos.remainLength, nextPos.remainLength, fRate);
			data.centerTF = Mathf.Lerp(curPos.centerTF, nextPos.centerTF, fRate);
			data.offset = Mathf.Lerp(curPos.fOffset, nextPos.fOffset, fRate);
			data.strategy = curPos.strategy;
			// Ground speed between the two frames, in metres per race second.
			data.speed = 0f;
			if (0f < fFrameTime)
			{
				float dx = nextPos.fX - curPos.fX;
				float dz = nextPos.fZ - curPos.fZ;
				data.speed = (float)System.Math.Sqrt(dx * dx + dz * dz) / fFrameTime;
			}

			horses[i].OnRaceUpdate(bLast, fDeltaTime, data);

			if (horses[i].GameStart && !horses[i].GameEnd)
			{
				horses[i].SetFeatureIndex();
			}
		}

		UpdateGrade();

		// The finish is recorded for the replay from when the leader is close to the line.
		if (raceSlowView.recordStart)
		{
			raceSlowView.AddData(horses);
		}
		else
		{
			Horse leader = GetHorseByGrade(1);
			if (leader != null && leader.RemainLength < replayLength)
			{
				raceSlowView.InitData(this);
				raceSlowView.AddData(horses);
			}
		}

		UpdateRaceUI();

		Singleton<PlayLog>.Inst.AddStateLog(this);

		bool bAllEnd = true;
		for (int i = 0; i < horses.Length; ++i)
		{
			if (!horses[i].GameEnd)
			{
				bAllEnd = false;
				break;
			}
		}
		if (bAllEnd)
		{
			EndRace();
		}
	}

	/// <summary>
	/// The frames received so far, in race-time order (chunks may arrive in any order).
	/// </summary>
	private List<RACE_FRAME_DATA> GetFrames()
	{
		List<RACE_FRAME_DATA> source = Singleton<GlobalData>.Inst.GetListRaceFrameData();
		if (source != listFrameSource || source.Count != nFrameSourceCount)
		{
			listFrameSource = source;
			nFrameSourceCount = source.Count;
			listFrame = new List<RACE_FRAME_DATA>(source);
			listFrame.Sort((a, b) => a.fRaceTime.CompareTo(b.fRaceTime));
		}
		return listFrame;
	}

	/// <summary>
	/// Finished horses keep the order in which they crossed the line: those seen finishing in the
	/// same step are ordered by their finish time (record), then by how little they had left. The
	/// others follow by the distance they have left, lane order breaking ties.
	/// </summary>
	private void UpdateGrade()
	{
		List<Horse> listNewFinish = new List<Horse>();
		List<Horse> listRunning = new List<Horse>();
		for (int i = 0; i < horses.Length; ++i)
		{
			if (horses[i].GameEnd)
			{
				if (!listFinish.Contains(horses[i]))
				{
					listNewFinish.Add(horses[i]);
				}
			}
			else
			{
				listRunning.Add(horses[i]);
			}
		}

		listNewFinish.Sort(CompareFinish);
		listFinish.AddRange(listNewFinish);
		listRunning.Sort(CompareRunning);

		listGrade.Clear();
		for (int i = 0; i < listFinish.Count; ++i)
		{
			listGrade.Add(listFinish[i].ID - 1);
			listFinish[i].CurGrade = i + 1;
		}
		for (int i = 0; i < listRunning.Count; ++i)
		{
			listGrade.Add(listRunning[i].ID - 1);
			listRunning[i].CurGrade = listFinish.Count + i + 1;
		}
	}

	private static int CompareFinish(Horse a, Horse b)
	{
		float recordA = IsFinite(a.record) ? a.record : float.MaxValue;
		float recordB = IsFinite(b.record) ? b.record : float.MaxValue;
		if (recordA != recordB)
		{
			return recordA.CompareTo(recordB);
		}
		if (a.PreRemainLength != b.PreRemainLength)
		{
			return a.PreRemainLength.CompareTo(b.PreRemainLength);
		}
		return a.ID.CompareTo(b.ID);
	}

	private static int CompareRunning(Horse a, Horse b)
	{
		if (a.RemainLength != b.RemainLength)
		{
			return a.RemainLength.CompareTo(b.RemainLength);
		}
		return a.ID.CompareTo(b.ID);
	}

	private static bool IsFinite(float value)
	{
		return !float.IsNaN(value) && !float.IsInfinity(value);
	}

	/// <summary>
	/// The rank board, the distance bar and the standing of my bets follow the grades.
	/// </summary>
	private void UpdateRaceUI()
	{
		SimUI simUI = Global.Inst.RaceInfo.SimUI;
		if (simUI == null)
		{
			return;
		}

		simUI.raceUI.simUIRank.SetLocation(horses);
		if (3 <= listGrade.size)
		{
			simUI.raceUI.simUIRank.SetHorseRank(false, listGrade[0], listGrade[1], listGrade[2]);
		}

		int nFirst = GetHorseIDByGrade(1);
		int nSecond = GetHorseIDByGrade(2);
		int nThird = GetHorseIDByGrade(3);
		if (top3[0] != nFirst || top3[1] != nSecond || top3[2] != nThird)
		{
			top3[0] = nFirst;
			top3[1] = nSecond;
			top3[2] = nThird;
			simUI.raceUI.simMyBettingInfoWnd.UpdateChangeHorseRank(nFirst, nSecond, nThird);
		}
	}

	private void EndRace()
	{
		Global.Inst.RaceInfo.RaceState = RACE_STATE.RACEEND;

		raceSound.StopRunSound();
		for (int i = 0; i < horses.Length; ++i)
		{
			horses[i].SetRaceEnd();
		}

		Global.Inst.Timer.CallbackTimer(replayDelay, false, gameObject, "CallbackTimer", "Replay");
	}

	/// <summary>
	/// Plays the recorded finish again from the start of the recording, slowed down by the
	/// timer's replay scale. Without a recording the ceremony follows at once.
	/// </summary>
	private void StartReplay()
	{
		if (!raceSlowView.recordStart)
		{
			EndReplay();
			return;
		}

		Global.Inst.Timer.playTime = raceSlowView.playTime;
		Global.Inst.RaceInfo.RaceState = RACE_STATE.REPLAY;
		Singleton<ServerLog>.Inst.SetPlayStateTimeLog(ServerLog.TIME_TYPE.ReplayTime);
	}

	private void ReplayUpdate()
	{
		RaceSlowView.Data[] data = raceSlowView.GetListData();
		if (data == null)
		{
			// The recording has run out before a horse ended the replay.
			EndReplay();
			return;
		}

		for (int i = 0; i < horses.Length; ++i)
		{
			horses[i].OnReplayUpdate(data[i]);
		}
	}

	private void EndReplay()
	{
		GlobalRaceInfo raceInfo = Global.Inst.RaceInfo;
		if (raceInfo.RaceState == RACE_STATE.CEREMONY || raceInfo.RaceState == RACE_STATE.STILL)
		{
			return;
		}

		raceInfo.RaceState = RACE_STATE.CEREMONY;
		raceSound.PlayResultCorwd();
		Singleton<ServerLog>.Inst.SetPlayStateTimeLog(ServerLog.TIME_TYPE.CeremonyTime);
	}

	/// <summary>
	/// The horse holding the grade, or null when no horse holds it (before the start).
	/// </summary>
	public Horse GetHorseByGrade(int nGrade)
	{
		for (int i = 0; i < horses.Length; ++i)
		{
			if (horses[i] != null && horses[i].CurGrade == nGrade && 0 < nGrade)
			{
				return horses[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The lane number (ID) of the horse holding the grade, 0 when none holds it.
	/// </summary>
	public int GetHorseIDByGrade(int nGrade)
	{
		Horse gradeHorse = GetHorseByGrade(nGrade);
		if (gradeHorse == null)
		{
			return 0;
		}
		return gradeHorse.ID;
	}

	/// <summary>
	/// The horse the race cameras follow: the leader. A new leader is taken once it has held the
	/// lead for horseChangeDamping seconds, or at once for a camera's first target.
	/// </summary>
	public ModelBase GetCamTarget(bool bFirst)
	{
		Horse leader = GetHorseByGrade(1);
		if (leader != null && (bFirst || camTarget == null || horseChangeDamping <= leader.GradeTime))
		{
			camTarget = leader;
		}
		return camTarget;
	}

	/// <summary>
	/// The other horses around horse id: those from back metres (plus a length when bBack) behind
	/// it to a length plus front metres ahead of it along the track, and within a horse's width
	/// plus left metres on its inside and plus right metres on its outside. With bSameState only
	/// horses that, like it, have finished or not are looked at (finished horses run on the way
	/// out, measured on another spline).
	/// </summary>
	public List<Horse> CheckExist(int id, float front, float back, float left, float right, bool bBack, bool bSameState)
	{
		List<Horse> list = new List<Horse>();

		Horse me = null;
		for (int i = 0; i < horses.Length; ++i)
		{
			if (horses[i] != null && horses[i].ID == id)
			{
				me = horses[i];
				break;
			}
		}
		if (me == null)
		{
			return list;
		}

		float minLength = bBack ? -(HorseLength + back) : -back;
		float maxLength = HorseLength + front;

		for (int i = 0; i < horses.Length; ++i)
		{
			Horse other = horses[i];
			if (other == null || other == me)
			{
				continue;
			}

			if (bSameState && other.GameEnd != me.GameEnd)
			{
				continue;
			}

			float deltaLength = other.baseCenterPoint.MoveLength - me.baseCenterPoint.MoveLength;
			if (deltaLength < minLength || maxLength < deltaLength)
			{
				continue;
			}

			float deltaOffset = other.TrackOffset - me.TrackOffset;
			if (deltaOffset < -(HorseWidth + left) || HorseWidth + right < deltaOffset)
			{
				continue;
			}

			list.Add(other);
		}

		return list;
	}

	/// <summary>
	/// GlobalTimer calls these when the race clock enters and leaves the 3x window.
	/// </summary>
	public void FastForwardStart()
	{
		raceSound.PlayXRunSound(true);
		if (graphicObject != null)
		{
			graphicObject.SetAnimatorSpeed(3f);
		}
	}

	public void FastForwardEnd()
	{
		raceSound.PlayXRunSound(false);
		if (graphicObject != null)
		{
			graphicObject.SetAnimatorSpeed(1f);
		}
	}

	/// <summary>
	/// The tutorial cuts the intro short.
	/// </summary>
	public void ForceTutorialIntroCamEnd()
	{
		raceCameraControl.ForceIntroCamEnd();
	}
}
