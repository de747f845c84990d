/*
 * Drives the crowd and running sounds of a race, once Init has given it the RaceBorder that Update
 * needs. Three running-sound variants exclude one another: fast-forward forces the X variant,
 * otherwise fastRun picks fast or basic. Their volume falls off with the distance from the current
 * camera to the horse it follows. The default and end crowd sounds start at volume 0. Each frame,
 * Update sets their volume from the leading horse's remaining distance between a from and a to
 * mark. Once their play flag is cleared, they fade out over three seconds.
 */
using UnityEngine;

public class RaceSound : MonoBehaviour
{
	private RaceBorder RaceBorder;

	public SoundControl startCrowdSound;

	public SoundControl defaultCrowdSound;
	public AudioClip[] defaultCrowd;

	public SoundControl endCrowdSound;

	public SoundControl resultCrowdSound;

	public SoundControl horseBasicRunSound;
	public SoundControl horseFastRunSound;
	public SoundControl horseXRunSound;

	public SoundControl startWaitSound;

	public SoundControl fastForwardSound;
	public SoundControl fastForwardEndSound;
	public SoundControl horseXRunCrowd;

	public bool defaultCrowdSoundPlay;
	private float defaultCrowdSoundFrom;
	private float defaultCrowdSoundTo;

	public bool endCrowdSoundPlay;
	private float endCrowdSoundFrom;
	private float endCrowdSoundTo;

	private bool runSoundPlay;
	/// <summary>
	/// Remembered so that leaving fast-forward returns to the fast or basic variant last asked for.
	/// </summary>
	private bool fastRun;
	private bool fastForward;

	public void Init( RaceBorder raceBorder ) {
		this.RaceBorder = raceBorder;
	}

	/// <summary>
	/// Fast-forward also starts the X-run crowd loop; leaving it stops that loop and restores the
	/// normal run variant.
	/// </summary>
	public void PlayXRunSound( bool bFastForwared ) {
		if ( bFastForwared == true ) {
			fastForward = true;
			Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
			Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
			Global.Inst.Sound.Play( horseXRunSound, 3 );
			Global.Inst.Sound.Play( horseXRunCrowd, 3 );
		} else {
			fastForward = false;
			if ( fastRun == true ) {
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
				Global.Inst.Sound.Play( horseFastRunSound, 3 );
			} else {
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
				Global.Inst.Sound.Play( horseBasicRunSound, 3 );
			}
			Global.Inst.Sound.Stop( horseXRunCrowd.audioSource );
		}
		runSoundPlay = true;
	}

	public void PlayRunSound( bool bFast ) {
		fastRun = bFast;
		// While fast-forward is on, only fastRun is recorded and the X variant keeps playing.
		if ( fastForward == false ) {
			if ( fastRun == true ) {
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
				Global.Inst.Sound.Play( horseFastRunSound, 3 );
			} else {
				Global.Inst.Sound.Stop( horseXRunSound.audioSource );
				Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
				Global.Inst.Sound.Play( horseBasicRunSound, 3 );
			}
		}
		runSoundPlay = true;
	}

	public void StopRunSound() {
		Global.Inst.Sound.Stop( horseBasicRunSound.audioSource );
		Global.Inst.Sound.Stop( horseFastRunSound.audioSource );
		Global.Inst.Sound.Stop( horseXRunSound.audioSource );
		runSoundPlay = false;
	}

	public void PlayStartCrowd() {
		if ( startCrowdSound == null ) {
			return;
		}
		Global.Inst.Sound.Play( startCrowdSound, 3 );
	}

	/// <summary>
	/// A random clip from defaultCrowd is chosen, and the sound starts silent so SoundFade can
	/// raise it.
	/// </summary>
	public void PlayDefaultCorwd( float fFrom, float fTo ) {
		if ( defaultCrowdSound == null ) {
			return;
		}
		if ( defaultCrowd.Length == 0 ) {
			return;
		}
		defaultCrowdSoundPlay		= true;
		defaultCrowdSoundFrom		= fFrom;
		defaultCrowdSoundTo			= fTo;
		defaultCrowdSound.Volume	= 0.0f;
		defaultCrowdSound.audioSource.clip = defaultCrowd[ Random.Range( 0, defaultCrowd.Length ) ];
		Global.Inst.Sound.Play( defaultCrowdSound, 3 );
	}

