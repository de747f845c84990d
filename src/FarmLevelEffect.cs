/*
 * Animates a farm's fence upgrade for levels 1 to 5 across four fence sprites. SetFenceEffect
 * shows the previous fence under the new one and plays the first two fence animations. It then
 * chains coroutines that play the other two and finally show the new fence with a sound and a
 * sparkle. SetLevel jumps straight to the final state without animation. Deactivation stops the
 * coroutines, and OnDisable resets every fence to the current level's sprite so the next show is
 * not stuck mid-sequence.
 */
using UnityEngine;
using System.Collections;

public class FarmLevelEffect : MonoBehaviour {

	[SerializeField]
	UISprite[] spFence;
	[SerializeField]
	UISprite[] spEffectFence;

	[SerializeField]
	Animation[] aniFenceEffect;
	[SerializeField]
	Animation aniUpgradeSparklyEffect;

	private int _nLevel;

	public void SetFenceEffect(int nLevel)
	{
		if (nLevel <= 0 || 5 < nLevel)
			return;

		_nLevel = nLevel;
		this.gameObject.SetActive(true);

		aniUpgradeSparklyEffect.gameObject.SetActive(false);

		for (int i = 0; i < 4; i++)
		{
			// The effect sprite uses level minus one and the fence beneath it uses level minus
			// two, e.g. level 3 gives "btn_carrotfarm_farmUpgrade02" over "...01". Level 1 has no
			// earlier fence, so that fence is hidden.
			spEffectFence[i].spriteName = string.Format("btn_carrotfarm_farmUpgrade0{0}", _nLevel - 1);

			if (nLevel == 1)
			{
				spFence[i].gameObject.SetActive(false);
			}
			else
			{
				spFence[i].gameObject.SetActive(true);
				spFence[i].spriteName = string.Format("btn_carrotfarm_farmUpgrade0{0}", _nLevel - 2);
			}
		}

		aniFenceEffect[0].gameObject.SetActive(true);
		aniFenceEffect[1].gameObject.SetActive(true);
		aniFenceEffect[2].gameObject.SetActive(false);
		aniFenceEffect[3].gameObject.SetActive(false);

		aniFenceEffect[0].Play();
		aniFenceEffect[1].Play();

		// The second pair starts half a second before the first clip ends, so the two animations
		// overlap.
		StartCoroutine(FenceEffect2(aniFenceEffect[0].clip.length - 0.5f));
	}

	public IEnumerator FenceEffect2(float fWait)
	{
		yield return new WaitForSeconds(fWait);

		aniFenceEffect[2].gameObject.SetActive(true);
		aniFenceEffect[3].gameObject.SetActive(true);

		aniFenceEffect[2].Play();
		aniFenceEffect[3].Play();

		StartCoroutine(FenceEffectFinish(aniFenceEffect[2].clip.length - 0.5f));
	}

	public IEnumerator FenceEffectFinish(float fWait)
	{
		yield return new WaitForSeconds(fWait);

		// Level 5, the highest level this class accepts, gets the second upgrade sound.
		if (_nLevel < 5)
			MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.UPGRADE1);
		else
			MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.UPGRADE2);

		for (int i = 0; i < 4; i++)
		{
			spFence[i].gameObject.SetActive(true);
			spFence[i].spriteName = string.Format("btn_carrotfarm_farmUpgrade0{0}", _nLevel - 1);
			aniFenceEffect[i].gameObject.SetActive(false);
		}

		aniUpgradeSparklyEffect.gameObject.SetActive(true);
		aniUpgradeSparklyEffect.Play();
	}

	public void SetLevel(int nLevel)
	{
		_nLevel = nLevel;

		// Level 1 hides the whole effect and levels 2 to 5 show finished fences; any other value
		// only stores the level.
		if (1 == _nLevel)
		{
			this.gameObject.SetActive(false);
		}
		else if(5 >= _nLevel)
		{
			this.gameObject.SetActive(true);

			for (int i = 0; i < 4; i++)
			{
				spFence[i].gameObject.SetActive(true);
				spFence[i].spriteName = string.Format("btn_carrotfarm_farmUpgrade{0:00}", _nLevel - 1);
				aniFenceEffect[i].gameObject.SetActive(false);
			}
		}
	}

	public void OpenEffect()
	{
		this.gameObject.SetActive(true);

		for (int i = 0; i < 4; i++)
		{
			spFence[i].gameObject.SetActive(false);
			aniFenceEffect[i].gameObject.SetActive(false);
		}
		aniUpgradeSparklyEffect.gameObject.SetActive(true);
		aniUpgradeSparklyEffect.Play();
	}

	void OnDisable()
	{
		aniUpgradeSparklyEffect.gameObject.SetActive(false);

		for (int i = 0; i < 4; i++)
		{
			spFence[i].spriteName = string.Format("btn_carrotfarm_farmUpgrade{0:00}", _nLevel - 1);
			aniFenceEffect[i].gameObject.SetActive(false);
		}
	}
}
