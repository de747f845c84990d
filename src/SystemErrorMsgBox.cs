/*
 * Modal message box. SetButtonType picks which buttons are visible, setters fill the title,
 * message and button labels, and each OK/Yes/No click invokes a replaceable delegate. Awake calls
 * Reset, so each delegate starts as Destroy and the button texts start localized. Any custom
 * delegates or labels must be assigned after Awake, or Reset overwrites them.
 */
using static Defines;
using UnityEngine;

public class SystemErrorMsgBox : PopupBase
{
    public UILabel      m_MsgLabel;
    public int          nMsgBoxType;
    public GameObject   TweenObject;

    public GameObject   _btnOK;
    public GameObject   _btnYes;
    public GameObject   _btnNo;
    public GameObject   _btnClose;

    public BtnDelegate  OKBtnDelegate;
    public BtnDelegate  YESBtnDelegate;
    public BtnDelegate  NOBtnDelegate;

    public UILabel      m_TitleLable;

    public UILabel      m_OKButtonLabel;
    public UILabel      m_YesButtonLabel;
    public UILabel      m_NoButtonLabel;

    //-------------------------------------------------------------
    public void Reset()
    {
        OKBtnDelegate   = Destroy;
        YESBtnDelegate  = Destroy;
        NOBtnDelegate   = Destroy;

        SetOKButtonText(Global.Inst.GetLocalizationValue("Btn_OK" ));
        SetYESButtonText(Global.Inst.GetLocalizationValue("Btn_YES" ));
        SetNOButtonText(Global.Inst.GetLocalizationValue("Btn_NO" ));
    }

    //------------------------------------------------------------
    void Awake()
    {
        Reset();
    }
    //------------------------------------------------------------
    public void SetButtonType(int nType)
    {
        // Type 0 shows only OK. Type 1 shows Yes and No. Type 2 adds Close to Yes and No. Any
        // other value leaves the current button states unchanged.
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
        else if(nType == 2)
        {
            _btnOK.SetActive(false);
            _btnYes.SetActive(true);
            _btnNo.SetActive(true);
            _btnClose.SetActive(true);
        }
    }
    //------------------------------------------------------------
    public virtual void SetMsg(string Msg)
    {
        m_MsgLabel.text = Msg;
    }
    //------------------------------------------------------------
    public void SetTitleText(string TitleText)
    {
        m_TitleLable.text = TitleText;
    }
    //------------------------------------------------------------
    public void SetOKButtonText(string OKButtonLabel)
    {
        m_OKButtonLabel.text = OKButtonLabel;
    }
    //------------------------------------------------------------
    public void SetYESButtonText(string YESButtonLabel)
    {
        m_YesButtonLabel.text = YESButtonLabel;
    }
    //------------------------------------------------------------
    public void SetNOButtonText(string NOButtonLabel)
    {
        m_NoButtonLabel.text = NOButtonLabel;
    }
    //------------------------------------------------------------
    public void OnMsgBoxOKClicked()
    {
        // The null check lets a caller make a button do nothing by assigning null to its delegate.
        if (OKBtnDelegate != null)
        {
            OKBtnDelegate();
        }
    } 
    //------------------------------------------------------------
    public void OnMsgBoxYesClicked()
    {
        if (YESBtnDelegate != null)
        {
            YESBtnDelegate();
        }
    }
    //------------------------------------------------------------
    public void OnMsgBoxNoClicked()
    {
        if (NOBtnDelegate != null)
        {
            NOBtnDelegate();
        }
    }

    //------------------------------------------------------------
    public void OnClose()
    {
        // Close ignores all three delegates and always calls Destroy.
        Destroy();
    }
    //---------------------------------------------------------
    public void OnClickOK()
    {
        // This handler quits the application and does not go through OKBtnDelegate. In the editor,
        // Application.Quit has no effect.
        Application.Quit();
    }
}
