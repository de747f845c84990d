/*
 * Plays the race's background, crowd and running sounds through Global.Inst.Sound. Race code calls
 * the Play and Stop methods as events happen; Update then fades the default and end crowd sounds
 * by the grade-1 horse's remaining distance and sets running-sound volume by camera distance.
 * SetRaceBorder must be called first, since Update does nothing without it, and Init stops the
 * sources before a race.
 */
using UnityEngine;

public class SimulatorSound : MonoBehaviour {

	public AudioSource bgSound;

	public AudioSource introSound;
	public AudioClip[] bgNormal;			//default실행시 출력할 기본음색
	public AudioClip[] bgSpecial;
	public AudioClip[] bgGrand;

	/// <summary>
	/// Supplies the grade-1 horse and race camera to Update; null until SetRaceBorder.
	/// </summary>
	RaceBorder RaceBorder;

	//intro music
	public AudioClip introNormal12;  //intro 입장 12마리용 오리지널음색
	public AudioClip introNormal8;   //intro 입장 8마리용 (다른 악기음색)
	public AudioClip introNormal6;   //intro 입장 6마리용
	public AudioClip introNormal4;   //intro 입장 4마리용
	public AudioClip introNormal2;   //intro 입장 2마리용

	public AudioClip introSpecial12; //special intro 입장 12마리용
	public AudioClip introSpecial8;   //special intro 입장 8마리용
	public AudioClip introSpecial6;   //special intro 입장 6마리용
	public AudioClip introSpecial4;   //special intro 입장 4마리용
	public AudioClip introSpecial2;   //special intro 입장 2마리용

	public AudioClip introGrand12;     //grand special intro 입장 12마리용
	public AudioClip introGrand8;      //grand special intro 입장 8마리용
	public AudioClip introGrand6;        //grand special intro 입장 6마리용
	public AudioClip introGrand4;      //grand special intro 입장 4마리용
	public AudioClip introGrand2;      //grand special intro 입장 2마리용
	public AudioClip resultBGM;			//result bgm

	public AudioSource photoSound;		//photocall sound

	public SoundControl	startCrowdSound;		//출발시 나오는 출연석 소리
	public SoundControl	defaultCrowdSound;		//어수선한 소리 sound
	public AudioClip[]	defaultCrowd;

	public SoundControl	endCrowdSound;			//머리기준 300m전 -> 관중함성sound
	public SoundControl resultCrowdSound;		//result crowd sound

	public SoundControl horseBasicRunSound;		//말질주 기본 사운드
	public SoundControl horseFastRunSound;		//말질주 기본 빠른 사운드
	public SoundControl horseXRunSound;			//말질주 부스터 싸운드
	
	public SoundControl startWaitSound;			//출발대기 싸운드
	public SoundControl fastForwardSound;			//빨리감기 사운드
	public SoundControl fastForwardEndSound;			//빨리감기 예약 끝
	public SoundControl horseXRunCrowd;			//말 X 질주시 나오는 관중 싸운드
	public AudioSource commentSound;
	
	public bool defaultCrowdSoundPlay;
	/// <summary>
	/// Each from/to pair holds the remaining distances between which SoundFade ramps that crowd
	/// sound's volume.
	/// </summary>
	private float defaultCrowdSoundFrom;
	private float defaultCrowdSoundTo;

	public bool endCrowdSoundPlay;
	private float endCrowdSoundFrom;
	private float endCrowdSoundTo;

	/// <summary>
	/// runSoundPlay gates volume updates, fastRun keeps the last PlayRunSound choice, and
	/// fastForward marks that the X-run sound has taken over.
	/// </summary>
	bool	runSoundPlay;
	bool	fastRun;
	bool	fastForward;

	public void Init()
	{
		Global.Inst.Sound.Stop(bgSound);

		Global.Inst.Sound.Stop(introSound);
		Global.Inst.Sound.Stop(photoSound);

		Global.Inst.Sound.Stop( startCrowdSound.audioSource );
		Global.Inst.Sound.Stop( defaultCrowdSound.audioSource );
		Global.Inst.Sound.Stop( endCrowdSound.audioSource );

		Global.Inst.Sound.Stop( resultCrowdSound.audioSource );

		Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
		Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
		Global.Inst.Sound.Stop( horseXRunSound.audioSource );
		Global.Inst.Sound.Stop( startWaitSound.audioSource );
		Global.Inst.Sound.Stop( fastForwardSound.audioSource );
		Global.Inst.Sound.Stop( fastForwardEndSound.audioSource );

		Global.Inst.Sound.Stop( horseXRunCrowd.audioSource );
	}

	public void SetRaceBorder( RaceBorder raceBorder )
	{
		RaceBorder = raceBorder;
	}
	
	/// <summary>
	/// With bFastForwared the basic and fast loops stop and the X-run sound and crowd play; without
	/// it the fast or basic loop returns according to the last PlayRunSound call.
	/// </summary>
	public void PlayXRunSound( bool bFastForwared )
	{
		if ( bFastForwared )
		{
			fastForward = true;

			Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
			Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
			
			Global.Inst.Sound.Play( horseXRunSound, 3 );
			Global.Inst.Sound.Play( horseXRunCrowd, 3 );
		}
		else
		{
			if ( fastRun )
			{
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
				
				Global.Inst.Sound.Play( horseFastRunSound, 3 );
			}
			else
			{
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
				
				Global.Inst.Sound.Play( horseBasicRunSound, 3 );
			}

			Global.Inst.Sound.Stop( horseXRunCrowd.audioSource );
			fastForward = false;
		}

		runSoundPlay = true;
	}

