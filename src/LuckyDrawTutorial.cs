/*
 * Shows a tutorial overlay that darkens everything except one target widget, using four shadow
 * textures placed around it. CheckTutorial starts it on the first visit, which is detected by an
 * empty LuckyDrawTutorial PlayerPrefs string. Clicking the overlay stores "done", so later visits
 * skip it. When it is opened by hand after completion, the help button replaces the exit button.
 */
using UnityEngine;

public class LuckyDrawTutorial : MonoBehaviour
{
	[SerializeField] private UITexture _TextureShadowBG;
	[SerializeField] private UITexture _TextureShadow_Top;
	[SerializeField] private UITexture _TextureShadow_Bottom;
	[SerializeField] private UITexture _TextureShadow_Left;
	[SerializeField] private UITexture _TextureShadow_Right;

	[SerializeField] private GameObject _goBtnExit;
	[SerializeField] private GameObject _goBtnHelp;

	private void Update()
	{
	}

	private void Start()
	{
	}

	public void CheckTutorial()
	{
		if(string.IsNullOrEmpty(PlayerPrefs.GetString("LuckyDrawTutorial")))
		{
			StartTutorial();
		}
	}

	public void ToggleTutorial()
	{
		// Closing it this way does not store "done"; only OnTutorialClicked marks it complete.
		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
		else
		{
			StartTutorial();
		}
	}

	public void StartTutorial()
	{
		bool bButtonActive = string.IsNullOrEmpty(PlayerPrefs.GetString("LuckyDrawTutorial"));
		_goBtnExit.SetActive(bButtonActive);
		_goBtnHelp.SetActive(!bButtonActive);
	
		SetBoundary(_TextureShadowBG);

		gameObject.SetActive(true);
	}

	public void OnTutorialClicked()
	{
		PlayerPrefs.SetString("LuckyDrawTutorial", "done");
		gameObject.SetActive(false);
	}


	/// <summary>
	// <para>target을 그라데이션으로 보이게 하는 함수입니다.</para>
	// </summary>
	public void SetBoundary( UIWidget widgetTarget, Vector3 vec3Offset = new Vector3())
	{
		float nWindowWidth = 0;
		float nWindowHeight = 0;

		// Keeps the standard size on the narrower axis and stretches the other axis by the ratio
		// of aspect ratios. For example, a screen ratio 1.25 times the standard ratio gives 1.25
		// times the standard width and the standard height.
		float testRatio = (float)Screen.width / (float)Screen.height;

		if( testRatio >= GlobalData.STANDARD_RESOLUTION_RATIO )	// 16:9보다 클경우
		{
			nWindowWidth = GlobalData.STANDARD_RESOLUTION_WIDTH * ( testRatio / GlobalData.STANDARD_RESOLUTION_RATIO );
			nWindowHeight = GlobalData.STANDARD_RESOLUTION_HEIGHT;
		}
		else
		{
			nWindowWidth = GlobalData.STANDARD_RESOLUTION_WIDTH;
			nWindowHeight = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / testRatio);
		}


		// Edges of the target in the parent's space, assuming a centered pivot: Y1 is the top, Y2
		// the bottom, X1 the left and X2 the right.
		Vector3 vec3Pos = widgetTarget.transform.localPosition + vec3Offset;

		float nBackupY1 = (widgetTarget.height * .5f) + vec3Pos.y;
		float nBackupY2 = (widgetTarget.height * -.5f) + vec3Pos.y;
		float nBackupX1 = (widgetTarget.width * -.5f) + vec3Pos.x;
		float nBackupX2 = (widgetTarget.width * .5f) + vec3Pos.x;

		float nScreenHalfY = nWindowHeight * 0.5f;
		float nScreenNegHalfY = nWindowHeight * -0.5f;
		float nScreenNegHalfX = nWindowWidth * -0.5f;
		float nScreenHalfX = nWindowWidth * 0.5f;

		// 변수 재사용.
		float nWidth = 0;
		float nHeight = 0;



		


		nWidth = nWindowWidth;
		// The top band spans the full window width from the target's top edge to the window's top
		// edge. For example, a half-height of 360 and a target top of 100 give a height of 260,
		// centered at 100 + 130 = 230.
		nHeight = Mathf.Abs(nScreenHalfY - nBackupY1);

		_TextureShadow_Top.width = (int)nWidth;
		// Rounding up with CeilToInt keeps fractional heights from leaving a gap between the band
		// and the target.
		_TextureShadow_Top.height = Mathf.CeilToInt(nHeight);
		_TextureShadow_Top.transform.localPosition 
			= new Vector3(0, nBackupY1 + (_TextureShadow_Top.height * 0.5f), 0);





		nWidth = nWindowWidth;
		nHeight = Mathf.Abs(nScreenNegHalfY - nBackupY2);

		_TextureShadow_Bottom.width = (int)nWidth;
		_TextureShadow_Bottom.height = Mathf.CeilToInt(nHeight);
		_TextureShadow_Bottom.transform.localPosition 
			= new Vector3(0, nBackupY2 + (_TextureShadow_Bottom.height * -0.5f), 0);





		// The side bands span only the target's height, because the top and bottom bands already
		// cover the corners.
		nWidth = Mathf.Abs(nScreenNegHalfX - nBackupX1);
		nHeight = widgetTarget.height;

		_TextureShadow_Left.width = Mathf.CeilToInt(nWidth);
		_TextureShadow_Left.height = (int)nHeight;
		_TextureShadow_Left.transform.localPosition
			= new Vector3(nBackupX1 + (_TextureShadow_Left.width * -0.5f), vec3Pos.y, 0);

		


		nWidth = Mathf.Abs(nScreenHalfX - nBackupX2);
		nHeight = widgetTarget.height;

		_TextureShadow_Right.width = Mathf.CeilToInt(nWidth);
		_TextureShadow_Right.height = (int)nHeight;
		// Each side band is placed just outside the target's edge and vertically centered on the
		// target.
		_TextureShadow_Right.transform.localPosition
			= new Vector3(nBackupX2 + (_TextureShadow_Right.width * 0.5f), vec3Pos.y, 0);
	}
}
