/*
 * Shows a first-run tutorial overlay and its exit button until the player clicks it, then stores
 * "done" under "RouletteGameTutorial" in PlayerPrefs so later visits hide both at once.
 */
using UnityEngine;

public class RouletteGameTutorial : MonoBehaviour
{
	[SerializeField]
	private UISprite shadowBG;

	[SerializeField]
	private GameObject goBtnExit;

	public void CheckTutorial()
	{
		// Any non-empty stored value counts as finished.
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("RouletteGameTutorial")))
		{
			this.goBtnExit.SetActive(true);
			this.OnStartTutorial();
		}
		else
		{
			this.goBtnExit.SetActive(false);
			base.gameObject.SetActive(false);
		}
	}

	public void OnStartTutorial()
	{
		this.SetBoundary(this.shadowBG, default(Vector3));
		base.gameObject.SetActive(true);
	}

	public void OnTutorialClicked()
	{
		PlayerPrefs.SetString("RouletteGameTutorial", "done");
		this.goBtnExit.SetActive(false);
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sizes shadowBG to cover the screen in standard-resolution units. A wider screen scales the
	/// width by its aspect ratio over the standard ratio, and a taller one scales the height.
	/// Example: a ratio twice the standard doubles the width and keeps the standard height.
	/// </summary>
	public void SetBoundary(UIWidget widgetTarget, Vector3 vec3Offset = default(Vector3))
	{
		float fWindowWidth = 0f;
		float fWindowHeight = 0f;
		float fAspectRatio = (float)Screen.width / (float)Screen.height;
		if (GlobalData.STANDARD_RESOLUTION_RATIO <= fAspectRatio)
		{
			fWindowWidth = GlobalData.STANDARD_RESOLUTION_WIDTH * (fAspectRatio / GlobalData.STANDARD_RESOLUTION_RATIO);
			fWindowHeight = GlobalData.STANDARD_RESOLUTION_HEIGHT;
		}
		else
		{
			fWindowWidth = GlobalData.STANDARD_RESOLUTION_WIDTH;
			fWindowHeight = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / fAspectRatio);
		}
		this.shadowBG.width = (int)fWindowWidth;
		this.shadowBG.height = (int)fWindowHeight;
	}
}
