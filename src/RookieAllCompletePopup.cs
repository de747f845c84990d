using UnityEngine;

/// <summary>
/// Shown once when the last rookie mission (stage 5, order 5) is complete. The scene's
/// CommonPopupList holds it, and Global.OpenRookieAllCompletePopup switches it on.
/// </summary>
public class RookieAllCompletePopup : PopupBase
{
	public void OnClickClose()
	{
		gameObject.SetActive(false);
	}
}
