/*
 * Covers the screen with textures around three target widgets (_wiTop, _wiLeft, _wiRight) and
 * outlines each target with a highlight sprite. CreateShow makes the single instance and calls
 * SetTutorial. SetTutorial anchors the right target to Global's high-low bet button, draws the
 * regions, chooses the exit or help button from a PlayerPrefs key, and redraws the regions half a
 * second later. ShowRectRegion calls SetBoundary once per target in a fixed order, and later calls
 * take height offsets from textures sized by earlier ones. OnTutorialClicked stores the key and
 * destroys the overlay, so CheckTutorial reports false from then on.
 */
#define CAssert

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 배팅 튜토리얼
public class BettingTutorial : MonoBehaviour
{
    /// <summary>
    /// The one live overlay; Destroy and OnDestroy both clear it so that Create can build a new
    /// one.
    /// </summary>
    protected static BettingTutorial s_instance = null;

    public static BettingTutorial Inst { get { return s_instance; } }

    [SerializeField] UITexture _BGLeft1 = null;
    [SerializeField] UITexture _BGLeft2 = null;
    [SerializeField] UITexture _BGLeft3 = null;

    [SerializeField] UITexture _BGRight1 = null;
    [SerializeField] UITexture _BGRight2 = null;
    [SerializeField] UITexture _BGRight3 = null;

    [SerializeField] UITexture _BGBottom = null;
    [SerializeField] UITexture _BGTop1 = null;
    [SerializeField] UITexture _BGTop2 = null;
    [SerializeField] UITexture _BGTop3 = null;
    
    [SerializeField] UISprite _highlight1 = null;
    [SerializeField] UISprite _highlight2 = null;
    [SerializeField] UISprite _highlight3 = null;
    
    [SerializeField] UIWidget _wiTop = null;
    [SerializeField] UIWidget _wiLeft = null;
    [SerializeField] UIWidget _wiRight = null;

    [SerializeField] GameObject _goBtnExit = null;
    [SerializeField] GameObject _goBtnHelp = null;

    /// <summary>
    /// Margins copied onto each highlight's anchors by ShowRectRegion, so every highlight reaches
    /// 10 units past its target on all four sides.
    /// </summary>
    int _highlight_LeftAnchor_Absoulte = -10;
    int _highlight_RightAnchor_Absoulte = 10;
    int _highlight_BottomAnchor_Absoulte = -10;
    int _highlight_TopAnchor_Absoulte = 10;

    /// <summary>
    /// Any non-empty value under this key marks the tutorial as seen; OnTutorialClicked stores
    /// "done".
    /// </summary>
    static string prefskeyBettingOdds = "BettingOddsTutorial";
    /// <summary>
    /// Instantiates the prefab under the UI root only when no instance exists; a second call
    /// asserts and returns the existing instance unchanged.
    /// </summary>
    public static BettingTutorial Create()
    {
        if (null == s_instance)
        {
            s_instance = MibeRel.Instantiate_UIRoot<BettingTutorial>("Prefabs/BettingTutorial");
        }
        else
        {
            CAssert.Test(false);
        }

        return s_instance;
    }

    public static BettingTutorial CreateShow()
    {
        BettingTutorial dlg = Create();
        dlg.SetTutorial();

        return dlg;
    }

    /// <summary>
    /// Clears the static reference right away rather than waiting for OnDestroy, so a Create in the
    /// same frame builds a fresh overlay.
    /// </summary>
    public static void Destroy()
    {
        if (null != s_instance)
        {
            Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    /// <summary>
    /// The identity check keeps a late-destroyed old overlay from clearing the reference to a newer
    /// one.
    /// </summary>
    protected void OnDestroy()
    {
        if (this == s_instance)
            s_instance = null;
    }

    void OnDisable()
    {
        HideTutorial();
    }

    public void HideTutorial()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns true only when Global is not in its tutorial state and the seen-key is empty or
    /// missing.
    /// </summary>
    public static bool CheckTutorial()
    {
        if (MonoSingleton<Global>.Inst.IsTutorial())
            return false;

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(prefskeyBettingOdds)))
            return false;
        
        return true;
    }

