/*
 * Builds and runs the paddock stage of a race. Control enters at LoadComplete, which reads the
 * current race's place and distance to choose the paddock spline and the start-track spline. It
 * then starts a coroutine that waits one frame and brings up the rest of the stage: race info, one
 * horse per entry on the spline, cameras, UI, background music and the simulator UI camera. The
 * coroutine ends by clearing RaceInfo's loading flag. Update animates the spawned horses only
 * after the coroutine has filled paddockHorses and raceCameraControl, and only while that camera
 * control is active.
 */
using System.Collections;
using UnityEngine;
using System;

public class Paddock : MonoBehaviour
{
	public GameObject	horse;

	[HideInInspector]
	public RaceCameraData		paddockCam;
	[HideInInspector]
	public CurvySplineBase      paddockSpline;
	[HideInInspector]
	public SimSplineTrack       splineTrack;
	[HideInInspector]
	public RaceCameraControl	raceCameraControl;
	
	private PaddockHorse[]		paddockHorses;
	private SimulatorData	simData;
	private float updateTime;

	// 이제 Global 의 Awake 에서 SetTrackLength 가 불려지기 때문에.. 파일로드후 RaceInfo정보를 Init 하기전에
	// SetTrackLength 가 호출되버리면서 밑의 raceinfo 관련 코드들이 엉켜버린다..
	void Awake()
	{
		if( Global.Inst == null )
			return;
	}

	void Start()
	{
		// Starting below zero makes the first active Update pick an animation value at once
		// instead of waiting 0.2 s.
		updateTime = -1.0f;
	}

	void OnDestroy()
	{
		// When GetInstance returns null there is no RaceInfo left to clear, so teardown stops
		// here.
		if ( Global.GetInstance() == null ) return;
		Global.Inst.RaceInfo.SetPaddock(null);
	}

	void Update()
	{
		// Both fields are filled only by the OnLoadComplete coroutine, so Update does nothing
		// while loading is still in progress.
		if (paddockHorses == null) return;
		if (raceCameraControl == null) return;
		if (raceCameraControl.isActiveCam == false) return;
		
		for (int i = 0; i < paddockHorses.Length; i++)
		{
			if (paddockHorses[i] != null)
			{
				// One timer is shared by all horses. The horse that finds it negative draws a new
				// RandNum and resets it to 0.2. Every other non-null horse visited in the same
				// loop subtracts one frame's deltaTime from it.
				if (updateTime < 0.0f)
				{
					// Range(0, 100) returns 0–99. Values 0–74 map to 0 (75%), 75–89 map to 1 (15%)
					// and 90–99 map to 2 (10%).
					int num = UnityEngine.Random.Range(0, 100);
					if (num < 75)	num = 0;
					else if (num < 90)	num = 1;
					else	num = 2;
					paddockHorses[i].horseModel.Animator.SetInteger("RandNum", num);
					updateTime = 0.2f;
				}
				else
				{
					updateTime -= Time.deltaTime;
				}
				paddockHorses[i].OnPaddockUpdate();
			}
		}

	}

