#define CAssert 

using System.Runtime.InteropServices;
using UnityEngine;
using XDR;
public class PopupSetting : PopupBase
{
    [SerializeField]
    UIPanel _childPanel;

    public GameObject   TweenObject;

    public UIToggle[]   _finishingNoticeForBooking;
    public UIToggle[]   _noticeWhenCarrotIsDone;
    public UIToggle[]   _eventNotification;
    public UIToggle[]   _languageSelect;
    public UIToggle[]   _soundBGM;
    public UIToggle[]   _soundEffect;
    public UIToggle[]   _showChatBalloon;
    public UIToggle[]   _soundComment;
    public UIToggle[]   _tabBtn;

    [SerializeField]
    UILabel             _labelLanguage;
    [SerializeField]
    UILabel             _labelUserNumber;
    [SerializeField]
    UILabel             _labelConnectedAccount;
    [SerializeField]
    UILabel             _labelNickWorld;
    [SerializeField]
    UILabel             _labelVersionName;

    public GameObject _ChangeLanguage;       //[1371-언어선택 팝업(1)]
    public GameObject _Credit;               //[1374-크레딧 팝업]
    public GameObject _CustomerService;      //[1381-게임센터 고객센터 팝업] 

    [SerializeField]
    GameObject _goGoogleLoginBtn;

    [SerializeField]
    GameObject _goGoogleLogoutBtn;

    [SerializeField]
    GameObject _goFacebookLoginBtn;

    [SerializeField]
    GameObject _goFacebookLogoutBtn;

    [SerializeField]
    GameObject _goGameCenterLoginBtn;

    [SerializeField]
    GameObject _goGameCenterLogoutBtn;

    [SerializeField]
    GameObject _goGemLoginEvent;

    [SerializeField]
    bool _defLanguageOpen = false;

    int _depth;

    #region TOAST CS Center
    private const string iOSPlugin = "__Internal";

    [DllImport(iOSPlugin)]
    private static extern string _importString();

    [DllImport(iOSPlugin)]
    private static extern void _exportString(string exportData);
    #endregion


    #region Static вѕ  уИцВіц
    protected static PopupSetting   s_instance = null;
    public static PopupSetting Inst
    {
        get { return s_instance; }
    }

    // КІпЃАЁ
    public static PopupSetting Create()
    {
        if (null == s_instance)
        {
            s_instance = MibeRel.Instantiate_UIRoot<PopupSetting>("Prefabs/Popups/PopupSetting");
        }
        else
        {
            CAssert.Test(false);
        }

        return s_instance; 
    }

    public static void Destroy()
    {
        if (null != s_instance)
        {     
            Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (this == s_instance)
        { s_instance = null; }
        Global.RemoveDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Notice_IDPMapping_Ans, OnNet_Cmd_HorseRace_Notice_IDPMapping_Ans);
    }
    #endregion

    #region Unity вѕ  УГИЎ

    // Use this for initialization
    void Start()
    {
        Global.AddDelegateEx(UPDATE_TYPE_EX.Cmd_HorseRace_Notice_IDPMapping_Ans, OnNet_Cmd_HorseRace_Notice_IDPMapping_Ans);
        _childPanel.depth = this.gameObject.GetComponent<UIPanel>().depth + 1;
    }

    void Update()
    {
        //[v1.0.29] ЙЌСІРћРИЗЮ Depthgkaro
        if (_depth != gameObject.GetComponent<UIPanel>().depth)
        {
            _depth = gameObject.GetComponent<UIPanel>().depth;
            _childPanel.depth = this.gameObject.GetComponent<UIPanel>().depth + 1;
        }
    }
    #endregion

    #region Net ЧдМіЕщ