    /// <summary>
    /// Shifts the overlay 2 units down, then stretches the right target over the bet button with
    /// margins of 2 left and right, 1 below and 38 above the button.
    /// </summary>
    public void SetTutorial()
    {
        transform.localPosition = new Vector3(0.0f, -2.0f, 0.0f);

        // 배당배율 위치 변경
        _wiRight.SetAnchor(MonoSingleton<Global>.Inst.GetHighLowBetButton().transform);
        
        _wiRight.leftAnchor.absolute = -2;
        _wiRight.rightAnchor.absolute = 2;
        _wiRight.bottomAnchor.absolute = -1;
        _wiRight.topAnchor.absolute = 38;

        ShowRectRegion();

        // An empty key means the tutorial has not been finished, so the exit button shows; after
        // completion only the help button shows.
        bool isShowExitButton = string.IsNullOrEmpty(PlayerPrefs.GetString(prefskeyBettingOdds));
        _goBtnExit.SetActive(isShowExitButton);
        _goBtnHelp.SetActive(!isShowExitButton);

        // Runs ShowRectRegion a second time after 0.5 s, so the shadows are recomputed from the
        // widgets' later positions and sizes.
        StartCoroutine(OnReDrawRegion());
    }

    public System.Collections.IEnumerator OnReDrawRegion()
    {
        yield return new WaitForSeconds(0.5f);
        ShowRectRegion();
    }

    /// <summary>
    /// Works in a virtual screen of UI units centred on the origin. It treats the target's local
    /// position as its centre to get its four edges, then sizes bands: top band from the target top
    /// up to the screen top, optional bottom band down to the screen bottom, and left and right
    /// bands at the target's height out to the screen sides.
    /// </summary>
    public void SetBoundary(UIWidget widgetTarget , UITexture textureShadowTop,UITexture textureShadowLeft, UITexture textureShadowRight,int nTopHeightOffset , bool bTop, bool bBottom, Transform transformOffset=null)
    {
        // Widget Anchor가 Widget 설정에 주는 영향으로 widget의 width와 height 정보가 Widget의 실제 width와 height 정보와 다를 수 있습니다.

        float fScreenX = 0;
        float fScreenY = 0;

        // 현재 해상도를 16:9 비율로 간주했을 때 가로 또는 세로 픽셀수
        float fAspectRatio = (float)Screen.width / (float)Screen.height;
        // Wider screens keep the standard height and grow the width. For example, with a 1280
        // standard width and a 16:9 ratio, a 2:1 screen gives fScreenX = 1280 * (2 / 1.778), about
        // 1440.
        if (GlobalData.STANDARD_RESOLUTION_RATIO <= fAspectRatio)
        {
            // 세로 720픽셀 기준 가로 픽셀수 계산
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH * (fAspectRatio / GlobalData.STANDARD_RESOLUTION_RATIO);
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT;
        }
        else
        {
            // 가로 1280픽셀 기준 세로 픽셀수 계산
            fScreenX = GlobalData.STANDARD_RESOLUTION_WIDTH;
            fScreenY = GlobalData.STANDARD_RESOLUTION_HEIGHT * (GlobalData.STANDARD_RESOLUTION_RATIO / fAspectRatio);
        }

        float x = widgetTarget.transform.localPosition.x;
        float y = widgetTarget.transform.localPosition.y;

        // Maps the target's position through another transform's scale and offset; every call in
        // ShowRectRegion passes null.
        if (transformOffset != null)
        {
            x = widgetTarget.transform.localPosition.x * transformOffset.localScale.x + transformOffset.localPosition.x;
            y = widgetTarget.transform.localPosition.y * transformOffset.localScale.y + transformOffset.localPosition.y;
        }

        Vector3 vecWorldPositionFoeground = new Vector3(x, y, 0);

        float fTop = (widgetTarget.height * 0.5f) + vecWorldPositionFoeground.y;
        float fBottom = (widgetTarget.height * -0.5f) + vecWorldPositionFoeground.y;
        
        float fLeft = (widgetTarget.width * -0.5f) + vecWorldPositionFoeground.x;
        float fRight = (widgetTarget.width * 0.5f) + vecWorldPositionFoeground.x;

        float fBGTop = fScreenY * 0.5f;
        float fBGBottom = fScreenY * -0.5f;

        float fBGLeft = fScreenX * -0.5f;
        float fBGRight = fScreenX * 0.5f;

        float fWidth = 0.0f;
        float fHeight = 0.0f;

        // BG TOP
        if (bTop)
        {
            fWidth = fScreenX;
            fHeight = Mathf.Abs(fBGTop - fTop);
            _BGTop1.width = (int)fWidth;
            _BGTop1.height = Mathf.CeilToInt(fHeight);
            _BGTop1.transform.localPosition = new Vector3(0.0f, fTop + (_BGTop1.height * 0.5f), 0.0f);
        }
        else
        {
            fWidth = fScreenX;
            fHeight = Mathf.Abs(fBGTop - fTop - nTopHeightOffset);
            textureShadowTop.width = (int)fWidth;
            textureShadowTop.height = Mathf.CeilToInt(fHeight);
            textureShadowTop.transform.localPosition = new Vector3(0.0f, fTop + (textureShadowTop.height * 0.5f), 0.0f);
        }

        // BG Bottom
        if (bBottom)
        {
            // Only the last call in ShowRectRegion passes bBottom, so the bottom band is placed
            // below the right target alone.
            fWidth = fScreenX;
            fHeight = Mathf.Abs(fBGBottom - fBottom);
            _BGBottom.width = (int)fWidth;
            _BGBottom.height = Mathf.CeilToInt(fHeight);
            _BGBottom.transform.localPosition = new Vector3(0.0f, fBottom + (_BGBottom.height * -0.5f), 0.0f);
        }

        // BG Left
        fWidth = Mathf.Abs(fBGLeft - fLeft);
        fHeight = widgetTarget.height;
        textureShadowLeft.width = Mathf.CeilToInt(fWidth);
        textureShadowLeft.height = (int)fHeight;
        textureShadowLeft.transform.localPosition = new Vector3(fLeft + (textureShadowLeft.width * -0.5f), vecWorldPositionFoeground.y, 0.0f);

        // BG Right
        fWidth = Mathf.Abs(fBGRight - fRight);
        fHeight = widgetTarget.height;
        textureShadowRight.width = Mathf.CeilToInt(fWidth);
        textureShadowRight.height = (int)fHeight;
        textureShadowRight.transform.localPosition = new Vector3(fRight + (textureShadowRight.width * 0.5f), vecWorldPositionFoeground.y, 0.0f);
    }

