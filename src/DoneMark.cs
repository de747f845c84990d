/*
 * Shows the harvest-ready marker over a pot and starts the harvest when it is tapped. ShowDone
 * picks the background and reward view from the item code. OnClickDoneMark checks the carrot or
 * gem ceiling, plays the harvest animation and asks objFarm to send the request. HarvestError and
 * OnDisable allow taps again. IsPlayHarvestEffect reports whether the harvest animation still has
 * more than a second to run.
 */
using UnityEngine;

public class DoneMark : MonoBehaviour {

	// Serialize field..
	[SerializeField]
	private UISprite		spBack;
	[SerializeField]
	private UILabel 		labelAddCount;
	[SerializeField]
	private UISprite		spAddItem;
	[SerializeField]
	private GameObject		objAddOneItem;
	[SerializeField]
	private GameObject		objAddTwoItem;
	[SerializeField]
	private Animation		aniHarvestEffect;
	[SerializeField]
	private Animation		aniDoneEffect;
	[SerializeField]
	private FarmBase		objFarm;

	private int				_nItem;
	private int				_nCount;
	private bool			_bShowEffect = false;

	public void ShowDone( int nItem, int nCount )
	{
		// Clearing the flag here allows taps again once a new marker is shown.
		_bShowEffect = false;

		_nItem = nItem;
		_nCount = nCount;

		// 2014-03-03 è·¹Ú½º ½Ã¼¶·Î Ç³¼±ÀÖ°Ô ³ª¿À°Ô
		if( 0 == nItem )
		{
			// Item 0 gets a 40x40 sprite on the farm background and item 1 a 40x32 sprite on the
			// mine background. Any other code shows the two-item view without touching the count
			// label.
			spBack.spriteName = "img_carrotfarm_farmMarkResult";
			spAddItem.spriteName = "img_carrotfarm_CarrotParticle";
			spAddItem.width = 40;
			spAddItem.height = 40;

			labelAddCount.text = nCount.ToString();

			objAddOneItem.SetActive(true);
			objAddTwoItem.SetActive(false);
		}
		else if( 1 == nItem )
		{
			spBack.spriteName = "img_carrotfarm_mineMarkResult";
            spAddItem.spriteName = "img_carrotfarm_GemParticle"; 
			spAddItem.width = 40;
			spAddItem.height = 32;

			labelAddCount.text = nCount.ToString();

			objAddOneItem.SetActive(true);
			objAddTwoItem.SetActive(false);
		}
		else
		{
			spBack.spriteName = "img_carrotfarm_farmMarkResult";
			objAddOneItem.SetActive(false);
			objAddTwoItem.SetActive(true);
		}
	}

	public void OnClickDoneMark()
	{
		// This blocks repeated clicks while a harvest request is pending. The flag is cleared
		// by ShowDone, HarvestError or OnDisable.
		if (_bShowEffect) {
			return;
		}

		// ±âÁ¸ ¹üÇÁ·Î ±×¶ó¿îµå Ä³·µµÇÁö ¾ÊÀ¸µµ·Ï ...
		if( 0 == _nItem )
		{
			// Item 0 compares held carrots plus this harvest with the limit, and item 1 does the
			// same for gems; other codes skip the check. For example, limit 100, held 95 and count
			// 10 gives 105 > 100, so an error box shows and no request is sent.
			if( Singleton<GlobalData>.Inst.GetLimitMaxCarrot() < Singleton<GlobalData>.Inst.GetMyCarrotCount()+_nCount )
			{
				MonoSingleton<Global>.Inst.ErrorMsgBox("OverMoney", 6);
				return;
			}
		}
		else if( 1 == _nItem )
		{
			if( Singleton<GlobalData>.Inst.GetLimitMaxGem() < Singleton<GlobalData>.Inst.GetMyGemCount()+_nCount )
			{
				MonoSingleton<Global>.Inst.ErrorMsgBox("OverMoney", 7);
				return;
			}
		}

		_bShowEffect = true;

		// º¸»óÀÌÆåÆ®»ç¿îµå
		MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.DONE_EFFECT);

		aniDoneEffect.Stop();

		aniHarvestEffect.gameObject.SetActive( true );
		aniHarvestEffect.Play();

		// The flag stays set until ShowDone, HarvestError or OnDisable runs.
		objFarm.SendHarvestSeedReq();
	}

	public void HarvestError()
	{
		_bShowEffect = false;
		aniDoneEffect.Play();
	}

	void OnDisable()
	{
		_bShowEffect = false;
		aniHarvestEffect.gameObject.SetActive(false);
	}

	public bool IsPlayHarvestEffect()
	{
		// Only the first animation state is examined. While the animation plays, this returns true
		// if more than 1 second of that clip remains, so a caller waiting on it stops about a
		// second before the clip ends.
		foreach(AnimationState state in aniHarvestEffect) {
			if( aniHarvestEffect.isPlaying )
			{
				float fRemainTime = state.clip.length - state.time;
				if( fRemainTime > 1.0f ) {
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}
}
