/*
 * Lays out a dimming overlay that leaves three highlighted sprites uncovered by sizing and placing
 * background textures around each one, and controls when that overlay appears. CheckTutorial hides
 * the overlay and returns early while other UI is busy. Otherwise it calls ShowTutorial with
 * whether the PlayerPrefs entry is still empty. When showing, ShowTutorial runs ShowRectRegion at
 * once and again half a second later. ShowRectRegion calls the three SetBoundary methods in order;
 * each takes one highlight as its target and reads textures that earlier calls sized.
 * OnTutorialClicked writes the entry, so later checks keep the overlay hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PaddockTutorial : MonoBehaviour
{
    /// <summary>
    /// An empty or missing value under this PlayerPrefs key means the tutorial has not been
    /// dismissed; any non-empty value counts as seen.
    /// </summary>
    private string prefskeyPaddock = "PaddockTutorial"; // 차고 게임 튜토리얼

    /// <summary>
    /// Mask pieces come in three sets, numbered after the SetBoundary method that sizes them;
    /// SetBoundary2 and SetBoundary3 also read set 1 pieces to find their own edges.
    /// </summary>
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

    /// <summary>
    /// Each highlight is the uncovered target of one SetBoundary call and a neighbour whose size
    /// bounds pieces in the others.
    /// </summary>
    [SerializeField]
    private UISprite _highlight1;

    [SerializeField]
    private UISprite _highlight2;

    [SerializeField]
    private UISprite _highlight3;

    [SerializeField]
    private GameObject _goBtnExit;

    [SerializeField]
    private GameObject _goBtnHelp;




    /// <summary>
    /// Returns the key whose non-empty value marks the tutorial as seen.
    /// </summary>
    public string GetPrefsKeyPaddock()
    {
        return prefskeyPaddock;
    }

    public void CheckTutorial()
    {
        // Hiding first means every early return below leaves the overlay hidden.
        this.gameObject.SetActive(false);

        if (MonoSingleton<Global>.Inst.IsTutorial()) return;
        if (MonoSingleton<Global>.Inst.IsShowRaceInfo()) return;
        if (null != BettingMain.Inst) return;
        if (PopupManager.IsShowPopup()) return;
        if (MonoSingleton<Global>.Inst.IsShowQuickeMenuWnd()) return; // 팝업이 나타나 있을 때 캔버스 이벤트로 이미 차단 중이지만 혹시 모르니 예외 체크
        if (MonoSingleton<Global>.Inst.IsQuickMenuOpen()) return;

        // A missing key reads as an empty string, so a first run shows the overlay; later runs
        // call ShowTutorial(false), which only sets the buttons and keeps the overlay hidden.
        if (string.IsNullOrEmpty(PlayerPrefs.GetString(prefskeyPaddock)))
        {
            ShowTutorial(true);
        }
        else
        {
            ShowTutorial(false);
        }
    }

    public void ShowTutorial(bool bShow)
    {
        // The button choice follows the saved entry, not bShow: unseen shows the exit button, seen
        // shows the help button.
        bool bTutorial = true;
        if ( !string.IsNullOrEmpty( PlayerPrefs.GetString( prefskeyPaddock ) ) )
        {
            bTutorial = false;
        }

        _goBtnExit.SetActive( bTutorial );
        _goBtnHelp.SetActive( !bTutorial );

        if (true == bShow)
        {
            // ShowRectRegion activates the object before the coroutine starts, which
            // StartCoroutine needs because an inactive GameObject cannot run coroutines.
            ShowRectRegion();

            // The second pass half a second later recalculates with whatever sizes and positions
            // the highlights have by then.
            StartCoroutine( OnReDrawRegion() );
        }

        this.gameObject.SetActive(bShow);
    }

    public System.Collections.IEnumerator OnReDrawRegion()
    {
        // WaitForSeconds uses scaled time, so a zero timeScale holds the redraw back.
        yield return new WaitForSeconds(0.5f);

        ShowRectRegion();
    }

    /// <summary>
    /// Sizes set 1 around widgetTarget in the virtual UI space: a top band above it, a bottom piece
    /// that ends up hidden, a left piece from the screen's left edge, and a right piece reaching
    /// widget2's left edge.
    /// </summary>
    public void SetBoundary1(UIWidget widgetTarget, UIWidget widget1, UIWidget widget2,
        UITexture textureShadowTop, UITexture textureShadowLeft, UITexture textureShadowRight, int nTopHeightOffset, bool bTop, bool bBottom, Transform transformOffset = null)
    {
        float fScreenX = 0.0f;
        float fScreenY = 0.0f;

        // Reference size is 1280x720 (16:9 = 1.7777778). A 2340x1080 screen (ratio about 2.1667)
        // gives 1280 × 1.21875 = 1560 across. A 4:3 screen gives 720 × 1.3333 = 960 tall.
        float aspectRatio = (float)Screen.width / (float)Screen.height;
        // Equal ratios take the first branch with a factor of 1, which gives exactly the reference
        // size.
        if (GlobalData.STANDARD_RESOLUTION_RATIO <= aspectRatio)
        {
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH * (aspectRatio / GlobalData.STANDARD_RESOLUTION_RATIO);
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT;
        }
        else
        {
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH;
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / aspectRatio);
        }

        float x = widgetTarget.transform.localPosition.x;
        float y = widgetTarget.transform.localPosition.y;

        // transformOffset maps the target through a parent's scale and offset. Example: x 100,
        // scale 0.5 and offset 20 give 70. Later steps that read
        // widgetTarget.transform.localPosition directly do not use this mapped position.
        if (transformOffset != null)
        {
            x = widgetTarget.transform.localPosition.x * transformOffset.localScale.x + transformOffset.localPosition.x;
            y = widgetTarget.transform.localPosition.y * transformOffset.localScale.y + transformOffset.localPosition.y;
        }

        Vector3 vecLocalPosWidgetTarget = new Vector3(x, y, 0.0f);

        // Edges assume the widget is centred on its position: height 100 at y 50 gives top 100 and
        // bottom 0.
        float nWidgetLocalPos_Top = widgetTarget.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nWidgetLocalPos_Bottom = widgetTarget.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nWidgetLocalPos_Left = widgetTarget.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nWidgetLocalPos_Right = widgetTarget.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nTopWidgetLocalPos_Top = widget1.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nTopWidgetLocalPos_Bottom = widget1.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nTopWidgetLocalPos_Left = widget1.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nTopWidgetLocalPos_Right = widget1.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nBottomWidgetLocalPos_Top = widget2.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nBottomWidgetLocalPos_Bottom = widget2.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nBottomWidgetLocalPos_Left = widget2.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nBottomWidgetLocalPos_Right = widget2.width * 0.5f + vecLocalPosWidgetTarget.x;

        // Virtual screen edges are centred on zero, so a 720-high space runs from -360 to 360.
        float nCameraUITerrainLocalPosY_Top = fScreenY * 0.5f;
        float nCameraUITerrainLocalPosY_Bottom = fScreenY * (-0.5f);
        float nCameraUITerrainLocalPosX_Left = fScreenX * (-0.5f);
        float nCameraUITerrainLocalPosX_Right = fScreenX * 0.5f;


        float _width = 0.0f;
        float _height = 0.0f;
        // bTop writes _BGTop1 itself, while the else branch sizes textureShadowTop and lowers the
        // top edge by nTopHeightOffset. Example: screen top 360 and target top 100 give a band 260
        // high, centred at 230.
        if (bTop)
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Top - nWidgetLocalPos_Top);
            _BGTop1.width = (int)_width;
            _BGTop1.height = Mathf.CeilToInt(_height);
            _BGTop1.transform.localPosition = new Vector3(0, nWidgetLocalPos_Top + _BGTop1.height * 0.5f, 0);
        }
        else
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Top - nWidgetLocalPos_Top - nTopHeightOffset);
            textureShadowTop.width = (int)_width;
            textureShadowTop.height = Mathf.CeilToInt(_height);
            textureShadowTop.transform.localPosition = new Vector3(0, nWidgetLocalPos_Top + textureShadowTop.height * 0.5f, 0);
        }

        if (bBottom)
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Bottom - nWidgetLocalPos_Bottom);
            _BGBottom1.width = widgetTarget.width;
            _BGBottom1.height = Mathf.CeilToInt(_height);
            _BGBottom1.transform.localPosition = new Vector3(widgetTarget.transform.localPosition.x, nWidgetLocalPos_Bottom + _BGBottom1.height * (-0.5f), 0);
        }
        // The bottom piece is deactivated whatever bBottom was, yet SetBoundary2 still reads its x
        // position and width.
        _BGBottom1.gameObject.SetActive(false);

        // The left piece runs from the screen's left edge to the target's left edge, and its
        // bottom sits on the screen's bottom. Example: screen height 720 and a target 100 high at
        // y 50 give height 100 + 360 - 0 = 460, centre -130, spanning -360 to 100.
        _width = Mathf.Abs(nCameraUITerrainLocalPosX_Left - nWidgetLocalPos_Left);
        _height = widgetTarget.height + (fScreenY * 0.5f - Mathf.Abs(widgetTarget.transform.localPosition.y - widgetTarget.height * 0.5f));
        y = (fScreenY - _height) * 0.5f;
        textureShadowLeft.width = Mathf.CeilToInt(_width);
        textureShadowLeft.height = (int)_height;
        textureShadowLeft.transform.localPosition = new Vector3(nWidgetLocalPos_Left + textureShadowLeft.width * (-0.5f), -y, 0);


        // The right piece fills the gap between the target's right edge and widget2's left edge,
        // from the screen bottom up to the underside of _BGTop1, so _BGTop1 must already be sized.
        _width = Mathf.Abs(widget2.transform.localPosition.x - widget2.width * 0.5f - (widgetTarget.transform.localPosition.x + widgetTarget.width * 0.5f));
        _height = fScreenY - _BGTop1.height;
        y = (-_BGTop1.height / 2.0f);
        textureShadowRight.width = Mathf.CeilToInt(_width);
        textureShadowRight.height = (int)_height;
        textureShadowRight.transform.localPosition = new Vector3(nWidgetLocalPos_Right + textureShadowRight.width * 0.5f, y, 0);
    }

    /// <summary>
    /// Sizes set 2 around widgetTarget, fitting its left and right pieces against edges of set 1
    /// pieces, so it has to run after SetBoundary1.
    /// </summary>
    public void SetBoundary2(UIWidget widgetTarget, UIWidget widget1, UIWidget widget2,
        UITexture textureShadowTop, UITexture textureShadowLeft, UITexture textureShadowRight, int nTopHeightOffset, bool bTop, bool bBottom, Transform transformOffset = null)
    {
        float fScreenX = 0.0f;
        float fScreenY = 0.0f;

        float aspectRatio = (float)Screen.width / (float)Screen.height;
        if (GlobalData.STANDARD_RESOLUTION_RATIO <= aspectRatio)
        {
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH * (aspectRatio / GlobalData.STANDARD_RESOLUTION_RATIO);
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT;
        }
        else
        {
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH;
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / aspectRatio);
        }

        float x = widgetTarget.transform.localPosition.x;
        float y = widgetTarget.transform.localPosition.y;

        if (transformOffset != null)
        {
            x = widgetTarget.transform.localPosition.x * transformOffset.localScale.x + transformOffset.localPosition.x;
            y = widgetTarget.transform.localPosition.y * transformOffset.localScale.y + transformOffset.localPosition.y;
        }

        Vector3 vecLocalPosWidgetTarget = new Vector3(x, y, 0.0f);

        float nWidgetLocalPos_Top = widgetTarget.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nWidgetLocalPos_Bottom = widgetTarget.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nWidgetLocalPos_Left = widgetTarget.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nWidgetLocalPos_Right = widgetTarget.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nTopWidgetLocalPos_Top = widget1.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nTopWidgetLocalPos_Bottom = widget1.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nTopWidgetLocalPos_Left = widget1.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nTopWidgetLocalPos_Right = widget1.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nBottomWidgetLocalPos_Top = widget2.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nBottomWidgetLocalPos_Bottom = widget2.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nBottomWidgetLocalPos_Left = widget2.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nBottomWidgetLocalPos_Right = widget2.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nCameraUITerrainLocalPosY_Top = fScreenY * 0.5f;
        float nCameraUITerrainLocalPosY_Bottom = fScreenY * (-0.5f);
        float nCameraUITerrainLocalPosX_Left = fScreenX * (-0.5f);
        float nCameraUITerrainLocalPosX_Right = fScreenX * 0.5f;


        float _width = 0.0f;
        float _height = 0.0f;
        // ShowRectRegion passes false here, so the else branch sets _BGTop2 using an offset built
        // from set 1 heights.
        if (bTop)
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Top - nWidgetLocalPos_Top);
            _BGTop1.width = (int)_width;
            _BGTop1.height = Mathf.CeilToInt(_height);
            _BGTop1.transform.localPosition = new Vector3(0, nWidgetLocalPos_Top + _BGTop1.height * 0.5f, 0);
        }
        else
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Top - nWidgetLocalPos_Top - nTopHeightOffset);
            textureShadowTop.width = (int)_width;
            textureShadowTop.height = Mathf.CeilToInt(_height);
            textureShadowTop.transform.localPosition = new Vector3(0, nWidgetLocalPos_Top + textureShadowTop.height * 0.5f, 0);
        }

        if (bBottom)
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Bottom - nWidgetLocalPos_Bottom);
            _BGBottom2.width = widgetTarget.width;
            _BGBottom2.height = Mathf.CeilToInt(_height);
            _BGBottom2.transform.localPosition = new Vector3(widgetTarget.transform.localPosition.x, nWidgetLocalPos_Bottom + _BGBottom2.height * (-0.5f), 0);
        }

        _width = Mathf.Abs(nCameraUITerrainLocalPosX_Left - nWidgetLocalPos_Left);
        _height = widgetTarget.height;
        // The left width is the gap from the target's left edge to the right edge of _BGBottom1,
        // and its height is the gap between the target's bottom and the bottom of _BGRight1.
        float textureShadowWidth = Mathf.Abs(widgetTarget.transform.localPosition.x - widgetTarget.width * 0.5f - (_BGBottom1.transform.localPosition.x + _BGBottom1.width * 0.5f));
        float textureShadowHeight = Mathf.Abs(widgetTarget.transform.localPosition.y - widgetTarget.height * 0.5f - (_BGRight1.transform.localPosition.y - _BGRight1.height * 0.5f));
        textureShadowLeft.width = Mathf.CeilToInt(textureShadowWidth);
        textureShadowLeft.height = (int)textureShadowHeight;
        // Placed so its right edge meets the target's left edge and its bottom meets the target's
        // bottom; it extends upward by its height.
        textureShadowLeft.transform.localPosition = new Vector3(nWidgetLocalPos_Left + textureShadowWidth * (-0.5f), vecLocalPosWidgetTarget.y + (textureShadowHeight - widgetTarget.height) * 0.5f, 0);


        _width = Mathf.Abs(nCameraUITerrainLocalPosX_Right - nWidgetLocalPos_Right);
        _height = widgetTarget.height;
        // The right piece spans from the target's right edge to _BGRight1's left edge, and from
        // the screen bottom up to widget2's height below _BGTop1. Example: screen 720, _BGTop1 260
        // high and widget2 60 high give a piece 400 high, centred at -160.
        textureShadowWidth = Mathf.Abs(_BGRight1.transform.localPosition.x - _BGRight1.width * 0.5f - (widgetTarget.transform.localPosition.x + widgetTarget.width * 0.5f));
        float textureShadowheight = fScreenY - _BGTop1.height - widget2.height;
        textureShadowRight.width = Mathf.CeilToInt(textureShadowWidth);
        textureShadowRight.height = (int)textureShadowheight;
        float y2 = (-_BGTop1.height / 2.0f) - widget2.height / 2.0f;
        textureShadowRight.transform.localPosition = new Vector3(nWidgetLocalPos_Right + textureShadowRight.width * 0.5f, y2, 0);
    }

    /// <summary>
    /// Sizes set 3 around widgetTarget: a top piece as wide as the target filling up to _BGTop1, a
    /// bottom piece down to widget2, and left and right pieces as tall as the target.
    /// </summary>
    public void SetBoundary3(UIWidget widgetTarget, UIWidget widget1, UIWidget widget2,
        UITexture textureShadowTop, UITexture textureShadowLeft, UITexture textureShadowRight, int nTopHeightOffset, bool bTop, bool bBottom, Transform transformOffset = null)
    {
        float fScreenX = 0.0f;
        float fScreenY = 0.0f;

        float aspectRatio = (float)Screen.width / (float)Screen.height;
        if (GlobalData.STANDARD_RESOLUTION_RATIO <= aspectRatio)
        {
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH * (aspectRatio / GlobalData.STANDARD_RESOLUTION_RATIO);
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT;
        }
        else
        {
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH;
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / aspectRatio);
        }

        float x = widgetTarget.transform.localPosition.x;
        float y = widgetTarget.transform.localPosition.y;

        if (transformOffset != null)
        {
            x = widgetTarget.transform.localPosition.x * transformOffset.localScale.x + transformOffset.localPosition.x;
            y = widgetTarget.transform.localPosition.y * transformOffset.localScale.y + transformOffset.localPosition.y;
        }

        Vector3 vecLocalPosWidgetTarget = new Vector3(x, y, 0.0f);

        float nWidgetLocalPos_Top = widgetTarget.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nWidgetLocalPos_Bottom = widgetTarget.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nWidgetLocalPos_Left = widgetTarget.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nWidgetLocalPos_Right = widgetTarget.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nTopWidgetLocalPos_Top = widget1.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nTopWidgetLocalPos_Bottom = widget1.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nTopWidgetLocalPos_Left = widget1.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nTopWidgetLocalPos_Right = widget1.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nBottomWidgetLocalPos_Top = widget2.height * 0.5f + vecLocalPosWidgetTarget.y;
        float nBottomWidgetLocalPos_Bottom = widget2.height * (-0.5f) + vecLocalPosWidgetTarget.y;
        float nBottomWidgetLocalPos_Left = widget2.width * (-0.5f) + vecLocalPosWidgetTarget.x;
        float nBottomWidgetLocalPos_Right = widget2.width * 0.5f + vecLocalPosWidgetTarget.x;

        float nCameraUITerrainLocalPosY_Top = fScreenY * 0.5f;
        float nCameraUITerrainLocalPosY_Bottom = fScreenY * (-0.5f);
        float nCameraUITerrainLocalPosX_Left = fScreenX * (-0.5f);
        float nCameraUITerrainLocalPosX_Right = fScreenX * 0.5f;


        float _width = 0.0f;
        float _height = 0.0f;
        if (bTop)
        {
            _width = fScreenX;
            // Example: _BGTop1 centred at 230 with height 260 ends at 100, and a target 60 high at
            // y 0 tops out at 30, so the piece is 70 high and centred at 65.
            _height = Mathf.Abs(_BGTop1.transform.localPosition.y - _BGTop1.height / 2.0f - (widgetTarget.transform.localPosition.y + widgetTarget.height / 2.0f));
            _BGTop3.width = Mathf.CeilToInt(widgetTarget.width);
            _BGTop3.height = Mathf.CeilToInt(_height);
            _BGTop3.transform.localPosition = new Vector3(widgetTarget.transform.localPosition.x, nWidgetLocalPos_Top + _height * 0.5f, 0);
        }
        else
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Top - nWidgetLocalPos_Top - nTopHeightOffset);
            textureShadowTop.width = (int)_width;
            textureShadowTop.height = Mathf.CeilToInt(_height);
            textureShadowTop.transform.localPosition = new Vector3(0, nWidgetLocalPos_Top + textureShadowTop.height * 0.5f, 0);
        }

        if (bBottom)
        {
            _width = fScreenX;
            _height = Mathf.Abs(nCameraUITerrainLocalPosY_Bottom - nWidgetLocalPos_Bottom);
            // The height used is the gap between the target's bottom and widget2's top, not the
            // distance to the screen edge computed just above.
            float _y = Mathf.Abs(widgetTarget.transform.localPosition.y - widgetTarget.height * 0.5f - (widget2.transform.localPosition.y + widget2.height * 0.5f));
            _BGBottom3.width = widgetTarget.width;
            _BGBottom3.height = Mathf.CeilToInt(_y);
            _BGBottom3.transform.localPosition = new Vector3(widgetTarget.transform.localPosition.x, nWidgetLocalPos_Bottom + _y * (-0.5f), 0);
        }

        _width = Mathf.Abs(nCameraUITerrainLocalPosX_Left - nWidgetLocalPos_Left);
        _height = widgetTarget.height;
        // The left width stops short of the screen edge by widget1's width plus its left anchor
        // offset. Example: screen 1280 and target left -100 give 540; widget1 200 wide with anchor
        // 20 leaves 320.
        textureShadowLeft.width = Mathf.CeilToInt(_width - widget1.width - widget1.leftAnchor.absolute);
        textureShadowLeft.height = (int)_height;
        textureShadowLeft.transform.localPosition = new Vector3(nWidgetLocalPos_Left + textureShadowLeft.width * (-0.5f), vecLocalPosWidgetTarget.y, 0);


        // The right piece reaches the screen's right edge, at the target's height and vertical
        // centre.
        _width = Mathf.Abs(nCameraUITerrainLocalPosX_Right - nWidgetLocalPos_Right);
        _height = widgetTarget.height;
        textureShadowRight.width = Mathf.CeilToInt(_width);
        textureShadowRight.height = (int)_height;
        textureShadowRight.transform.localPosition = new Vector3(nWidgetLocalPos_Right + textureShadowRight.width * 0.5f, vecLocalPosWidgetTarget.y, 0);
    }

    /// <summary>
    /// Call order matters: SetBoundary1 sizes _BGTop1, _BGBottom1 and _BGRight1, which later calls
    /// read. Each offset argument is evaluated after the previous call returns, so it sees the
    /// heights just set. Set 1 wraps highlight 3, set 2 wraps highlight 1, and set 3 wraps
    /// highlight 2.
    /// </summary>
    public void ShowRectRegion()
    {
        this.gameObject.SetActive(true);

        SetBoundary1(_highlight3, _highlight1, _highlight2, _BGTop1, _BGLeft1, _BGRight1, 0, true, true);
        SetBoundary2(_highlight1, _highlight2, _highlight3, _BGTop2, _BGLeft2, _BGRight2, _BGTop1.height + _BGLeft1.height, false, true);
        SetBoundary3(_highlight2, _highlight3, _highlight1, _BGTop3, _BGLeft3, _BGRight3, _BGTop1.height + _BGTop2.height + _BGLeft1.height + _BGLeft2.height, true, true);
    }

    public void OnTutorialClicked()
    {
        // Any non-empty value marks the tutorial as seen; the next CheckTutorial keeps the overlay
        // hidden, and ShowTutorial then shows the help button instead of exit.
        PlayerPrefs.SetString(prefskeyPaddock, "done");

        this.gameObject.SetActive(false);
    }
}
