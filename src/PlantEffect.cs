/*
 * Shows a planted plot as nine sprites that alternate between two images of the chosen seed type.
 * It can also play a grow animation followed by a sparkle.
 */
using UnityEngine;
using System.Collections;

public class PlantEffect : MonoBehaviour {

	[SerializeField]
	UISprite[] spSprite;

	[SerializeField]
	Animation aniPlantEffect;
	[SerializeField]
	Animation aniPlantSparklyEffect;

	private string[] strSprite1 = new string[4]
	{
		"img_carrotfarm_Farm_Normal00", "img_carrotfarm_Farm_Organic00", "img_carrotfarm_Farm_Rare00", "img_carrotfarm_Farm_Legendary00"
	};
	private string[] strSprite2 = new string[4]
	{
		"img_carrotfarm_Farm_Normal01", "img_carrotfarm_Farm_Organic01", "img_carrotfarm_Farm_Rare01", "img_carrotfarm_Farm_Legendary01"
	};

	public void OnDisable()
	{
		aniPlantSparklyEffect.gameObject.SetActive(false);
		for (int i = 0; i < 9; i++)
		{
			// Restores full opacity on all nine sprites, so a plot disabled mid-animation is drawn
			// opaque when shown again.
			spSprite[i].alpha = 1f;
		}
	}

	public void SetFarmSprite(int nSeedType, bool bPlay)
	{
		// spSprite needs nine entries. Even slots take the "00" image and odd slots the "01"
		// image, both chosen by seed type 0 to 3.
		spSprite[0].spriteName = spSprite[2].spriteName = spSprite[4].spriteName = spSprite[6].spriteName = spSprite[8].spriteName = strSprite1[nSeedType];
		spSprite[1].spriteName = spSprite[3].spriteName = spSprite[5].spriteName = spSprite[7].spriteName = strSprite2[nSeedType];
		this.gameObject.SetActive(true);
		aniPlantSparklyEffect.gameObject.SetActive(false);
		
		if (bPlay)
		{
			aniPlantEffect.Play();
			// The sparkle starts two thirds of the way into the plant clip, e.g. 1.0 s into a 1.5
			// s clip.
			StartCoroutine(PlantSparklyEffect(aniPlantEffect.clip.length * 2.0f / 3.0f));
		}
	}

	public IEnumerator PlantSparklyEffect(float fWait)
	{
		yield return new WaitForSeconds(fWait);
		aniPlantSparklyEffect.gameObject.SetActive(true);
		aniPlantSparklyEffect.Play();
	}
}