    /// <summary>
    /// The call order matters: the second and third SetBoundary calls read heights written by the
    /// earlier calls.
    /// </summary>
    public void ShowRectRegion()
    {
        gameObject.SetActive(true);

        SetBoundary(_wiTop, _BGTop1, _BGLeft1, _BGRight1, 0, true, false, null);
        // For example, if the first call set _BGTop1 to 200 and _BGLeft1 to 60 high, this top band
        // is made 260 units shorter.
        SetBoundary(_wiLeft, _BGTop2, _BGLeft2, _BGRight2, _BGTop1.height + _BGLeft1.height, false ,false, null);
        SetBoundary(_wiRight, _BGTop3, _BGLeft3, _BGRight3, _BGTop1.height + _BGTop2.height + _BGLeft1.height + _BGLeft2.height, false, true, null);

        // Highlights follow their targets through anchors and then get the margin fields below.
        _highlight1.SetAnchor(_wiTop.transform);
        _highlight2.SetAnchor(_wiLeft.transform);
        _highlight3.SetAnchor(_wiRight.transform);

        _highlight1.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
        _highlight1.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
        _highlight1.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
        _highlight1.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

        _highlight2.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
        _highlight2.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
        _highlight2.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
        _highlight2.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

        _highlight3.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
        _highlight3.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
        _highlight3.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
        _highlight3.topAnchor.absolute = _highlight_TopAnchor_Absoulte;
    }

    /// <summary>
    /// Marks the tutorial as seen before destroying, so the next CheckTutorial returns false.
    /// </summary>
    public void OnTutorialClicked()
    {
        PlayerPrefs.SetString(prefskeyBettingOdds, "done");
        Destroy();
    }

    #region only_for_test 개발용
    public void Test()
    {
        ShowRectRegion();
    }
    #endregion
}
