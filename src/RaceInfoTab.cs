/*
 * Restyles one race-info tab for its race type (previous, live or next) and its toggle state.
 * ShowType stores the type and sets the label colors; for live and next tabs it also sets the
 * _labelDis colors and the background sprite names. OnValueChanged reads _toggle.value and the
 * stored type to recolor the label and to dim or restore the icon. It never touches _labelDis or
 * the backgrounds.
 */
using UnityEngine;

public class RaceInfoTab : MonoBehaviour
{
    /// <summary>
    /// Its value picks the on or off styling in OnValueChanged.
    /// </summary>
    [SerializeField]
    private UIToggle _toggle;
    [SerializeField]
    private UISprite _spriteIcon;
    /// <summary>
    /// Recolored by both methods and used without a null check, unlike _labelDis and the background
    /// sprites.
    /// </summary>
    [SerializeField]
    private UILabel _label;
    /// <summary>
    /// Optional; only live and next tabs set its colors, which are the same whether the toggle is
    /// on or off.
    /// </summary>
    [SerializeField]
    private UILabel _labelDis;

    /// <summary>
    /// Optional backgrounds; ShowType swaps their sprite names for live and next tabs and leaves
    /// them as they are for previous tabs.
    /// </summary>
    [SerializeField]
    private UISprite _spriteOnBG;
    [SerializeField]
    private UISprite _spriteOff1BG; // prev 오프 상태 배경 스프라이트
    [SerializeField]
    private UISprite _spriteOff2BG;
    [SerializeField]
    private UISprite _spriteOff3BG; // next 오프 상태 비율 스프라이트

    // label 색상
    Color colorLabel         = new Color(1f, 1f, 1f, 1f); // ff ff ff
    /// <summary>
    /// Each channel is a 0–255 value divided by 255, e.g. 109 / 255f ≈ 0.427.
    /// </summary>
    Color colorLabelOff_Prev = new Color(109 / 255f, 78 / 255f, 74 / 255f, 1f); // 6d 4e 4a
    Color colorLabelOff_Live = new Color(38 / 255f, 114 / 255f, 196 / 255f, 1f); // 26 72 c4
    Color colorLabelOff_Next = new Color(108 / 255f, 102 / 255f, 251 / 255f, 1f); // 6c 66 fb

    // 오프 상태에서의 쉐도우 표시되는 Label Effect 값
    Color colorOffShadow_Prev = new Color(35 / 255f, 22 / 255f, 8 / 255f, 58 / 255f); // 23 16 08  3a
    /// <summary>
    /// The live and next off shadows are opaque, unlike colorOffShadow_Prev above with alpha 58/255
    /// ≈ 0.23.
    /// </summary>
    Color colorOffShadow_Live = new Color(15 / 255f, 39 / 255f, 160 / 255f, 1f);      // 0f 27 a0
    Color colorOffShadow_Next = new Color(46 / 255f, 34 / 255f, 78 / 255f, 1);        // 2e 22 4e

    // Label Effect 값
    Color colorShadow_Prev = new Color(35 / 255f, 22 / 255f, 8 / 255f, 1f);   // 23 16 08
    Color colorShadow_Live = new Color(15 / 255f, 39 / 255f, 160 / 255f, 1f); // 0f 27 a0
    Color colorShadow_Next = new Color(26 / 255f, 20 / 255f, 76 / 255f, 1f);  // 1a 14 4c

    // 배당 정보 텍스트 색상
    Color colorLabelDis_Live = new Color(38 / 255f, 114 / 255f, 196 / 255f, 1f); // 26 72 c4
    Color colorLabelDis_Next = new Color(63 / 255f, 54 / 255f, 109 / 255f, 1f);  // 3f 36 6d

    // 배당 정보 텍스트 쉐도우 색상
    Color colorShadowDis_Live = new Color(3 / 255f, 41 / 255f, 93 / 255f, 155 / 255f); // 03 29 5d
    Color colorShadowDis_Next = new Color(33 / 255f, 22 / 255f, 52 / 255f, 155 / 255f); // 21 16 34

    /// <summary>
    /// Names assigned as-is to UISprite.spriteName, each looked up in that sprite's atlas.
    /// </summary>
    string _strSpriteOn_Live = "Btn_raceinfo_liveon_bg(5.46)(5.11)";
    string _strSpriteOn_Next = "Btn_raceinfo_nexton_bg(5.46)(5.11)";
    string _strSpriteOff1_Live = "Btn_raceinfo_liveoff_bg(6.0)(6.0)";
    string _strSpriteOff1_Next = "Btn_raceinfo_nextoff_bg(6.0)(6.0)";
    string _strSpriteOff2_Live = "Btn_raceinfo_liveoff2_bg(6.0)(6.0)";
    string _strSpriteOff2_Next = "Btn_raceinfo_nextoff2_bg(6.0)(6.0)";
    string _strSpriteOff3_Live = "Btn_raceinfo_liveoff3_bg(6.0)(6.0)";
    string _strSpriteOff3_Next = "Btn_raceinfo_nextoff3_bg(4.0)(4.0)";