    void OnNet_Cmd_HorseRace_Notice_IDPMapping_Ans(IMessage msg)
    {
        Cmd_HorseRace_Notice_IDPMapping_Ans ans = (Cmd_HorseRace_Notice_IDPMapping_Ans)msg;

        if (Global.GetInstance()._mappingOverwrite)
        {
            Global.GetInstance().RestartGame();
        }
        else
        {
            string message = string.Format(Global.GetInstance().GetLocalizationValue("Remapping_Complete"), HSPCore.GetInstance().GetLoginType().ToString());

            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(0);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(message);
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.InstantShow();

            SetLoginBtn();
        }
    }
    #endregion

    protected override void OnEnable()
    {
        InitPopupSetting();

		bool bFinishingNoticeForBooking = Global.GetInstance().Option._bFinishingNoticeForBooking;
        _finishingNoticeForBooking[0].optionCanBeNone = true;
		_finishingNoticeForBooking[1].optionCanBeNone = true;
		_finishingNoticeForBooking[0].value = bFinishingNoticeForBooking;
        _finishingNoticeForBooking[1].value = !bFinishingNoticeForBooking;
        _finishingNoticeForBooking[0].optionCanBeNone = false;
        _finishingNoticeForBooking[1].optionCanBeNone = false;

        // < ДоЙнРЬ ПЯЗсЕЧТЅ ОЫИВ >
        bool bNoticeWhenCarrotIsDone = Global.GetInstance().Option._bNoticeWhenCarrotIsDone;
        _noticeWhenCarrotIsDone[0].optionCanBeNone = true;
        _noticeWhenCarrotIsDone[1].optionCanBeNone = true;
        _noticeWhenCarrotIsDone[0].value = bNoticeWhenCarrotIsDone;
        _noticeWhenCarrotIsDone[1].value = !bNoticeWhenCarrotIsDone;
        _noticeWhenCarrotIsDone[0].optionCanBeNone = false;
        _noticeWhenCarrotIsDone[1].optionCanBeNone = false;

        // < РЬКЅЦЎ АјСі ОЫИВ >
        bool bEventNotification = Global.GetInstance().Option._bEventNotification;
        _eventNotification[0].optionCanBeNone = true;
        _eventNotification[1].optionCanBeNone = true;
        _eventNotification[0].value = bEventNotification;
        _eventNotification[1].value = !bEventNotification;
        _eventNotification[0].optionCanBeNone = false;
        _eventNotification[1].optionCanBeNone = false;

        // < О№ОюМГСЄ >
        _labelLanguage.text     =   Localization.Get("Language");

        // < BGM > 
        bool bSoundBGM = Global.GetInstance().Option._bSoundBGM;
        _soundBGM[0].optionCanBeNone = true;
        _soundBGM[1].optionCanBeNone = true;
        _soundBGM[0].value = bSoundBGM;
        _soundBGM[1].value = !bSoundBGM;
        _soundBGM[0].optionCanBeNone = false;
        _soundBGM[1].optionCanBeNone = false;

        // < ШПАњРНNCП╣РЬЦЎ > 
        bool bSoundEffect = Global.GetInstance().Option._bSoundEffect;
        _soundEffect[0].optionCanBeNone = true;
        _soundEffect[1].optionCanBeNone = true;
        _soundEffect[0].value = bSoundEffect;
        _soundEffect[1].value = !bSoundEffect;
        _soundEffect[0].optionCanBeNone = false;
        _soundEffect[1].optionCanBeNone = false;

        // < ЗЙРЬНК ИЖШљ МГСЄ >
        bool bShowChatBalloon = Global.GetInstance().Option._bShowChatBalloon;
        _showChatBalloon[0].optionCanBeNone = true;
        _showChatBalloon[1].optionCanBeNone = true;
        _showChatBalloon[0].value = bShowChatBalloon;
        _showChatBalloon[1].value = !bShowChatBalloon;
        _showChatBalloon[0].optionCanBeNone = false;
        _showChatBalloon[1].optionCanBeNone = false;

        // < ЗЙРЬНКГЛ МеГЊЙове >
        bool bSoundComment = Global.GetInstance().Option._bSoundComment;
        _soundComment[0].optionCanBeNone = true;
        _soundComment[1].optionCanBeNone = true;
        _soundComment[0].value = bSoundComment;
        _soundComment[1].value = !bSoundComment;
        _soundComment[0].optionCanBeNone = false;
        _soundComment[1].optionCanBeNone = false;
        /*=== TOGGLE ЙіЦА ===*/

        if (Global.GetInstance().IsLogined())
        {
            Global.GetInstance().AddDelegate(UPDATE_TYPE.LoginType, UpdateLoginType);
            Global.GetInstance().AddDelegate(UPDATE_TYPE.Nickname, UpdateNickWorld);
            Global.GetInstance().AddDelegate(UPDATE_TYPE.World, UpdateNickWorld);
            UpdateLoginType();
            UpdateNickWorld();
        }

        _labelLanguage.text = Localization.Get("Language");
        _labelVersionName.text = GlobalData.GetInstance().GetVersionName();

        if (_defLanguageOpen)
        {
            _ChangeLanguage.SetActive(true);
        }
        else
        {
            _ChangeLanguage.SetActive(false);
        }
        _Credit.SetActive(false);
        _CustomerService.SetActive(false);

        _tabBtn[0].optionCanBeNone = true;
        _tabBtn[0].value = true;
        _tabBtn[0].optionCanBeNone = false;
        _tabBtn[1].optionCanBeNone = true;
        _tabBtn[1].value = false;
        _tabBtn[1].optionCanBeNone = false;
        _tabBtn[2].optionCanBeNone = true;
        _tabBtn[2].value = false;
        _tabBtn[2].optionCanBeNone = false;
        _tabBtn[3].optionCanBeNone = true;
        _tabBtn[3].value = false;
        _tabBtn[3].optionCanBeNone = false;

        // APPLE ИЎКфРЛ А­СІЗЮ ГбОюПЌ МГСЄ, JIRA 20617
        bool bIsiOSReview = Global.GetInstance().IsiOSReview();
        _goGemLoginEvent.SetActive(!bIsiOSReview);
        SetLoginBtn();

    }

