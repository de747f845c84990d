/*
 * Drives the look of a toggle button in a race record custom popup and reports changes the user
 * makes back to that popup. OnClick sets a flag. OnValueChange repaints the sprite and label and,
 * while the flag is set, asks the popup to clear its basic toggle. SetToggleValue and OnEnable
 * clear the flag, so values set from code do not call back into the popup.
 */
using UnityEngine;

public class CustomSelectBtn : MonoBehaviour
{
    [SerializeField]
    UISprite    _sprite;
    [SerializeField]
    UILabel     _label;
    [SerializeField]
    UIToggle    _toggle;
    RaceRecordCustomPopup   _raceRecordCustomPopup;
    bool        _bUndoHist = false;

    const string    _strSpriteNameSelect = "btn_raceinfo_popupon(5.0)(5.0)";
    const string    _strSpriteNameNormal = "Btn_raceinfo_popupoff(7.0)(7.0)";

    Color           _colorLabelSelect = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    Color           _colorLabelNormal = new Color(0.2f, 0.57254905f, 0.8039216f, 1.0f);

    void OnEnable()
    {
        // undo 정보 초기화
        _bUndoHist = false;
    }

    public void SetRecordCustomPopup(RaceRecordCustomPopup raceRecordCustomPopup)
    {
        _raceRecordCustomPopup = raceRecordCustomPopup;
    }

    public void ShowSelect(bool bSelect)
    {
        if( bSelect == true )
        {
            _sprite.spriteName = _strSpriteNameSelect;
            _label.color = _colorLabelSelect;
        }
        else
        {
            _sprite.spriteName = _strSpriteNameNormal;
            _label.color = _colorLabelNormal;
        }
    }

    public void OnValueChange()
    {
        // The popup reference must already have been passed in through SetRecordCustomPopup before
        // a clicked change reaches this point, because the call below uses it directly.
        ShowSelect(_toggle.value);

        //Undo 히스토리를 만든다...
        if (_bUndoHist == true)
        {
            // 기본 설정을 해제시켜준다
            _raceRecordCustomPopup.ClearBasicToggleAndUndoHist(this);
        }
    }

    public void SetToggleValue(bool toggleValue)
    {
        // The flag is cleared before the assignment so that any OnValueChange triggered by setting
        // the toggle sees it false and leaves the popup alone.
        _bUndoHist = false;
        _toggle.value = toggleValue;

        ShowSelect(_toggle.value);
    }

    public bool GetToggleValue()
    {
        return _toggle.value;
    }

    public void OnClick()
    {
        _bUndoHist = true;
    }
}