    // 어떤 타입인지
    RACEINFO_ITEMTYPE _raceInfoType = RACEINFO_ITEMTYPE.TYPE_LIVE;

    /// <summary>
    /// Off: the icon keeps its RGB but drops to alpha 90/255 ≈ 0.35, and the label takes its type's
    /// off color and off shadow. On: the alpha returns to 1, the label turns white and the shadow
    /// comes from the type's on set. A type outside the three leaves the label colors as they were.
    /// </summary>
    public void OnValueChanged()
    {
        if (!_toggle.value)
        {
            Color newColor = _spriteIcon.color;
            newColor.a = 90 / 255f;
            _spriteIcon.color = newColor;

            if (_raceInfoType == RACEINFO_ITEMTYPE.TYPE_PREV)
            {
                _label.color = colorLabelOff_Prev;
                _label.effectColor = colorOffShadow_Prev;
            }
            else if (_raceInfoType == RACEINFO_ITEMTYPE.TYPE_LIVE)
            {
                _label.color = colorLabelOff_Live;
                _label.effectColor = colorOffShadow_Live;
            }
            else if (_raceInfoType == RACEINFO_ITEMTYPE.TYPE_NEXT)
            {
                _label.color = colorLabelOff_Next;
                _label.effectColor = colorOffShadow_Next;
            }
        }
        else
        {
            Color newColor = _spriteIcon.color;
            newColor.a = 255 / 255f;
            _spriteIcon.color = newColor;

            // The on label color is the same white for all three types; only the shadow differs.
            _label.color = colorLabel;

            if (_raceInfoType == RACEINFO_ITEMTYPE.TYPE_PREV)
            {
                _label.effectColor = colorShadow_Prev;
            }
            else if (_raceInfoType == RACEINFO_ITEMTYPE.TYPE_LIVE)
            {
                _label.effectColor = colorShadow_Live;
            }
            else if (_raceInfoType == RACEINFO_ITEMTYPE.TYPE_NEXT)
            {
                _label.effectColor = colorShadow_Next;
            }
        }
    }

    /// <summary>
    /// The stored type starts as TYPE_LIVE, so this should run before OnValueChanged is relied on.
    /// bToggleValue chooses the label colors the same way the toggle does in OnValueChanged, but
    /// the icon alpha is not changed here.
    /// </summary>
    public void ShowType(RACEINFO_ITEMTYPE raceItemType, bool bToggleValue)
    {
        _raceInfoType = raceItemType;

        // A previous tab gets label colors only; _labelDis and the backgrounds keep what they had.
        if (raceItemType == RACEINFO_ITEMTYPE.TYPE_PREV)
        {
            _label.color = bToggleValue ? colorLabel : colorLabelOff_Prev;
            _label.effectColor = bToggleValue ? colorShadow_Prev : colorOffShadow_Prev;
        }
        else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
        {
            _label.color = bToggleValue ? colorLabel : colorLabelOff_Live;
            _label.effectColor = bToggleValue ? colorShadow_Live : colorOffShadow_Live;

            if (null != _labelDis)
            {
                _labelDis.color = colorLabelDis_Live;
                _labelDis.effectColor = colorShadowDis_Live;
            }

            if (null != _spriteOnBG)
            {
                _spriteOnBG.spriteName = _strSpriteOn_Live;
            }
            if (null != _spriteOff1BG)
            {
                _spriteOff1BG.spriteName = _strSpriteOff1_Live;
            }
            if (null != _spriteOff2BG)
            {
                _spriteOff2BG.spriteName = _strSpriteOff2_Live;
            }
            if (null != _spriteOff3BG)
            {
                _spriteOff3BG.spriteName = _strSpriteOff3_Live;
            }
        }
        else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
        {
            _label.color = bToggleValue ? colorLabel : colorLabelOff_Next;
            _label.effectColor = bToggleValue ? colorShadow_Next : colorOffShadow_Next;

            if (null != _labelDis)
            {
                _labelDis.color = colorLabelDis_Next;
                _labelDis.effectColor = colorShadowDis_Next;
            }

            if (null != _spriteOnBG)
            {
                _spriteOnBG.spriteName = _strSpriteOn_Next;
            }
            if (null != _spriteOff1BG)
            {
                _spriteOff1BG.spriteName = _strSpriteOff1_Next;
            }
            if (null != _spriteOff2BG)
            {
                _spriteOff2BG.spriteName = _strSpriteOff2_Next;
            }
            if (null != _spriteOff3BG)
            {
                _spriteOff3BG.spriteName = _strSpriteOff3_Next;
            }
        }
    }
}
