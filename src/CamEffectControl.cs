/*
 * Switches camera post effects to match the current race course and the current race phase.
 * SetCurScene stores the course name, re-applies the course flags of every PostEffectsBase in the
 * effects list, and picks the colour lookup texture. SetColorFulEffect separately toggles the
 * letterbox, analog TV and glitch components from per-phase flags set in the Inspector. Enabling
 * the object restarts its child particle systems, and FadeOut counts a timer down on its own
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;
using System.Collections.Generic;

internal class CamEffectControl : MonoBehaviour
{
	public Texture2D lutTextureGrassland;
	public Texture2D lutTextureWater;

	// レース場位置を元にエフェクトを個別設定
	[System.Serializable]
	public struct UseEffect
	{
		public bool paddockIntro;
		public bool paddock;
		public bool raceIntro;
		public bool race;
		public bool replay;
		public bool ceremony;
	}

	public UseEffect useLetterBox;
	public UseEffect useAnalogTV;
	public UseEffect useGlitch;
	private Colorful.Letterbox letterBox;
	private Colorful.AnalogTV analogTV;
	private Colorful.Glitch glitch;

	protected List<PostEffectsBase> effects = new List<PostEffectsBase>();
	protected string scene = string.Empty;

	private ParticleSystem[] particles;

	private float fadeTime;
	/// <summary>
	/// Each call starts a new coroutine on the same fadeTime field, so overlapping calls each
	/// subtract the frame time every frame.
	/// </summary>
	public void FadeOut(float fTime)
	{
		fadeTime = fTime;
		StartCoroutine(FadeOutLoop());
	}
	IEnumerator FadeOutLoop()
	{
		while (true)
		{
			// Counts down by frame time and clamps at zero; for example, FadeOut(0.5f) at 60 fps
			// ends after about 30 frames.
			fadeTime -= Time.deltaTime;
			if (fadeTime <= 0.0f)
			{
				fadeTime = 0.0f;
				yield break;
			}
			yield return null;
		}
	}

	public void SetColorFulEffect(RACE_STATE state)
	{
		// The components are looked up lazily and cached. A missing one stays null and its block
		// below is skipped, so a later call retries the lookup.
		if (letterBox == null)
		{
			letterBox = GetComponent<Colorful.Letterbox>();
		}
		if (analogTV == null)
		{
			analogTV = GetComponent<Colorful.AnalogTV>();
		}
		if (glitch == null)
		{
			glitch = GetComponent<Colorful.Glitch>();
		}

		if(letterBox != null)
		{
			if (state == RACE_STATE.PADDOCK_INTRO)
			{
				letterBox.enabled = useLetterBox.paddockIntro;
			}
			else if (state == RACE_STATE.PADDOCK)
			{
				letterBox.enabled = useLetterBox.paddock;
			}
			else if (state == RACE_STATE.RACE_INTRO)
			{
				letterBox.enabled = useLetterBox.raceIntro;
			}
			else if (state == RACE_STATE.REPLAY)
			{
				letterBox.enabled = useLetterBox.replay;
			}
			else if (state == RACE_STATE.CEREMONY)
			{
				letterBox.enabled = useLetterBox.ceremony;
			}
			else
			{
				// Any state not matched above, RACE included, uses the race flag; the same
				// fallback applies to the other two effects.
				letterBox.enabled = useLetterBox.race;
			}
		}

		if (analogTV != null)
		{
			if (state == RACE_STATE.PADDOCK_INTRO)
			{
				analogTV.enabled = useAnalogTV.paddockIntro;
			}
			else if (state == RACE_STATE.PADDOCK)
			{
				analogTV.enabled = useAnalogTV.paddock;
			}
			else if (state == RACE_STATE.RACE_INTRO)
			{
				analogTV.enabled = useAnalogTV.raceIntro;
			}
			else if (state == RACE_STATE.REPLAY)
			{
				analogTV.enabled = useAnalogTV.replay;
			}
			else if (state == RACE_STATE.CEREMONY)
			{
				analogTV.enabled = useAnalogTV.ceremony;
			}
			else
			{
				analogTV.enabled = useAnalogTV.race;
			}
		}

		if(glitch != null)
		{
			if (state == RACE_STATE.PADDOCK_INTRO)
			{
				glitch.enabled = useGlitch.paddockIntro;
			}
			else if (state == RACE_STATE.PADDOCK)
			{
				glitch.enabled = useGlitch.paddock;
			}
			else if (state == RACE_STATE.RACE_INTRO)
			{
				glitch.enabled = useGlitch.raceIntro;
			}
			else if (state == RACE_STATE.REPLAY)
			{
				glitch.enabled = useGlitch.replay;
			}
			else if (state == RACE_STATE.CEREMONY)
			{
				glitch.enabled = useGlitch.ceremony;
			}
			else
			{
				glitch.enabled = useGlitch.race;
			}
		}
	}

	private void Add(PostEffectsBase effect)
	{
		effects.Add(effect);
		// Applies the current course at once, so an effect added after SetCurScene still gets the
		// right state.
		SetEffect(effect);
	}

	// エフェクトのON/OFF設定
	private void SetEffect(PostEffectsBase effect)
	{
		// 砂漠コース

		if (scene == "DesertRacecourse")
		{
			// A scene name that matches none of the three courses leaves effect.enabled as it was.
			if (effect.desertRacecourse == true)
			{
				effect.enabled = true;
			}
			else
			{
				effect.enabled = false;
			}
		}
		// 芝コース
		else if (scene == "GrasslandRacecourse")
		{
			if (effect.grasslandRacecourse == true)
			{
				effect.enabled = true;
			}
			else
			{
				effect.enabled = false;
			}
		}
		// ウォーターコース
		else if (scene == "WaterRacecourse")
		{
			if (effect.waterRacecourse == true)
			{
				effect.enabled = true;
			}
			else
			{
				effect.enabled = false;
			}
		}
	}

	private void SetAmplifyColorEffect()
	{
		AmplifyColorEffect ampImageEffect = this.gameObject.GetComponent<AmplifyColorEffect>();
		if(ampImageEffect != null)
		{
			if (scene == "DesertRacecourse")
			{
				// The desert course clears the lookup texture; an unknown scene leaves the current
				// texture unchanged.
				ampImageEffect.LutTexture = null;
			}
			else if (scene == "GrasslandRacecourse")
			{
				ampImageEffect.LutTexture = lutTextureGrassland;
			}
			else if (scene == "WaterRacecourse")
			{
				ampImageEffect.LutTexture = lutTextureWater;
			}
		}
	}

	// 現在の会場の情報を渡される
	public void SetCurScene(string curScene)
	{
		// Stored before the loop because SetEffect and SetAmplifyColorEffect read the scene field,
		// not the argument.
		scene = curScene;

		// エフェクトのON/OFFを設定
		for (int i = 0; i < effects.Count; i++)
		{
			SetEffect(effects[i]);
		}

		SetAmplifyColorEffect();
	}

	void OnEnable()
	{
		if(particles == null)
		{
			// Particle systems are gathered only on the first enable, so children added later are
			// not picked up.
			particles = gameObject.GetComponentsInChildren<ParticleSystem>();
		}

		for (int i = 0; i < particles.Length; ++i)
		{
			// Calling Stop and then Play restarts each system from its beginning every time the
			// object is enabled.
			particles[i].Stop();
			particles[i].Play();
		}
	}
}
