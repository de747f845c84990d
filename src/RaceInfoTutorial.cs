/*
 * Shows a race-info tutorial overlay and frames a target widget with shadow textures. Enabling the
 * object runs ShowTutorial(true), which picks the exit or help button from a PlayerPrefs flag,
 * activates the overlay and redraws its region half a second later in a coroutine. Clicking the
 * tutorial stores the flag and hides it, so later showings offer help instead of exit.
 * SetBoundary3 derives a virtual screen size from the aspect ratio and sizes the textures above,
 * below, left and right of the target.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// 경주정보 튜토리얼을 표시한다.
/// </summary>
public class RaceInfoTutorial : MonoBehaviour
{
    [SerializeField]
    private UITexture _BGLeft1;
    [SerializeField]
    private UITexture _BGRight1;
    [SerializeField]
    private UITexture _BGTop1;
    [SerializeField]
    private UITexture _BGBottom1;

    [SerializeField]
    private UITexture _BGLeft2;
    [SerializeField]
    private UITexture _BGRight2;
    [SerializeField]
    private UITexture _BGTop2;
    [SerializeField]
    private UITexture _BGBottom2;

    [SerializeField]
    private UITexture _BGLeft3;
    [SerializeField]
    private UITexture _BGRight3;
    [SerializeField]
    private UITexture _BGTop3;
    [SerializeField]
    private UITexture _BGBottom3;

    [SerializeField]
    private UISprite _highlight1;
    [SerializeField]
    private UISprite _highlight2;
    [SerializeField]
    private UISprite _highlight3;

    /// <summary>
    /// Exit shows until the PlayerPrefs flag is set and help shows afterwards; ShowTutorial
    /// switches them as a pair.
    /// </summary>
    [SerializeField]
    private GameObject _goBtnExit;
    [SerializeField]
    private GameObject _goBtnHelp;

    // PlayerPrefs key
    string prefskeyRaceInfo = "RaceInfoTutorial";

    /// <summary>
    /// Each time the object becomes active, it refreshes the buttons and schedules a redraw.
    /// </summary>
    void OnEnable()
    {
        ShowTutorial(true);
    }

    /// <summary>
    ///  튜토리얼을 체크해서 표시한다.
    /// </summary>
    public void CheckTutorial()
    {
        // The overlay is hidden first, then the method stops at the first condition that holds:
        // game tutorial, betting main, any popup, the quick-menu window, or an open quick menu.
        gameObject.SetActive(false);

        // 게임 튜토리얼은 표시 하지 않는다.
        if (MonoSingleton<Global>.Inst.IsTutorial())
        {
            return;
        }

        // 베팅 메인, 팝업 창이 떠있으면 표시 하지 않는다.
        if (null != BettingMain.Inst)
        {
            return;
        }

        if (true == PopupManager.IsShowPopup())
        {
            return;
        }

        // quick menu
        if (MonoSingleton<Global>.Inst.IsShowQuickeMenuWnd())
        {
            return;
        }
        if (MonoSingleton<Global>.Inst.IsQuickMenuOpen())
        {
            return;
        }
    }

    /// <summary>
    ///  튜토리얼 표시 제어
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowTutorial(bool bShow)
    {
        // A missing or empty value under the key means the tutorial was never dismissed, so exit
        // shows.
        bool isActivateExit = string.IsNullOrEmpty(PlayerPrefs.GetString(prefskeyRaceInfo));
        _goBtnExit.SetActive(isActivateExit);
        _goBtnHelp.SetActive(!isActivateExit);

        if (bShow)
        {
            // ShowRectRegion activates the object before StartCoroutine, which Unity refuses to
            // run on an inactive GameObject.
            ShowRectRegion();

            StartCoroutine(OnReDrawRegion());
        }

        // With bShow false the object is deactivated, which also stops any pending redraw
        // coroutine.
        this.gameObject.SetActive(bShow);
    }

    public IEnumerator OnReDrawRegion()
    {
        // Waits half a second of scaled time, then redraws once.
        yield return new WaitForSeconds(0.5f);
        ShowRectRegion();
    }

    public void SetBoundary1(UIWidget widgetTarget, UIWidget widget1, UIWidget widget2, UITexture textureShadowTop, UITexture textureShadowLeft, UITexture textureShadowRight, int nTopHeightOffset, bool bTop, bool bBottom, Transform transformOffset = null)
    {
    }

    /// <summary>
    /// 주어진 좌표와 크기를 이용해서 영역을 표시한다.
    /// </summary>
    /// <param name="widgetTarget">중앙에 표시할 영역</param>
    /// <param name="widget1">오른쪽이나 위쪽에 표시할 영역</param>
    /// <param name="widget2">왼쪽이나 아래쪽에 표시할 영역</param>
    /// <param name="textureShadowTop">각 영역의 테두리</param> 
    public void SetBoundary3(UIWidget widgetTarget, UIWidget widget1, UIWidget widget2, UITexture textureShadowTop, UITexture textureShadowLeft, UITexture textureShadowRight, int nTopHeightOffset, bool bTop, bool bBottom, Transform transformOffset = null)
    {
        // 배경 영역의 크기를 구한다.
        float winwidth = 0f;
        float winheight = 0f;
        float aspect = (float)Screen.width / (float)Screen.height;

        // The standard size is kept on the tighter axis and the other is stretched: if the aspect
        // is 1.5 times the standard ratio, winwidth is 1.5 times the standard width and winheight
        // stays standard.
        if (GlobalData.STANDARD_RESOLUTION_RATIO <= aspect)
        {
            winwidth = GlobalData.STANDARD_RESOLUTION_WIDTH * (aspect / GlobalData.STANDARD_RESOLUTION_RATIO);
            winheight = GlobalData.STANDARD_RESOLUTION_HEIGHT;
        }
        else
        {
            winwidth = GlobalData.STANDARD_RESOLUTION_WIDTH;
            winheight = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / aspect);
        }

        // 표시할 영역을 참조해서 좌표를 구한다.
        float posX = widgetTarget.transform.localPosition.x;
        float posY = widgetTarget.transform.localPosition.y;

        if (null != transformOffset)
        {
            // The target's local position is mapped through the offset's scale and position, e.g.
            // x = 100, scale 0.5 and offset 20 give posX = 70.
            posX = (widgetTarget.transform.localPosition.x * transformOffset.localScale.x) + transformOffset.localPosition.x;
            posY = (widgetTarget.transform.localPosition.y * transformOffset.localScale.y) + transformOffset.localPosition.y;
        }

        Vector3 targetPos = new Vector3(posX, posY, 0);
        // Target edges around its center, e.g. height 80 at y = 160 gives a top of 200 and a
        // bottom of 120.
        float targetPosYTop = (widgetTarget.height * 0.5f) + targetPos.y;
        float targetPosYBottom = (widgetTarget.height * -0.5f) + targetPos.y;
        float targetPosXLeft = (widgetTarget.width * -0.5f) + targetPos.x;
        float targetPosXRight = (widgetTarget.width * 0.5f) + targetPos.x;

        float widget1PosYTop = (widget1.height * 0.5f) + targetPos.y;
        float widget1PosYBottom = (widget1.height * -0.5f) + targetPos.y;
        float widget1PosXLeft = (widget1.width * -0.5f) + targetPos.x;
        float widget1PosXRight = (widget1.width * 0.5f) + targetPos.x;

        float widget2PosYTop = (widget2.height * 0.5f) + targetPos.y;
        float widget2PosYBottom = (widget2.height * -0.5f) + targetPos.y;
        float widget2PosXLeft = (widget2.width * -0.5f) + targetPos.x;
        float widget2PosXRight = (widget2.width * 0.5f) + targetPos.x;

        // 배경 영역 크기 1/2 
        float rectWidthHalf = winheight * 0.5f;
        // rectWidthHalf and rectWidthHalfInverse are the top and bottom screen edges at
        // ±winheight/2; rectHeightHalf and its inverse are the right and left edges at
        // ±winwidth/2.
        float rectWidthHalfInverse = winheight * -0.5f;
        float rectHeightHalf = winwidth * 0.5f;
        float rectHeightHalfInverse = winwidth * -0.5f;


        float width = 0f;
        float height = 0f;

        if (true == bTop)
        {
            width = winwidth;
            // _BGTop3 fills the vertical gap between the bottom edge of _BGTop1 and the target's
            // top edge, as wide as the target and centered above it.
            height = Mathf.Abs(_BGTop1.transform.localPosition.y - (_BGTop1.height / 2f) - (widgetTarget.transform.localPosition.y + (widgetTarget.height / 2f)));

            _BGTop3.width = Mathf.CeilToInt(widgetTarget.width);
            _BGTop3.height = Mathf.CeilToInt(height);
            _BGTop3.transform.localPosition = new Vector3(widgetTarget.transform.localPosition.x, targetPosYTop + height * 0.5f, 0f);
        }
        else
        {
            width = winwidth;
            // textureShadowTop spans the full width from the target's top up to the screen top
            // less nTopHeightOffset: winheight 720, top 200 and offset 40 give height 120,
            // centered at y 260.
            height = Mathf.Abs(rectWidthHalf - targetPosYTop - nTopHeightOffset);
            textureShadowTop.width = ((int)width);
            textureShadowTop.height = Mathf.CeilToInt(height);
            textureShadowTop.transform.localPosition = new Vector3(0f, targetPosYTop + textureShadowTop.height * 0.5f, 0f);
        }

        if (true == bBottom)
        {
            width = winwidth;
            height = Mathf.Abs(rectWidthHalfInverse - targetPosYBottom);
            // _BGBottom3 fills the gap between the target's bottom and the top of widget2,
            // centered below the target.
            float height2 = Mathf.Abs(widgetTarget.transform.localPosition.y - (widgetTarget.height * 0.5f) - ((widget2.transform.localPosition.y) + (widget2.height * 0.5f)));

            _BGBottom3.width = widgetTarget.width;
            _BGBottom3.height = Mathf.CeilToInt(height2);
            _BGBottom3.transform.localPosition = new Vector3(widgetTarget.transform.localPosition.x, targetPosYBottom + height2 * -0.5f, 0f);
        }

        width = Mathf.Abs(rectHeightHalfInverse - targetPosXLeft);
        height = widgetTarget.height;
        // The left shadow runs from the left screen edge to the target, less the width of widget1
        // and its left anchor: winwidth 1280, target left −200, width 100 and anchor 20 give 440 −
        // 120 = 320, centered at −360.
        textureShadowLeft.width = Mathf.CeilToInt(width - widget1.width - widget1.leftAnchor.absolute);
        textureShadowLeft.height = ((int)(height));
        textureShadowLeft.transform.localPosition = new Vector3(targetPosXLeft + textureShadowLeft.width * -0.5f, targetPos.y, 0f);

        width = Mathf.Abs(rectHeightHalf - targetPosXRight);
        height = widgetTarget.height;
        // The right shadow fills from the target's right edge to the screen's right edge, with its
        // left edge on the target; its height is truncated by (int) while widths round up.
        textureShadowRight.width = (Mathf.CeilToInt(width));
        textureShadowRight.height = ((int)(height));
        textureShadowRight.transform.localPosition = new Vector3(targetPosXRight + textureShadowRight.width * 0.5f, targetPos.y, 0f);
    }

    /// <summary>
    /// 튜토리얼 영역을 표시한다.
    /// </summary>
    public void ShowRectRegion()
    {
        // 경주정보 창은 항상 표시
        gameObject.SetActive(true);
    }

    public void OnTutorialClicked()
    {
        // 튜토리얼 끄기
        PlayerPrefs.SetString(prefskeyRaceInfo, "done");
        this.gameObject.SetActive(false);
    }
}
