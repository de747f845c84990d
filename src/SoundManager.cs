using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the UI sound effects named by the *_EFFECT_LIST enums. The clip of an effect is
/// Resources "Sound/Effect/{enum type}/{value}", e.g. Sound/Effect/COMMON_EFFECT_LIST/EFFECTBUTTON;
/// it plays through Global.Sound as an effect, so the effect option switch applies.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager>
{
	/// <summary>
	/// GlobalSound.Play's code for an effect.
	/// </summary>
	private const int SOUND_EFFECT = 1;

	private AudioSource _audioEffect;
	private AudioSource _audioLoopEffect;

	private Dictionary<string, AudioClip> _dicClip = new Dictionary<string, AudioClip>();

	void Awake()
	{
		_audioEffect = gameObject.AddComponent<AudioSource>();
		_audioLoopEffect = gameObject.AddComponent<AudioSource>();
		_audioLoopEffect.loop = true;
	}

	public void PlayEffect(System.Enum effect)
	{
		_audioEffect.clip = GetClip(effect);
		MonoSingleton<Global>.Inst.Sound.Play(_audioEffect, SOUND_EFFECT, 0f);
	}

	/// <summary>
	/// Repeats the effect until StopLoopEffect; one loop plays at a time.
	/// </summary>
	public void PlayLoopEffect(System.Enum effect)
	{
		_audioLoopEffect.Stop();
		_audioLoopEffect.clip = GetClip(effect);
		MonoSingleton<Global>.Inst.Sound.Play(_audioLoopEffect, SOUND_EFFECT, 0f);
	}

	public void StopLoopEffect()
	{
		_audioLoopEffect.Stop();
	}

	private AudioClip GetClip(System.Enum effect)
	{
		string strPath = "Sound/Effect/" + effect.GetType().Name + "/" + effect.ToString();
		AudioClip clip;
		if (!_dicClip.TryGetValue(strPath, out clip))
		{
			clip = Resources.Load<AudioClip>(strPath);
			_dicClip.Add(strPath, clip);
		}
		return clip;
	}
}
