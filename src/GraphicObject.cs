/*
 * Sets up and drives the race scene's track dressing. LoadComplete, run once loading ends,
 * prepares culling and channel objects, themes the finish line from the current race type, resets
 * intro cameras, flash, start gate and paddock camera, and initializes the boards. StartLineOpen,
 * StartCameraFlash and the intro-camera getters are then used during the race. Each frame Update
 * watches the simulator's fixed delta time and pauses or resumes the camera-flash particles when
 * it turns zero or nonzero.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Simulator/Graphic/GraphicObject")]
public class GraphicObject : MonoBehaviour {

	public GameObject	startLine;
	public GameObject	derbyCupFinish;
	public GameObject	queensCupFinish;
	public GameObject	kingsCupFinish;
	public GameObject	royalCupFinish;
	public GameObject	grandPrixFinish;
	public GameObject	grandPrixDerbyObj;
	public GameObject	grandPrixQueensObj;
	public GameObject	grandPrixKingsObj;
	public GameObject	grandPrixRoyalObj;
	public GameObject[] finalObj;
	public GameObject[] grandPrixFinalObj;
	public RaceCameraData[]	raceIntroCam;
	public RaceCameraData[]	paddockIntroCam;
	public RaceCameraData paddockCam;
	public GameObject	cameraFlash;
	public bool			flashOn;
	
	public float	paddockHorseGap;		//패덕입장시 말별 간격
	public bool		useIntroCam = true;

	public Animator[]	animators;

	/// <summary>
	/// Seeded in Awake so the first Update compares against the real starting value rather than
	/// zero.
	/// </summary>
	private float		preDeltaTime;
	private ParticleSystem []	listParticle;

	private void Awake()
	{
		preDeltaTime = Global.Inst.Timer.SimFixedDeltaTime;
	}

	private void Start()
	{
		if ( cameraFlash!= null )
		{
			cameraFlash.SetActive(false);
			flashOn = false;
		}
	}

	public void LoadComplete()
	{	
		// The finish sets and final objects are switched on first so the component searches below,
		// which skip inactive objects, also find the variation and channel components inside them;
		// the theming region then turns them off again.
		derbyCupFinish.SetActive(true);
		queensCupFinish.SetActive(true);
		kingsCupFinish.SetActive(true);
		royalCupFinish.SetActive(true);
		grandPrixFinish.SetActive(true);
		for (int nFinalLoop = 0; nFinalLoop < finalObj.Length; ++nFinalLoop)
			finalObj[nFinalLoop].SetActive(true);
		for (int nFinalLoop = 0; nFinalLoop < grandPrixFinalObj.Length; ++nFinalLoop)
			grandPrixFinalObj[nFinalLoop].SetActive(true);

		//cullingMask 변경으로 인하여 게임오브젝트별 Culling처리.
		GraphicObjectVariation[] graphicObjectVariation = GetComponents<GraphicObjectVariation>();
		// Only GraphicObjectVariation components on this same GameObject are set up, not those on
		// children.
		for (int n = 0; n < graphicObjectVariation.Length; ++n)
			graphicObjectVariation[n].ObjectSet();

		// Channel info object setting.
		ChannelInfoObject[] channelInfoObjArray = GameObject.FindObjectsOfType<ChannelInfoObject>();
		for(int i=0; i<channelInfoObjArray.Length; ++i){
			// Every instance gets the same channel, the global channel level cast to the enum.
			channelInfoObjArray[i].SetData((ENUM_RACETRACK_CHANNEL)Singleton<GlobalData>.Inst.GetChannelLevel());
		}


#region 공식, 왕의컵, 그랑프리 테마화(팻말과 골인방송대)
		derbyCupFinish.SetActive(false);
		queensCupFinish.SetActive(false);
		kingsCupFinish.SetActive(false);
		royalCupFinish.SetActive(false);
		grandPrixFinish.SetActive(false);
		grandPrixDerbyObj.SetActive(false);
		grandPrixQueensObj.SetActive(false);
		grandPrixKingsObj.SetActive(false);
		grandPrixRoyalObj.SetActive(false);

		//final
		for (int nFinalLoop = 0; nFinalLoop < finalObj.Length; ++nFinalLoop)
			finalObj[nFinalLoop].SetActive(false);
		for (int nFinalLoop = 0; nFinalLoop < grandPrixFinalObj.Length; ++nFinalLoop)
			grandPrixFinalObj[nFinalLoop].SetActive(false);

		// The race type packs two values: 311 gives cup type 3 and final distance 11, which shows
		// the grand prix finish with the kings object plus the grand prix final objects; 201 gives
		// the queens finish plus the plain final objects.
		int nCupType = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType / 100;
		int nFinalDistance = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType % 100;
		// Final distance 10 or 11 takes the grand prix finish, where a cup type outside 1 to 4
		// adds no cup object; on the ordinary path such a cup type falls back to the derby finish.
		if (nFinalDistance == 10 || nFinalDistance == 11)
		{
			grandPrixFinish.SetActive(true);
			if (nCupType == 1)
				grandPrixDerbyObj.SetActive(true);
			else if (nCupType == 2)
				grandPrixQueensObj.SetActive(true);
			else if (nCupType == 3)
				grandPrixKingsObj.SetActive(true);
			else if (nCupType == 4)
				grandPrixRoyalObj.SetActive(true);
		}
		else if(nCupType == 1)
			derbyCupFinish.SetActive(true);
		else if(nCupType == 2)
			queensCupFinish.SetActive(true);
		else if(nCupType == 3)
			kingsCupFinish.SetActive(true);
		else if(nCupType == 4)
			royalCupFinish.SetActive(true);
		else
			derbyCupFinish.SetActive(true);//기본값은 dirty code

		// Only 1 and 11 enable final objects, so 10 shows the grand prix finish without any.
		if ( nFinalDistance == 1 )
		{
			for (int nFinalLoop = 0; nFinalLoop < finalObj.Length; ++nFinalLoop)
				finalObj[nFinalLoop].SetActive(true);
		}
		else if ( nFinalDistance == 11 )
		{
			for (int nFinalLoop = 0; nFinalLoop < grandPrixFinalObj.Length; ++nFinalLoop)
				grandPrixFinalObj[nFinalLoop].SetActive(true);
		}
#endregion
		
		
		//레이스 인트로 캠, 패덕 인트로 캠 끄기
		if ( raceIntroCam != null )
		{
			for ( int ii = 0; ii < raceIntroCam.Length; ii ++ )
			{
				raceIntroCam[ii].gameObject.SetActive(false);
			}
		}
		
		if ( paddockIntroCam != null )
		{
			for ( int ii = 0; ii < paddockIntroCam.Length; ii ++ )
			{
				paddockIntroCam[ii].gameObject.SetActive(false);
			}
		}
		
		if ( cameraFlash!= null )
		{
			cameraFlash.SetActive(false);
			flashOn = false;
		}
		
		//관성 방송대를 초기화
		if ( startLine != null )
		{
			// The gate is reset to closed here and opened by StartLineOpen through the same IsOpen
			// flag on the first Animator found under startLine.
			Animator startLineAnim = startLine.transform.GetComponentInChildren< Animator >();
			if ( startLineAnim != null )
			{
				startLineAnim.SetBool( "IsOpen", false );
			}
		}

		if ( paddockCam != null )
		{
			paddockCam.gameObject.SetActive(false);
		}


		ADBoard[] boards = gameObject.GetComponentsInChildren<ADBoard>();
		// Each board's Init receives the value returned by the previous board, starting from -1,
		// so the boards are initialized as a chain in hierarchy order.
		int seedIndex = -1;
		for(int i=0; i<boards.Length; i++)
			seedIndex = boards[i].Init(seedIndex);


		RaceTypeBoard[] boards2 = gameObject.GetComponentsInChildren<RaceTypeBoard>();
		RACECUP_TYPE raceType = (RACECUP_TYPE)( Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType/100 );
		for(int i=0; i<boards2.Length; i++)
			boards2[i].Init(raceType);

		SetAnimatorSpeed(1.0f);
	}

	public void StartLineOpen()
	{
		if ( startLine == null )
		{
			return;
		}

		Animator startLineAnim = startLine.transform.GetComponentInChildren< Animator >();
		if ( startLineAnim != null )
		{
			startLineAnim.SetBool( "IsOpen", true );
		}

		AudioSource startLineSound = startLine.transform.GetComponentInChildren< AudioSource >();
		//출발대 보우건 발사
		if ( startLineSound != null )
		{
			Global.Inst.Sound.Play( startLineSound, 1, 0f );
		}
	}

	/// <summary>
	/// Returns a random element, or null when intro cameras are turned off or none are assigned;
	/// integer Random.Range excludes its upper bound, so the index is always valid.
	/// </summary>
	public RaceCameraData GetRaceIntroCam( int waterContain )
	{
		if ( !useIntroCam )
		{
			return null;
		}

		if ( raceIntroCam == null )
		{
			return null;
		}

		if ( raceIntroCam.Length == 0 )
		{
			return null;
		}

		return raceIntroCam[UnityEngine.Random.Range(0, raceIntroCam.Length)];
	}

	public RaceCameraData GetPaddockIntroCam( int waterContain )
	{
		if ( !useIntroCam )
		{
			return null;
		}

		if ( paddockIntroCam == null )
		{
			return null;
		}
		
		if ( paddockIntroCam.Length == 0 )
		{
			return null;
		}

		return paddockIntroCam[UnityEngine.Random.Range(0, paddockIntroCam.Length)];
	}

	private void Update()
	{
		// Only transitions act, so a steady pause does not call Pause every frame.
		if ( preDeltaTime != 0 && Global.Inst.Timer.SimFixedDeltaTime == 0 )
		{
			AllStop();
		}
		else
		if ( preDeltaTime == 0 && Global.Inst.Timer.SimFixedDeltaTime != 0 )
		{
			AllRestart();
		}

		preDeltaTime = Global.Inst.Timer.SimFixedDeltaTime;
	}

	public void AllStop()
	{
		if ( cameraFlash == null )
		{
			return;
		}

		// cameraFlash is kept inactive outside flashes and GetComponentsInChildren skips inactive
		// children by default, so the lookup can come back empty and is retried on the next call.
		if ( listParticle == null || listParticle.Length == 0 )
		{
			listParticle = cameraFlash.GetComponentsInChildren< ParticleSystem >();
		}

		if ( listParticle == null || listParticle.Length == 0 )
		{
			return;
		}

		for ( int ii = 0; ii < listParticle.Length; ii ++ )
		{
			listParticle[ ii ].Pause();
		}
	}

	public void AllRestart()
	{
		if ( cameraFlash == null )
		{
			return;
		}

		if ( listParticle == null || listParticle.Length == 0 )
		{
			listParticle = cameraFlash.GetComponentsInChildren< ParticleSystem >();
		}

		if ( listParticle == null || listParticle.Length == 0 )
		{
			return;
		}
		
		for ( int ii = 0; ii < listParticle.Length; ii ++ )
		{
			listParticle[ ii ].Play();
		}
	}

	public void StartCameraFlash( float fTimer )
	{
		if ( cameraFlash!= null )
		{
			// Deactivating before reactivating restarts a flash that is already showing.
			if ( flashOn )
			{
				cameraFlash.SetActive( false );
			}
			
			cameraFlash.SetActive( true );
			flashOn = true;
			
			if (listParticle != null)
			{
				for ( int ii = 0; ii < listParticle.Length; ii ++ )
				{
					listParticle[ ii ].Play();
				}
			}
			
			// Each call starts its own timer that turns the flash off after fTimer seconds.
			StartCoroutine( EndCameraFlash( fTimer ) );
		}

	}

	public void SetAnimatorSpeed( float fSpeed )
	{
		if ( animators == null )
		{
			return;
		}

		for ( int ii = 0; ii < animators.Length; ii ++ )
		{
			if ( animators[ ii ] != null )
			{
				animators[ ii ].speed = fSpeed;
			}
		}
	}

	IEnumerator EndCameraFlash( float fTimer )
	{
		yield return new WaitForSeconds(fTimer);

		// Unity's overloaded null check catches a component destroyed during the wait; the flashOn
		// test skips a flash already turned off.
		if ( this == null || cameraFlash == null || !flashOn )
		{
			yield break;
		}
		cameraFlash.SetActive(false);
		flashOn = false;
	}

}