    protected override void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.GetInstance().RemoveDelegate(UPDATE_TYPE.LoginType, UpdateLoginType);
            Global.GetInstance().RemoveDelegate(UPDATE_TYPE.Nickname, UpdateNickWorld);
            Global.GetInstance().RemoveDelegate(UPDATE_TYPE.World, UpdateNickWorld);
        }
    }


    public void SetLoginBtn()
    {
        if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.GUEST)
        {
            _goFacebookLoginBtn.SetActive(true);
            _goFacebookLogoutBtn.SetActive(false);
            _goGoogleLoginBtn.SetActive(true);
            _goGoogleLogoutBtn.SetActive(false);
            _goGameCenterLoginBtn.SetActive(false);
            _goGameCenterLogoutBtn.SetActive(false);

        }
        else if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.FACEBOOK)
        {
            _goFacebookLoginBtn.SetActive(false);
            _goFacebookLogoutBtn.SetActive(true);
            _goGoogleLoginBtn.SetActive(true);
            _goGoogleLogoutBtn.SetActive(false);
            _goGameCenterLoginBtn.SetActive(false);
            _goGameCenterLogoutBtn.SetActive(false);

        }
        else if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.GOOGLE)
        {
            _goFacebookLoginBtn.SetActive(true);
            _goFacebookLogoutBtn.SetActive(false);
            _goGoogleLoginBtn.SetActive(false);
            _goGoogleLogoutBtn.SetActive(true);
            _goGameCenterLoginBtn.SetActive(false);
            _goGameCenterLogoutBtn.SetActive(false);

        }
    }


    void UpdateLoginType()
    {
        _labelUserNumber.text = Global.GetInstance()._llMemberNo.ToString();
        _labelConnectedAccount.text = GlobalData.GetInstance().MappingTypeGet();
    }

    void UpdateNickWorld()
    {
        _labelNickWorld.text = string.Format("{0}({1})", GlobalData.GetInstance().GetMyNickname(), GlobalData.GetInstance().GetMyWorld());
    }


    public void InitPopupSetting()
    {
        _ChangeLanguage.SetActive(false);
        _Credit.SetActive(false);
        _CustomerService.SetActive(false);
    }

    public void OnOK()
    {
        // < МГСЄ ЙнПЕ >
		long ulValue = 9000000000000000000;

		// < ДоЙнРЬ ПЯЗсЕЧТЅ ОЫИВ > 
		bool bFinishingNoticeForBooking = _finishingNoticeForBooking[0].GetComponent<UIToggle>().value;   // ПЙОрЕЪ
		Global.GetInstance().Option._bFinishingNoticeForBooking = bFinishingNoticeForBooking;
		ulValue += (long)(Global.GetInstance().Option._bFinishingNoticeForBooking ? 1 : 0) * 100000000;     // 100000000

        // < ДоЙнРЬ ПЯЗсЕЧТЅ ОЫИВ > 
        bool bNoticeWhenCarrotIsDone = _noticeWhenCarrotIsDone[0].GetComponent<UIToggle>().value;   // ФФЦїГЭЦЎ ГЛ ДоЗСЙЎИэ
        Global.GetInstance().Option._bNoticeWhenCarrotIsDone = bNoticeWhenCarrotIsDone;
        ulValue += (long)(Global.GetInstance().Option._bNoticeWhenCarrotIsDone ? 1 : 0) * 10000000;     // 10000000

        // < РЬКЅЦЎ АјСі ОЫИВ > 
        bool bEventNotification = _eventNotification[0].GetComponent<UIToggle>().value;   // ФФЦїГЭЦЎ ГЛ ДоЗСЙЎИэ
        Global.GetInstance().Option._bEventNotification = bEventNotification;
        ulValue += (long)(Global.GetInstance().Option._bEventNotification ? 1 : 0) * 1000000;     // 1000000

		// < О№Ою МГСЄ >
        string language = Localization.language;
        for ( int i = 0; i < _languageSelect.Length; ++i )
        {
            
            if( _languageSelect[i].gameObject.activeSelf && _languageSelect[i].value == true )
            {
				Localization.language = Localization.knownLanguages[i];
                LocalizationBettingHowTo.language = Localization.language;
                LocalizationComment.language = Localization.language;
                LocalizationDataName.language = Localization.language;
                LocalizationBettingHowTo.language = Localization.language;
                LocalizationError.language = Localization.language;
                LocalizationEvent.language = Localization.language;
                LocalizationMission.language = Localization.language;
                LocalizationRouletteGame.language = Localization.language;
                LocalizationTutorial.language = Localization.language;
                LocalizationRookieMission.language = Localization.language;
                ulValue += (long)i * 100000;//100000;
                break;
            }           
        }

        // < BGM > 
        bool bSoundBGM = _soundBGM[0].GetComponent<UIToggle>().value;

        if (Global.GetInstance().Option._bSoundBGM == true && bSoundBGM == false)
        {
            Global.GetInstance().Option._bSoundBGM = bSoundBGM;
            Global.GetInstance().Sound.StopBGM();
        }
        else if(Global.GetInstance().Option._bSoundBGM == false && bSoundBGM == true)
        {
            Global.GetInstance().Option._bSoundBGM = bSoundBGM;
            Global.GetInstance().Sound.StartBGM();
        }

        ulValue += (long)(Global.GetInstance().Option._bSoundBGM ? 1 : 0) * 10000;//10000;

        // < ШПАњРН > 
        bool bSoundEffect = _soundEffect[0].GetComponent<UIToggle>().value;   // ФФЦїГЭЦЎ ГЛ ДоЗСЙЎИэ
        Global.GetInstance().Option._bSoundEffect = bSoundEffect;
        ulValue += (long)(Global.GetInstance().Option._bSoundEffect ? 1 : 0) * 1000;// 1000;


        // < ЗЙРЬНКГЛМ­ ИЖШљ МГСЄ >
        bool bShowChatBalloon = _showChatBalloon[0].GetComponent<UIToggle>().value;   // ФФЦїГЭЦЎ ГЛ ДоЗСЙЎИэ
        Global.GetInstance().Option._bShowChatBalloon = bShowChatBalloon;
        ulValue += (long)(Global.GetInstance().Option._bShowChatBalloon ? 1 : 0) * 100;//100;

        // < ЗЙРЬНК Сп ПяРНСЂ >
        bool bSoundComment = _soundComment[0].GetComponent<UIToggle>().value;   // ФФЦїГЭЦЎ ГЛ ДоЗСЙЎИэ
        Global.GetInstance().Option._bSoundComment = bSoundComment;
        ulValue += (long)(Global.GetInstance().Option._bSoundComment ? 1 : 0) * 10;//10;

        // < АЊ РњРх >
        Global.GetInstance().Option._llOption = ulValue;
        Global.GetInstance().Option.SetOption();

        // < language ЕЧОњРЛЖЇ ЙЎБИ ЙйВуСи >
        if ( Localization.language != language )
        {
            Global.GetInstance().SceneControl.GoToReloadScene();
            BannerManager.GetInstance().BannerDownLoad(Global.GetInstance().SceneControl.m_CurScene);
        }

        Destroy();
    }

    public void OnCancel()
    {
        Destroy();
    }

    public void OnChangeTab()
    {
        SetChangeLanguageLabel();
        _ChangeLanguage.SetActive(false);
        _CustomerService.SetActive(false);
        _Credit.SetActive(false);
    }

    public void OnChangeLanguage()
    {
        _ChangeLanguage.SetActive(true);

        // ЧіРч О№Ою ЙщОї
        string language = Localization.language;

        for ( int i = 0, n = Localization.knownLanguages.Length; i < n; ++i )
        {
            Localization.language = Localization.knownLanguages[i];

            if ( _languageSelect[i].gameObject.activeSelf )
            {
                _languageSelect[i].GetComponentInChildren<UILabel>().text = Localization.Get("Language");
                if (_labelLanguage.text == Localization.Get("Language"))
                {
                    _languageSelect[i].value = true;
                }
            }
        }

        Localization.language = language;
    }

    public void OnLoginGooglePlus()
    {
        if (Global.GetInstance().SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();       //ЛчПы ЙцЙ§ erg
            msgBox.SetButtonType(0);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("Not_Allowed"));
            msgBox.SetOKButtonText(Global.GetInstance().GetLocalizationValue("Btn_OK"));
            msgBox.InstantShow();
        }
        else if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.GUEST)
        {
            string message = string.Format(Global.GetInstance().GetLocalizationValue("Remapping_Guest_Mapping_Content"), HSPCore.HSPMappingType.GOOGLE.ToString());
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(1);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Remapping_Guest_Mapping_Title"));
            msgBox.SetMsg(message);
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.SetNOButtonText(Global.GetInstance().GetLocalizationValue("Btn_NO"));
            msgBox.InstantShow();

            msgBox.YESBtnDelegate += LoginGooglePlus;
        }
        else if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.GOOGLE || HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.FACEBOOK)
        {
            string message = string.Format(Global.GetInstance().GetLocalizationValue("Remapping_User_Mapping_To_Non_Occupied_Content"), HSPCore.GetInstance().GetLoginType(), HSPCore.HSPMappingType.GOOGLE.ToString());
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(1);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Remapping_User_Mapping_To_Non_Occupied_Title"));
            msgBox.SetMsg(message);
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.SetNOButtonText(Global.GetInstance().GetLocalizationValue("Btn_NO"));
            msgBox.InstantShow();

            msgBox.YESBtnDelegate += LoginGooglePlus;
        }
    }

    void LoginGooglePlus()
    {
        DerbyHSP.GetInstance().OneBuildMappingToAccount(HSPCore.HSPMappingType.GOOGLE, false);
    }

    public void OnLoginGameCenter()
    {
        if (Global.GetInstance().SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();    //ЛчПы ЙцЙ§ erg
            msgBox.SetButtonType(0);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("Not_Allowed"));
            msgBox.SetOKButtonText(Global.GetInstance().GetLocalizationValue("Btn_OK"));
            msgBox.InstantShow();
        }
    }
    void LoginGameCenter()
    {
    }

    public void OnLoginFacebook()
    {
        if (Global.GetInstance().SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();    //ЛчПы ЙцЙ§ erg
            msgBox.SetButtonType(0);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("Not_Allowed"));
            msgBox.SetOKButtonText(Global.GetInstance().GetLocalizationValue("Btn_OK"));
            msgBox.InstantShow();
        }
        else if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.GUEST)
        {
            string message = string.Format(Global.GetInstance().GetLocalizationValue("Remapping_Guest_Mapping_Content"), HSPCore.HSPMappingType.FACEBOOK.ToString());

            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(1);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Remapping_Guest_Mapping_Title"));
            msgBox.SetMsg(message);
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.SetNOButtonText(Global.GetInstance().GetLocalizationValue("Btn_NO"));
            msgBox.InstantShow();

            msgBox.YESBtnDelegate += LoginFacebook;
        }
        else if (HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.GOOGLE || HSPCore.GetInstance().GetLoginType() == HSPCore.HSPLoginType.FACEBOOK)
        {
            string message = string.Format(Global.GetInstance().GetLocalizationValue("Remapping_User_Mapping_To_Non_Occupied_Content"), HSPCore.GetInstance().GetLoginType(), HSPCore.HSPMappingType.FACEBOOK.ToString());

            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(1);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Remapping_User_Mapping_To_Non_Occupied_Title"));
            msgBox.SetMsg(message);
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.SetNOButtonText(Global.GetInstance().GetLocalizationValue("Btn_NO"));
            msgBox.InstantShow();

            msgBox.YESBtnDelegate += LoginFacebook;
        }
    }

    void LoginFacebook()
    {
        DerbyHSP.GetInstance().OneBuildMappingToAccount(HSPCore.HSPMappingType.FACEBOOK, false);
    }

    public void OnLogout()
    {

        if (Global.GetInstance().SceneControl.m_CurScene == SCENE.RaceTrackScene)
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();       //ЛчПы ЙцЙ§ erg
            msgBox.SetButtonType(0);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("Not_Allowed"));
            msgBox.SetOKButtonText(Global.GetInstance().GetLocalizationValue("Btn_OK"));
            msgBox.InstantShow();
        }
        else
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(1);
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Account_Logout_Confirm_Title"));//0297
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("Account_Logout_Confirm_Content"));//0298
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.SetNOButtonText(Global.GetInstance().GetLocalizationValue("Btn_NO"));
            msgBox.InstantShow();

            msgBox.YESBtnDelegate += Logout;

        }
    }

    void Logout()
    {
        DerbyHSP.GetInstance().OneBuildLogout();
    }

    public void OnClickCredit()
    {
        _Credit.SetActive(true);
    }

    public void OnClickTutorial()
    {
        // ЦЫОї Л§МК
        PopupTutorialStart.Create();

        // ЦЫОї ЙіЦА ЕюЗЯ
        PopupTutorialStart.Inst.InstantShow();
        PopupTutorialStart.Inst.YESBtnDelegate += OnTutorialStart;
    }

    public void OnTutorialStart()
    {
        Destroy();

        if (Global.GetInstance().SceneControl.m_CurScene == SCENE.LobbyScene)
        {
            Global.GetInstance().HideQuickMenuWnd(false);
            Global.GetInstance().SetTutorial(true);
            SendPacketProcessing.GetInstance().Cmd_HorseRace_Enter_Tutorial1_Req();
        }
        else
        {
            Global.GetInstance()._bSettingPopupTutorial = true;
            Global.GetInstance().SceneControl.GoToScene(SCENE.LobbyScene);
        }
    }


    public void OnClickForum()
    {
        InitPopupSetting();
    }

    public void OnClickDrametorCustomerService()
    {
        _CustomerService.SetActive(true);
    }
   

    public void OnClickPrev()
    {
        InitPopupSetting();
    }
    public void OnClickLanguageChangePrev()
    {
        SetChangeLanguageLabel();
        InitPopupSetting();
    }

    void SetChangeLanguageLabel()
    {
        for ( int i = 0, n = Localization.knownLanguages.Length; i < n; ++i )
        {
            UIToggle toggle = _languageSelect[i].GetComponent<UIToggle>();

            if (toggle != null && toggle.value == true )
            {
                UILabel label = _languageSelect[i].GetComponentInChildren<UILabel>();
                if ( label != null )
                {
                    _labelLanguage.text = label.text;
                }

                break;
            }
        }
    }

    public void OnClickWorldSetting()
    {
        if (GlobalData.GetInstance().GetMyGemCount() < GlobalData.GetInstance().GetWorldChangeGemCount())
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("Account_Change_Nation_Not_Enough_Gem_Content"));
            msgBox.SetButtonType(0);
            msgBox.SetOKButtonText(Global.GetInstance().GetLocalizationValue("Btn_OK"));
            msgBox.InstantShow();
        }
        else
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetTitleText(Global.GetInstance().GetLocalizationValue("Notice"));
            msgBox.SetMsg(Global.GetInstance().GetLocalizationValue("UpdateWorld_UseItem_Msg"));
            msgBox.SetButtonType(1);
            msgBox.SetYESButtonText(Global.GetInstance().GetLocalizationValue("Btn_YES"));
            msgBox.SetNOButtonText(Global.GetInstance().GetLocalizationValue("Btn_NO"));
            msgBox.InstantShow();

            msgBox.YESBtnDelegate += OnWorldSetting;
        }
    }

    public void OnWorldSetting()
    {
        PopupSelectWorld.Create();
        PopupSelectWorld.Inst._reqType = 1;
        PopupSelectWorld.Inst.ShowExitButton(true);
        PopupSelectWorld.Inst.InstantShow();
    }

    public void OnClickUserNumberCopy()
    {
        if (_labelUserNumber == null)
        {
            return;

        }
#if UNITY_ANDROID
        ExportString(_labelUserNumber.text);
#endif
    }

    #region Android Clipboard
    private string ImportString()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");         // Unity Player
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");           // Current Android Activity

        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(runOnUiThread));

        return string.Empty;
    }

    private void runOnUiThread()
    {
        // Create Data To Clipboard Class
        AndroidJavaClass strToClipBoardClass = new AndroidJavaClass("com.evlerel.clipboardmanager.Clipboard");
        strToClipBoardClass.CallStatic("GetCopyBufferString");
    }

    private void ExportString(string exportData)
    {
        // Create Data To Clipboard Class
        AndroidJavaClass strToClipBoardClass = new AndroidJavaClass("com.evlerel.clipboardmanager.Clipboard");
        strToClipBoardClass.CallStatic("SetCopyBufferString", exportData);
    }
    #endregion

    #region Function Button
    public void OnClickWatchTheDerbyVideo()
    {
        Handheld.PlayFullScreenMovie("DerbyKingMainMovie.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
    }

    public void OnClickFacebook()
    {
        Application.OpenURL("https://www.facebook.example/racing-game-page");
    }

    //***** TOAST CS Center*****
    public void OnClickToast()
    {
        Application.OpenURL("http://community.example/forum/racing-game");
    }
    //--- TOAST CS Center -------
    //***** FAQ*****
    public void OnClickFAQ()
    {
        OpenCustomerService();
    }
    //--- FAQ -------
    //***** Customer Service*****
    public void OnClickCustomerService()
    {
        //FAQ
        OpenCustomerService();
    }
    //--- Customer Service -------
    #endregion

    private void OpenCustomerService()
    {
        HSPUiUri uri = HSPUiFactory.GetUiUri("supports.cscenter");
        HSPUiLauncher.GetInstance().Launch(uri);
    }
}
