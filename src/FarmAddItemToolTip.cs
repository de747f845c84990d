/*
 * Shows a short tooltip with a pot's level and reward, then hides itself after two seconds.
 * SetAddItemToolTipData fills and shows it and starts CloseToolTip. IsShowToolTip lets callers
 * skip a new request while it is up.
 */
using UnityEngine;
using System.Collections;

public class FarmAddItemToolTip : MonoBehaviour {
	
	[SerializeField]
	private UILabel		labelLevel;
	[SerializeField]
	private UILabel		labelAddItem;
	[SerializeField]
	private UISprite	spAddItem;
	[SerializeField]
	private GameObject	objCarrotGem;
	
	private bool		_bShowToolTip = false;

	// Public Function
	public void SetAddItemToolTipData( ENUM_FARM_LEVEL eLeve, ENUM_POT_TYPE ePotType, int nAddItem) {
		_bShowToolTip = true;

		// Level
		labelLevel.text = string.Format("Lv. {0}", (int)eLeve);

		// Add Item
		labelAddItem.text = nAddItem.ToString();

		// 2014-03-03 sprite ·Î ¹Ù²î¾îÁü¿¡ µû¶ó¼­ Ç¥½Ã º¯°æ..
		if( ENUM_POT_TYPE.POT_TYPE_FARM == ePotType )
		{
			// A farm reward of 0 shows "???" and the carrot/gem object instead of the reward
			// sprite.
			if( 0 == nAddItem )
			{
				objCarrotGem.SetActive(true);
				labelAddItem.text = "???";
				spAddItem.gameObject.SetActive(false);
			}
			else
			{
				spAddItem.spriteName = "img_carrotfarm_CarrotParticle";
				spAddItem.height = 40;

				objCarrotGem.SetActive(false);
				spAddItem.gameObject.SetActive(true);
			}
		}
		else if( ENUM_POT_TYPE.POT_TYPE_GEM == ePotType )
		{
			// The gem branch resets objCarrotGem and re-shows spAddItem, whatever the last farm
			// call left.
			spAddItem.spriteName = "img_carrotfarm_GemParticle";
			spAddItem.height = 32;

			objCarrotGem.SetActive(false);
			spAddItem.gameObject.SetActive(true);
		}

		// Pot types other than farm and gem leave the sprite and object state as the last call set
		// them.
		gameObject.SetActive(true);

		StartCoroutine(CloseToolTip());
	}

	IEnumerator CloseToolTip()
	{
		// The visible flag stays true until this two-second wait finishes.
		yield return new WaitForSeconds(2.0f);
		gameObject.SetActive(false);
		_bShowToolTip = false;
	}

	public bool IsShowToolTip()
	{
		return _bShowToolTip;
	}
}
