/*
 * Shows or hides this panel and its how-to object together.
 */
using UnityEngine;

public class PanelBettingHowTo : MonoBehaviour
{
	public GameObject _goBettingHowTo;

	public void ShowBettingHowTo(bool bShow)
	{
		gameObject.SetActive(bShow);
		_goBettingHowTo.SetActive(bShow);
	}

	public void HideBettingHowTo()
	{
		ShowBettingHowTo(false);
	}
}