	/// <summary>
	/// Only clears the flags; SoundFade then fades each sound out instead of stopping it.
	/// </summary>
	public void StopCorwd() {
		defaultCrowdSoundPlay	= false;
		endCrowdSoundPlay		= false;
	}

	public void PlayEndCorwd( float fFrom, float fTo ) {
		if ( endCrowdSound == null ) {
			return;
		}
		endCrowdSoundPlay			= true;
		endCrowdSoundFrom			= fFrom;
		endCrowdSoundTo				= fTo;
		endCrowdSound.Volume		= 0.0f;
		Global.Inst.Sound.Play( endCrowdSound, 3 );
	}

	public void PlayResultCorwd() {
		if ( resultCrowdSound == null ) {
			return;
		}
		Global.Inst.Sound.Play( resultCrowdSound, 3 );
	}

	private void Update() {
		if ( RaceBorder == null ) {
			return;
		}
		SoundFade( defaultCrowdSound, defaultCrowdSoundPlay, defaultCrowdSoundFrom, defaultCrowdSoundTo );
		SoundFade( endCrowdSound, endCrowdSoundPlay, endCrowdSoundFrom, endCrowdSoundTo );
		SetRunSoundVolume();
	}

	private void SetRunSoundVolume() {
		if ( runSoundPlay == false ) {
			return;
		}

		// Example: a camera 25 units from its target horse gives 1-(0.5²) = 0.75, and 50 units or
		// more gives 0.
		float fDistance = Vector3.Distance( RaceBorder.raceCameraControl.curCamData.camTransform.position, RaceBorder.raceCameraControl.curCamData.GetTargetHorse().Transform.position );
		float fVolume = fDistance/50.0f;
		fVolume = 1.0f-Mathf.Clamp( fVolume*fVolume, 0.0f, 1.0f );

		horseBasicRunSound.Volume 	= fVolume;
		horseFastRunSound.Volume 	= fVolume;
		horseXRunSound.Volume 		= fVolume;
	}

	private void SoundFade( SoundControl crowdSound, bool	bCrowdSoundPlay, float fCrowdSoundFrom, float fCrowdSoundTo ) {
		// The horse with grade 1 sets the distance for both crowd sounds; without one nothing
		// changes this frame.
		Horse horse = RaceBorder.GetHorseByGrade( 1 );
		if ( horse == null ) {
			return;
		}
		// Both fades need defaultCrowdSound set, even the one for the end crowd.
		if ( crowdSound == null || defaultCrowdSound == null ) {
			return;
		}
		if ( bCrowdSoundPlay == true ) {
			float fRemainLength = horse.baseCenterPoint.RemainLength;
			// A finished leader counts as zero distance remaining.
			if ( horse.GameEnd == true ) {
				fRemainLength = 0.0f;
			}
			if ( fCrowdSoundFrom < fCrowdSoundTo ) {
				// Louder with more distance left: from 100 and to 300 with 200 remaining gives
				// 0.5, and 100 or less remaining gives 0.
				crowdSound.Volume = ( fRemainLength - fCrowdSoundFrom )/( fCrowdSoundTo - fCrowdSoundFrom );
				crowdSound.Volume = Mathf.Clamp( crowdSound.Volume, 0.0f, 1.0f );
				// Checks the default crowd sound, whichever sound is being faded, and clears its
				// play flag once it is silent, so from the next frame it takes the fade-out
				// branch.
				if ( defaultCrowdSound.Volume <= 0.0f ) {
					defaultCrowdSoundPlay = false;
				}
			} else if ( fCrowdSoundTo < fCrowdSoundFrom ) {
				// Louder as the leader nears the to mark: from 300 and to 100 with 200 remaining
				// gives 0.5. Equal marks leave the volume unchanged.
				crowdSound.Volume = 1.0f - ( fRemainLength - fCrowdSoundTo )/( fCrowdSoundFrom - fCrowdSoundTo );
				crowdSound.Volume = Mathf.Clamp( crowdSound.Volume, 0.0f, 1.0f );
			}
		} else {
			if ( 0.0f < crowdSound.Volume ) {
				// Falls by one third per second, so full volume reaches zero in three seconds.
				crowdSound.Volume -= Time.deltaTime/3.0f;
				if ( crowdSound.Volume <= 0.0f ) {
					crowdSound.Volume = 0.0f;
				}
			}
		}
	}
}