	public void LoadComplete()
	{
		// Unity's overloaded == makes this true for a component that has already been destroyed,
		// so a late call does nothing.
		if( this == null )
			return;

		PopupSale1Pack.CreateShow();

		simData = Global.Inst.RaceInfo.SimulatorData;
		
		SimSplineData[] splineDatas = Resources.FindObjectsOfTypeAll<SimSplineData>();
		if (splineDatas != null && 0 < splineDatas.Length)
		{
			// The map entry for the race's place gives the spline type, which is used as an index
			// into the first SimSplineData's splineGroup.
			SPLINE_TYPE splineType = Singleton<Storage>.Inst.Maps.GetData(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace).paddockSpline;
			paddockSpline = splineDatas[0].splineGroup[(int)splineType];
			// 스플라인 정보 가져오기
			int nDistance = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance;
			// Distances map to track slots as follows: 1000→1, 1200→2, 1400→3, 1700→4, 1900→5 and
			// 2000→6. Any other distance leaves splineTrack unchanged, so the coroutine later
			// takes the SetStartPos branch.
			if (nDistance == 1000)
				splineTrack = splineDatas[0].splineTrack[1];
			else if (nDistance == 1200)
				splineTrack = splineDatas[0].splineTrack[2];
			else if (nDistance == 1400)
				splineTrack = splineDatas[0].splineTrack[3];
			else if (nDistance == 1700)
				splineTrack = splineDatas[0].splineTrack[4];
			else if (nDistance == 1900)
				splineTrack = splineDatas[0].splineTrack[5];
			else if (nDistance == 2000)
				splineTrack = splineDatas[0].splineTrack[6];
			// The spline source object is hidden once its splines have been read.
			splineDatas[0].gameObject.SetActive(false);
		}

		//////////////////////////////////////////////////////////////////////////
		// 서버에 패독시간 보내자
		Singleton<ServerLog>.Inst.InitPlayStateTimeLog();

		StartCoroutine( OnLoadComplete() );
	}

