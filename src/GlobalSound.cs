/*
 * Routes audio playback through the user's sound options and runs race commentary. Play checks
 * each AudioSource's integer sound type against Global's option flags and remembers the last BGM
 * source so that StartBGM can replay it. The tagged-object methods switch effect and commentary
 * sounds on and off. Commentary clips play one after another on the simulator's comment source
 * while the RaceBorder set by InitComment exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GlobalSound : MonoBehaviour
{
	private RaceBorder raceBorder;
	private SimulatorData SimulatorData;

	private List<AudioClip> listAudio = new List<AudioClip>();
	private bool isComment;
	public bool IsComment { get { return isComment; } }

	public AudioSource _audioTempBGM;

	public void ClearAudioTempBGM()
	{
		_audioTempBGM = null;
	}

	//--------------------------------------------------------------------
	//	再生
	//--------------------------------------------------------------------
	public void Play(SoundControl sound, int nSoundType)
	{
		if (sound == null) { return; }

		// サウンドエフェクトだったら、サウンドコントロールでオフオン
		if (nSoundType == 3)
		{
			// Type 3 passes the effect option into the SoundControl; no option check in the other
			// Play matches 3.
			sound.On = MonoSingleton<Global>.Inst.Option._bSoundEffect;
		}

		Play(sound.audioSource, nSoundType, 0f);
	}
	public void Play(AudioSource audio, int nSoundType, float fDelay)
	{
		if (audio == null) { return; }

		// Type 2 is recorded as the BGM before the option check, so a BGM refused while switched
		// off can still start later through StartBGM. Types 1 and 0 check the effect and comment
		// options, and other values play unchecked.
		if (nSoundType == 2)
		{
			// BGM
			_audioTempBGM = audio;
			if (!MonoSingleton<Global>.Inst.Option._bSoundBGM) { return; }
		}
		if (nSoundType == 1 && !MonoSingleton<Global>.Inst.Option._bSoundEffect) { return; }
		if (nSoundType == 0 && !MonoSingleton<Global>.Inst.Option._bSoundComment) { return; }

		if (fDelay <= 0f)
		{
			audio.Play();
		}
		else
		{
			audio.PlayDelayed(fDelay);
		}
	}

	public void StartEffect()
	{
		GameObject[] soundControl = GameObject.FindGameObjectsWithTag("EffectSound");
		for (int i = 0; i < soundControl.Length; i++)
		{
			soundControl[i].GetComponent<SoundControl>().On = true;
		}
	}
	public void StopEffect()
	{
		GameObject[] soundControl = GameObject.FindGameObjectsWithTag("EffectSound");
		for (int i = 0; i < soundControl.Length; i++)
		{
			soundControl[i].GetComponent<SoundControl>().On = false;
		}
	}

	public void StopBGM()
	{
		if (_audioTempBGM != null)
		{
			_audioTempBGM.Stop();
		}
	}

	public void StartBGM()
	{
		if (_audioTempBGM != null)
		{
			Play(_audioTempBGM, 2, 0f);
		}
	}

	public void SetTempBGM(AudioSource audioBGM)
	{
		_audioTempBGM = audioBGM;
	}

	//--------------------------------------------------------------------
	//	コメント制御
	//--------------------------------------------------------------------
	public void StopComment()
	{
		GameObject[] soundControl = GameObject.FindGameObjectsWithTag("CommentSound");
		
		for (int i = 0; i < soundControl.Length; i++)
		{
			// The volume is set to zero rather than stopping the sound, so playback keeps running
			// silently and PlayComment still waits on it.
			soundControl[i].GetComponent<SoundControl>().audioSource.volume = 0f;
		}
	}

	public void StartComment()
	{
		GameObject[] soundControl = GameObject.FindGameObjectsWithTag("CommentSound");

		for (int i = 0; i < soundControl.Length; i++)
		{
			soundControl[i].GetComponent<SoundControl>().audioSource.volume = 1f;
		}
	}

	//--------------------------------------------------------------------
	//	キャンセル
	//--------------------------------------------------------------------
	public void Stop(AudioSource audio)
	{
		if (audio == null) { return; }

		audio.Stop();
	}

	//--------------------------------------------------------------------
	//	コメント再生制御
	//--------------------------------------------------------------------
	public void InitComment(RaceBorder border)
	{
		raceBorder = border;
		SimulatorData = MonoSingleton<Global>.Inst.RaceInfo.SimulatorData;
	}

	public void Play(List<AudioClip> listComment)
	{
		listAudio = listComment;
		StartCoroutine(PlayComment());
	}

	IEnumerator PlayComment()
	{
		// An empty list leaves isComment unchanged; otherwise it stays true until the loop ends or
		// raceBorder is cleared.
		if (listAudio.Count == 0)
		{
			yield break;
		}
		isComment = true;
		for (int i = 0; i < listAudio.Count; i++)
		{
			if (raceBorder == null)
			{
				break;
			}
			Stop(MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.sound.commentSound);

			MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.sound.commentSound.clip = listAudio[i];
			Play(MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.sound.commentSound, 0, 0f);

			// Waits while the clip plays. If the comment option is off, Play does not start the
			// clip, isPlaying is false and the next clip follows in the same frame.
			while (raceBorder != null && MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.sound.commentSound != null && MonoSingleton<Global>.Inst.RaceInfo.SimulatorData.sound.commentSound.isPlaying)
			{
				yield return null;
			}
		}
		isComment = false;
	}

	private float GetCommentTime()
	{
		// Sums the clip lengths; for example, clips of 2.5 s and 1.5 s give 4 s.
		float fTime = 0f;
		foreach (AudioClip clip in listAudio)
		{
			fTime += clip.length;
		}
		return fTime;
	}
}