	public void PlayRunSound( bool bFast )
	{
		fastRun = bFast;

		// During fast-forward only the choice is stored, and PlayXRunSound(false) applies it
		// later.
		if ( !fastForward )
		{
			if ( fastRun )
			{
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );

				Global.Inst.Sound.Play( horseFastRunSound, 3 );
			}
			else
			{
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseFastRunSound.audioSource );

				Global.Inst.Sound.Play( horseBasicRunSound, 3 );
			}
		}
		
		runSoundPlay = true;
	}

	public void StopRunSound()
	{
		Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
		Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
		Global.Inst.Sound.Stop( horseXRunSound.audioSource );
		runSoundPlay = false;
	}

	public void PlayStartCrowd() {
		if ( startCrowdSound == null )
		{
			return;
		}
		Global.Inst.Sound.Play( startCrowdSound, 3 );
	}

	public void PlayDefaultCorwd( float fFrom, float fTo ) {
		if ( defaultCrowdSound == null )
		{
			return;
		}
		if ( defaultCrowd.Length == 0 )
		{
			return;
		}

		defaultCrowdSoundPlay = true;
		defaultCrowdSoundFrom = fFrom;
		defaultCrowdSoundTo = fTo;

		// Starts silent on a random clip from defaultCrowd; SoundFade then sets the volume from
		// distance.
		defaultCrowdSound.Volume = 0f;
		defaultCrowdSound.audioSource.clip = defaultCrowd[UnityEngine.Random.Range(0, defaultCrowd.Length)];
		Global.Inst.Sound.Play( defaultCrowdSound, 3 );
	}

	public void StopCorwd()
	{
		// Only the flags clear; the sources keep playing while SoundFade lowers their volume to
		// zero.
		defaultCrowdSoundPlay = false;
		endCrowdSoundPlay = false;
	}

	public void PlayEndCorwd( float fFrom, float fTo ) {
		if ( endCrowdSound == null )
		{
			return;
		}

		endCrowdSoundPlay = true;
		endCrowdSoundFrom = fFrom;
		endCrowdSoundTo = fTo;

		endCrowdSound.Volume = 0f;
		Global.Inst.Sound.Play( endCrowdSound, 3 );
	}

	public void PlayResultCorwd()
	{
		if ( resultCrowdSound == null )
		{
			return;
		}
		
		Global.Inst.Sound.Play( resultCrowdSound, 3 );
	}

	void Update()
	{
		if ( RaceBorder == null )
		{
			return;
		}

		SoundFade( defaultCrowdSound, defaultCrowdSoundPlay, defaultCrowdSoundFrom, defaultCrowdSoundTo );
		SoundFade( endCrowdSound, endCrowdSoundPlay, endCrowdSoundFrom, endCrowdSoundTo );
		SetRunSoundVolume();
	}
	
	private void SetRunSoundVolume()
	{
		if ( RaceBorder.raceCameraControl == null )
		{
			return;
		}
		if ( RaceBorder.raceCameraControl.curCamData.camTransform == null )
		{
			return;
		}

		if ( !runSoundPlay )
		{
			return;
		}
		float camDistance = 0;
		// Volume falls with the square of distance over 50 units: 25 units gives 0.5, squared
		// 0.25, so volume 0.75; 50 or more gives 0.
		camDistance = Vector3.Distance( RaceBorder.raceCameraControl.curCamData.camTransform.position, RaceBorder.raceCameraControl.curCamData.GetTargetHorse().Transform.position );
		float vol = camDistance/50f;
		vol = 1.0f - Mathf.Clamp(vol*vol, 0f, 1.0f);

		horseBasicRunSound.Volume = vol;
		horseFastRunSound.Volume = vol;
		horseXRunSound.Volume = vol;
	}

	void SoundFade( SoundControl crowdSound, bool bCrowdSoundPlay, float fCrowdSoundFrom, float fCrowdSoundTo ) {
		// Distance is the grade-1 horse's remaining length, treated as 0 once that horse's race
		// has ended.
		Horse horse = RaceBorder.GetHorseByGrade( 1 );
		if ( horse == null )
		{
			return;
		}
		if ( crowdSound == null || defaultCrowdSound == null )
		{
			return;
		}

		if ( bCrowdSoundPlay )
		{
			float	distance = horse.baseCenterPoint.RemainLength;
			if ( horse.GameEnd )
			{
				distance = 0;
			}

			// With from below to, volume goes linearly from 0 at from to 1 at to: from 0, to 100
			// and 50 remaining give 0.5.
			if ( fCrowdSoundFrom < fCrowdSoundTo )
			{
				crowdSound.Volume = (distance-fCrowdSoundFrom)/(fCrowdSoundTo-fCrowdSoundFrom);
				crowdSound.Volume = Mathf.Clamp( crowdSound.Volume, 0f, 1f );

				if ( defaultCrowdSound.Volume <= 0f )
				{
					defaultCrowdSoundPlay = false;
				}
			}
			else
			if ( fCrowdSoundTo < fCrowdSoundFrom )
			{
				// With to below from, volume is 0 at from and 1 at to: from 300, to 100 and 200
				// remaining give 1 - 100/200 = 0.5.
				crowdSound.Volume = 1f - (distance-fCrowdSoundTo)/(fCrowdSoundFrom-fCrowdSoundTo);
				crowdSound.Volume = Mathf.Clamp( crowdSound.Volume, 0f, 1f );
			}
		}
		else
		{
			if ( 0f < crowdSound.Volume )
			{
				// With its flag off, the volume drops by a third per second, so a full-volume
				// crowd fades out in about three seconds.
				crowdSound.Volume -= Time.deltaTime/3f;

				if ( crowdSound.Volume <= 0f )
				{
					crowdSound.Volume = 0f;
				}
			}
		}
	}

}
