/*
 * A reusable message popup: callers set the text, pick one of three button layouts and may replace
 * the per-button delegates, and each click handler only invokes its delegate, which by default
 * closes the box.
 */
using UnityEngine;

public class MsgBox : PopupBase
{
    public UILabel m_MsgLabel;
    public int nMsgBoxType = 0;
    
    public GameObject TweenObject;
    
    /* btn */
    public GameObject _btnOK;
    public GameObject _btnYes;
    public GameObject _btnNo;
    public GameObject _btnClose;
    
    public Defines.BtnDelegate OKBtnDelegate;
    public Defines.BtnDelegate YESBtnDelegate;
    public Defines.BtnDelegate NOBtnDelegate;
    
    public UILabel m_TitleLable;
    public UILabel m_OKButtonLabel;
    public UILabel m_YesButtonLabel;
    public UILabel m_NoButtonLabel;
    
    /// <summary>
    /// Points all three button delegates at Destroy, so an unconfigured button closes the box;
    /// Unity also calls a method with this name in the editor when the component is added or reset.
    /// </summary>
    public void Reset()
    {
        OKBtnDelegate = Destroy;
        YESBtnDelegate = Destroy;
        NOBtnDelegate = Destroy;
    }

    protected override void Awake()
    {
        base.Awake();
        
        // Runs inside Awake, so delegates that callers assign after the box is instantiated are
        // not overwritten.
        Reset();
        
        m_OKButtonLabel.text = Global.Inst.GetLocalizationValue("Btn_OK");
        m_YesButtonLabel.text = Global.Inst.GetLocalizationValue("Btn_YES");
        m_NoButtonLabel.text = Global.Inst.GetLocalizationValue("Btn_NO");
    }

    public void SetButtonType(int nType)
    {
        // Type 0 shows OK only, 1 shows Yes and No, and 2 adds Close to Yes and No; any other
        // value leaves the buttons as they were.
        if (nType == 0)
        {
            _btnOK.SetActive(true);
            _btnYes.SetActive(false);
            _btnNo.SetActive(false);
            _btnClose.SetActive(false);
        }
        else if(nType == 1)
        {
            _btnOK.SetActive(false);
            _btnYes.SetActive(true); 
            _btnNo.SetActive(true);
            _btnClose.SetActive(false);
        }
        else if (nType == 2)
        {
            _btnOK.SetActive(false);
            _btnYes.SetActive(true);
            _btnNo.SetActive(true);
            _btnClose.SetActive(true);
        }
    }

    public virtual void SetMsg(string Msg)
    {
        // Japanese text gets font size 25 and every other language gets 26.
        if (Localization.language == "Japanese")
        {
            m_MsgLabel.fontSize = 25;
        }
        else
        {
            m_MsgLabel.fontSize = 26;
        }
        m_MsgLabel.text = Msg;
    }
    
    public void SetTitleText(string TitleText)
    {
        m_TitleLable.text = TitleText;
    }
    
    public void SetOKButtonText(string OKButtonLabel)
    {
        m_OKButtonLabel.text = OKButtonLabel;
    }
    
    public void SetYESButtonText(string YESButtonLabel)
    {
        m_YesButtonLabel.text = YESButtonLabel;
    }
    
    public void SetNOButtonText(string NOButtonLabel)
    {
        m_NoButtonLabel.text = NOButtonLabel;
    }

    public void OnMsgBoxOKClicked()
    {
        // Setting a delegate to null makes its button do nothing instead of closing the box.
        if(OKBtnDelegate != null)
        {
            OKBtnDelegate();
        }
    }
    
    public void OnMsgBoxYesClicked()
    {
        if(YESBtnDelegate != null)
        {
            YESBtnDelegate();
        }
    }
    
    public void OnMsgBoxNoClicked()
    {
        if(NOBtnDelegate != null)
        {
            NOBtnDelegate();
        }
    }

    public void OnClose()
    {
        this.Destroy();
    }
}