	IEnumerator OnLoadComplete()
	{
		// 다른작업속에서 GC 하고 로딩이 동시에 이뤄지기때문에 화면깨짐.
		yield return null;

		Global.Inst.RaceInfo.SimulatorData.Init();
		
		Global.Inst.RaceInfo.Init(RACE_STATE.PADDOCK_INTRO);
		// 시뮬UI의 경우 Global 에서부터 QuestInfo 를 참조해야 하기 때문에 QuestInfo 가 세팅되어져야만 한다.
		Global.Inst.RaceInfo.SetTrackLength(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nDistance);
		
		GraphicObject graphicObject = FindObjectOfType<GraphicObject>();

		paddockHorses = new PaddockHorse[Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount];
		
		bool bChristmasCheck = false;
		// The result is cached per main race order. Re-entering the same race reuses the stored
		// flag instead of checking the clock again.
		if(Global.Inst.RaceInfo._nChristmasCheckRaceOrder == Global.Inst.RaceInfo._nCurMainRaceOrder)
		{
			bChristmasCheck = Global.Inst.RaceInfo._bChristmas;
		}
		else
		{
			System.DateTime startTime = new System.DateTime(2015, 12, 23);
			System.DateTime endTime = new System.DateTime(2015, 12, 27);
			System.DateTime curTime = System.DateTime.Now;
			// The check uses the local clock against a fixed window: the start is inclusive and
			// the end is exclusive.
			if (startTime <= curTime && curTime < endTime)
			{
				bChristmasCheck = true;
			}
			
			Global.Inst.RaceInfo._nChristmasCheckRaceOrder = Global.Inst.RaceInfo._nCurMainRaceOrder;
			Global.Inst.RaceInfo._bChristmas = bChristmasCheck;
		}

		for (int i= 0; i < paddockHorses.Length; i++)
		{			
			GameObject objHorse = Instantiate(horse) as GameObject;
			Transform trHorse = objHorse.transform;
			
			trHorse.parent		= transform;
			// The prefab's PaddockHorse may sit on a child object, so it is looked up in the
			// children. The index passed to Init is its 0-based slot.
			paddockHorses[i]	= objHorse.GetComponentInChildren<PaddockHorse>();
			paddockHorses[i].Init(i);

            // Passing the slot and the total count lets each horse place itself along the spline,
            // spaced by paddockHorseGap.
            paddockHorses[i].SetTrack(paddockSpline, graphicObject.paddockHorseGap, i, paddockHorses.Length);

			HorseAnimEventReceiver eventReceiver = paddockHorses[i].horseModel.GetComponent<HorseAnimEventReceiver>();
			if (eventReceiver != null)
			{
				// When the seasonal flag is on, every horse gets true. Otherwise each horse takes
				// its own entry of _bCollection by slot.
				if (bChristmasCheck)
				{
					eventReceiver.InitObject(true);
				}
				else
				{
					eventReceiver.InitObject(Global.Inst.RaceInfo._bCollection[i]);
				}
			}
		}
		
		//말 변장
		Global.Inst.RaceInfo.SimulatorData.model.SetHorseParts(Global.Inst.RaceInfo.GetCurrentMainRaceInfo());
		
		// 2.말 실루엣 배경세팅
		Global.Inst.RaceInfo.SimulatorData.model.SetPictureParts(Global.Inst.RaceInfo.GetCurrentMainRaceInfo());


		///////////////////////////////////////////////////////////////////////////////////////////
		// 3.시뮬 끄기
		Global.Inst.RaceInfo.SimUI.raceUI.gameObject.SetActive(false);

		Global.Inst.ShowRaceEnd(false, RACE_STATE.REPLAY);
		Global.Inst.ShowRaceEnd(false, RACE_STATE.CEREMONY);
		
		RaceCameraData introCam = null;
		
		if (graphicObject != null)
		{
			graphicObject.LoadComplete();
			// The float ratio is truncated to an int before it is used as the camera key; for
			// example, 12.7 selects camera 12.
			if (Global.Inst.RaceInfo.intro)
				introCam = graphicObject.GetPaddockIntroCam((int)Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.fWaterContentRatio);
			
			paddockCam = graphicObject.paddockCam;
			
			if (graphicObject.startLine != null)
			{
				graphicObject.startLine.SetActive(false);
			}
		}

		////////////UI Setting///////////

		// 상단의 레벨영역
		RaceCameraControl[] listRaceCameraControl = Resources.FindObjectsOfTypeAll<RaceCameraControl>();
		if (listRaceCameraControl != null)
		{
			// FindObjectsOfTypeAll also returns inactive objects. That is why the first instance
			// found is switched on here before Init.
			raceCameraControl = listRaceCameraControl[0];
			raceCameraControl.gameObject.SetActive(true);
			raceCameraControl.Init(this, paddockCam);
			// 스케일 초기화
			if (Global.Inst.RaceInfo.intro)
				raceCameraControl.SetRaceCamAdjustSize(SimCameraAdjustSize.VIEW_TYPE.PaddockIntro);

			Global.Inst.RankingLevel_Hide();
			Global.Inst.ShowJackpotInfo(false);

			Global.Inst.HideAllResult();

			Global.Inst.RaceInfo.CancelInvokeResult();

			LobbyRaceInfo lobbyRaceInfo = FindObjectOfType<LobbyRaceInfo>();

			if (lobbyRaceInfo != null)
			{
				lobbyRaceInfo.UpdateNewRaceInfo();
			}
		}

		// With an intro camera, the paddock camera and paddock UI stay off while the intro plays.
		// Without one, the intro is ended at once and the paddock view is shown directly.
		if (introCam != null)
		{
			paddockCam.gameObject.SetActive(false);
			raceCameraControl.StartIntro(introCam);
			Global.Inst.RaceInfo.SimUI.paddockUI.gameObject.SetActive(false);
		}
		else
		{
			raceCameraControl.PaddockIntroCamEnd();
			ActiveCam();
			
			Global.Inst.ShowPaddockIntroEnd();
		}
		
		// BGM
		int nHundredPlace = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType / 100;
		if (nHundredPlace == 1)
		{
			simData.sound.bgSound.clip = simData.sound.bgNormal[UnityEngine.Random.Range(0, simData.sound.bgNormal.Length)];
		}
		else if (nHundredPlace == 2 || nHundredPlace == 3)
		{
			simData.sound.bgSound.clip = simData.sound.bgSpecial[UnityEngine.Random.Range(0, simData.sound.bgSpecial.Length)];
        }
		else
		{
			simData.sound.bgSound.clip = simData.sound.bgGrand[UnityEngine.Random.Range(0, simData.sound.bgGrand.Length)];
		}

		Global.Inst.Sound.Play(simData.sound.bgSound, 2, 0);
			
		GraphicSetting graphicSetting = FindObjectOfType<GraphicSetting>();
		
		if (graphicSetting != null)
		{
			graphicSetting.LoadComplete();
		}

		//////////////////////
		// 4.시뮬UI 카메라 끄기
		if (Global.Inst.RaceInfo.SimUI != null)
		{
			// 카메라 체크
			Camera[] cameras = Resources.FindObjectsOfTypeAll<Camera>();

			for (int i = 0 ; i < cameras.Length ; ++i)
			{
				// 시뮬UI 카메라 제외
				if (cameras[i] == Global.Inst.RaceInfo.SimUI.SimUICamera)
					continue;
				
				// 하이드된 카메라는 제외
				if ((cameras[i].gameObject.hideFlags & HideFlags.HideAndDontSave) != HideFlags.None)
					continue;
				
				// 활성화 되어있지 않은 카메라는 제외
				if (cameras[i].enabled == false)
					continue;
				
				// 겹치는 카메라가 있으면 비활성
				// SimUI 레이어가 레이스 레이어와 겹치지 않기 때문에 레이스 레이어 이외에 카메라가 있을경우
				// 몽타주 카메라를 비활성화 함..
				// 이 때 몽타주는 다른 카메라가 string 로딩 기간동안만 레이스 레이어를 대체해서 찍어주도록 기획되어 있기 때문에..
				// 카메라가 꺼져 있는 시간에 SimUI 카메라도 꺼지게 되며, StringMgr 로딩까지 끝나면 다시 SimUI 카메라를 켜주기 때문에
				// 인게임의 이미지 변화가 전혀 없어야 한다..
				if ((cameras[i].cullingMask & Global.Inst.RaceInfo.SimUI.SimUICamera.cullingMask) != 0)
				{
					Global.Inst.RaceInfo.SimUI.SimUICamera.gameObject.SetActive(false);
					break;
				}
			}

			// 스플라인 있을경우 시장환 아니면 스타팅마크

			if( splineTrack != null )
			{
				// When a start-track spline exists, its start position drives the broadcast UI and
				// the common track marker is hidden. Otherwise the marker is placed at the origin.
				splineTrack.InitStartPos();
				// UI에서 커스텀 스플라인 스타팅 정보 받음.
				Global.Inst.RaceInfo.SimUI.raceUI.simCharacterBroadcast.Init();
				Global.Inst.RaceInfo.SimUI.commonUI.track.gameObject.SetActive(false);
			}
			else
			{
				Global.Inst.RaceInfo.SimUI.commonUI.track.SetStartPos(Vector3.zero, Quaternion.identity, true);
			}
		}
		
		// 비가림막 & 스텐드의 경우 Global 로 부터 이전 때문에 최신화를 강제로 맞춰준다.
		if (Global.Inst.RaceInfo.RaceTrackScene != null)
		{
			Global.Inst.RaceInfo.RaceTrackScene.HideBG();
		}

		if (raceCameraControl != null)
		{
			// From this point Update starts animating the paddock horses.
			raceCameraControl.IsActiveCam = true;
		}


		//////////////////////////////////////////////////////////////////////////
		// 서버에 시간을 측정하자 - 패독
		Singleton<ServerLog>.Inst.SetPlayStateTimeLog(ServerLog.TIME_TYPE.PaddockTime);
		
		//////////////////////////////////////////////////////////////////////////
		// 인게임 씬로딩 실제 완료
		Global.Inst.RaceInfo.IsLoading = false;
		GlobalCamera.Inst.HideIndicator();
	}

	public PaddockHorse[] GetPaddockHorses()
	{
		return paddockHorses;
	}

	/// <summary>
	/// The coroutine calls this when there is no intro camera. It shows the paddock camera, if any,
	/// together with the common and paddock UI.
	/// </summary>
	public void ActiveCam()
	{
		if (paddockCam != null)
		{
			paddockCam.gameObject.SetActive(true);
		}
		
		Global.Inst.RaceInfo.SimUI.commonUI.gameObject.SetActive(true);
		Global.Inst.RaceInfo.SimUI.paddockUI.gameObject.SetActive(true);
	}
}
