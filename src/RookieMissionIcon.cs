/*
 * Styles a rookie mission icon for its state: lock, in-progress and complete each show one of
 * three child objects, and the floor, shadow and arrow take a matching scale and tint.
 */
using UnityEngine;

public class RookieMissionIcon : MonoBehaviour
{
	[SerializeField]
	private GameObject objComplete;

	[SerializeField]
	private GameObject objLock;

	[SerializeField]
	private GameObject objIng;

	[SerializeField]
	private UISprite spNextArrow;

	[SerializeField]
	private UISprite spShadow;

	[SerializeField]
	private UISprite spFloor;

	[SerializeField]
	private UISprite spLockGem;

	public void SetRookieMissionIcon(ENUM_ROOKIEMISSION_STATE eState, int nLevel)
	{
		// The defaults give the dimmed look: floor and shadow at 70% scale, a grey-blue floor and
		// a half-transparent arrow. In progress restores full scale and white, complete makes only
		// the arrow opaque, and lock or any other state keeps the defaults.
		Vector3 one = new Vector3(0.7f, 0.7f, 1f);
		Color rgb = new Color(0.5803922f, 0.60784316f, 0.7019608f);
		Color rgb2 = new Color(1f, 1f, 1f, 0.49803922f);
		if (eState == ENUM_ROOKIEMISSION_STATE.LOCK)
		{
			this.objLock.SetActive(true);
			this.objIng.SetActive(false);
			this.objComplete.SetActive(false);
		}
		else if (eState == ENUM_ROOKIEMISSION_STATE.ING)
		{
			this.objLock.SetActive(false);
			this.objIng.SetActive(true);
			this.objComplete.SetActive(false);
			one = Vector3.one;
			rgb = Color.white;
		}
		else if (eState == ENUM_ROOKIEMISSION_STATE.COMPLETE)
		{
			this.objLock.SetActive(false);
			this.objIng.SetActive(false);
			this.objComplete.SetActive(true);
			rgb2.a = 1f;
		}
		this.spFloor.transform.localScale = one;
		this.spShadow.transform.localScale = one;
		this.spFloor.color = rgb;
		this.spNextArrow.color = rgb2;
		// Level 5 ends the row, so its arrow is hidden and the gem is shown. Other levels hide the
		// gem but never reactivate the arrow.
		if (nLevel == 5)
		{
			this.spNextArrow.gameObject.SetActive(false);
			this.spLockGem.gameObject.SetActive(true);
		}
		else
		{
			this.spLockGem.gameObject.SetActive(false);
		}
	}
}
