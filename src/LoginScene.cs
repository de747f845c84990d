/*
 * Drives the login screen through a fixed chain of asynchronous steps: platform login, a directory
 * (CDS) server connection, a channel list request, a lobby connection, master data version checks
 * and entry into the race course, and then switches to the lobby scene. Each step is started by a
 * method that calls StepSet, which updates the status label and progress bar and restarts a
 * per-step timeout that Update watches. Completion arrives through callbacks registered in Start
 * (login result, CDS and lobby connect, download finish) and through packet answer methods, and
 * each of these starts the next step. Every failure goes through NetErrorHandling, whose static
 * retry counter allows two retry prompts before forcing a quit.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
public class LoginScene : MonoBehaviour {
    /// <summary>
    /// Login stages in the order they are entered. Their integer values appear in timeout error
    /// codes, so reordering them changes the codes shown to users: HSPLogin is 2 and
    /// ConnectCDSServer is 3.
    /// </summary>
    private enum StepType
    {
        None,
        Start,
        HSPLogin,
        ConnectCDSServer,
        RequestChannelList,
        ConnectChannelServer,
        DownloadResource,
        SendMasterVersion,
        EnterChannel,
        Finish
    }
    /// <summary>
    /// Current stage. It is read by StepElapseMax to pick a timeout and by Update to choose special
    /// handling for the download stage.
    /// </summary>
    private StepType m_step;
    
    private const float STEP_ELAPSE_MAX_HSP_LOGIN = 13.0f;
    private const float STEP_ELAPSE_MAX_DOWNLOAD_RESOURCES = 20.0f;
    private const float STEP_ELAPSE_MAX_DEFAULT = 12.0f;
    /// <summary>
    /// Seconds spent in the current stage. StepElapseEnable zeroes it, and during downloads Update
    /// also zeroes it each frame the progress bar moves.
    /// </summary>
    private float m_stepElapse = 0f;
    /// <summary>
    /// When false, Update neither advances nor checks the timeout. Steps that wait on user input or
    /// an external login turn it off.
    /// </summary>
    private bool m_stepElapseEnable = false;

    private const float TIP_TERM = 10f;
    /// <summary>
    /// Seconds since the last tip change. Update compares it with TIP_TERM and rotates the tip
    /// every 10 seconds.
    /// </summary>
    private float m_tipElapsed = 0f;

    private LoginScene.StepType StepGet()
    {
        return m_step;
    }
    /// <summary>
    /// Records the stage, sets its label text and a fixed progress value, then restarts the
    /// timeout. Finish leaves the label unchanged. Passing enable = false sets up a stage without
    /// starting its timeout.
    /// </summary>
    private void StepSet(LoginScene.StepType step, bool enable = true)
    {
        m_step = step;
        if (LoginScene.StepType.Start == step)          { _LabelState.text = "Ready"; _progressBarLoading.value = 0f; }
        else if (LoginScene.StepType.ConnectCDSServer == step)      { _LabelState.text = "Connecting..."; _progressBarLoading.value = 0.03f; }
        else if (LoginScene.StepType.RequestChannelList == step)    { _LabelState.text = "Connecting..."; _progressBarLoading.value = 0.05f; }
        else if (LoginScene.StepType.ConnectChannelServer == step)  { _LabelState.text = "Connecting..."; _progressBarLoading.value = 0.07f; }
        else if (LoginScene.StepType.HSPLogin == step)              { _LabelState.text = "Logging in..."; _progressBarLoading.value = 0.08f; }
        else if (LoginScene.StepType.DownloadResource == step)      { _LabelState.text = "Downloading Resources..."; _progressBarLoading.value = 0.1f; }
        else if (LoginScene.StepType.SendMasterVersion == step)     { _LabelState.text = "Downloading Resources..."; _progressBarLoading.value = 1f; }
        else if (LoginScene.StepType.EnterChannel == step)          { _LabelState.text = "Entering Lobby..."; _progressBarLoading.value = 1f; }
        else if (LoginScene.StepType.Finish == step)                { _progressBarLoading.value = 1f; }

        StepElapseEnable(enable);
    }
    /// <summary>
    /// Always zeroes the elapsed time, so turning the timer back on gives the current stage a full
    /// fresh timeout rather than continuing the old count.
    /// </summary>
    public void StepElapseEnable(bool enable)
    {
        m_stepElapseEnable = enable;
        m_stepElapse = 0f;

    }
    /// <summary>
    /// Timeout for the current stage: 13 seconds for HSPLogin, 20 for DownloadResource and 12 for
    /// every other stage.
    /// </summary>
    float StepElapseMax
    {
        get
        {
            if (StepGet() == LoginScene.StepType.HSPLogin) return LoginScene.STEP_ELAPSE_MAX_HSP_LOGIN;
            if (StepGet() == LoginScene.StepType.DownloadResource) return LoginScene.STEP_ELAPSE_MAX_DOWNLOAD_RESOURCES;
            return LoginScene.STEP_ELAPSE_MAX_DEFAULT;
        }
    }

    [SerializeField]
    private GameObject m_objMovie;

    [SerializeField]
    private DerbyUISlider _progressBarLoading;
    [SerializeField]
    private UILabel _LabelPercent;
    [SerializeField]
    private UILabel _LabelContent;
    [SerializeField]
    private UILabel m_labelVersion;
    [SerializeField]
    private string _strServerNameToConnect;

    /// <summary>
    /// Candidate lobby channels built from the last channel list response. It is cleared on each
    /// response and read by ConnectChannelServer.
    /// </summary>
    private List<LoginScene.Channel> m_listChannel = new List<LoginScene.Channel>();

    /// <summary>
    /// Index of the tip currently shown, kept so UpdateLanguage can show the same tip again in a
    /// newly selected language.
    /// </summary>
    private int _nTipIndex = 1;

    /// <summary>
    /// Terms agreement read from the IsAgree preference in HSPLogin and passed to every
    /// OneBuildLogin call.
    /// </summary>
    private bool _bIsAgreeWithTerm;
    /// <summary>
    /// Progress bar value from the previous frame, used by Update to detect download progress.
    /// </summary>
    private float _preProgressBarLoadingValue;

    [SerializeField]
    private UILabel _LabelState;
    [SerializeField]
    private SelectLanguage _selectLanaguage;
    /// <summary>
    /// Static so the count survives this scene being reloaded. Only FinishLoginScene resets it, so
    /// failures accumulate across retries until a login succeeds.
    /// </summary>
    private static int s_retryCount = 0;

    private void RetryMethodReset()
    {
        s_retryCount = 0;
    }
    /// <summary>
    /// Counts the failure and closes every connector before asking the user. With the counter
    /// starting at 0, the first and second failures (counts 1 and 2) offer Retry or Quit. The third
    /// failure (count 3) shows an OK-only box whose button quits the application. The extra text is
    /// appended in parentheses so the failing stage can be identified.
    /// </summary>
    private void NetErrorHandling(string key, string extra)
    {
        s_retryCount++;
        RCNet.Instance.CloseAllConnector();

        if (s_retryCount < 3)
        {
            RetryMsgBoxYesNo(key, extra);
        }
        else
        {
            RetryMsgBoxOK("Network_Err3", extra);
        }
    }
    /// <summary>
    /// Error box with a single OK button that quits the application, so the login flow has no way
    /// to continue past it.
    /// </summary>
    private void RetryMsgBoxOK(string key, string extra)
    {
        ErrorMsgBox msgbox = ErrorMsgBox.Create();
        string szMsg = MonoSingleton<Global>.Inst.GetLocalizationErrorValue(key) + "(" + extra + ")";
        msgbox.SetButtonType((int)(Defines.EMsgBoxType.OK));
        msgbox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Error"));
        msgbox.SetMsg(szMsg);
        msgbox.SetOKButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_OK"));
        msgbox.InstantShow();
        msgbox.OKBtnDelegate += ApplicationQuit;
    }
    /// <summary>
    /// Error box where Retry logs out through DerbyHSP and Quit closes the application.
    /// </summary>
    private void RetryMsgBoxYesNo(string key, string extra)
    {
        ErrorMsgBox msgbox = ErrorMsgBox.Create();
        msgbox.SetButtonType((int)(Defines.EMsgBoxType.YESNO));
        msgbox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Error"));

        msgbox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationErrorValue(key) + "(" + extra + ")");
        msgbox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Retry"));
        msgbox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Quit"));
        msgbox.InstantShow();
        msgbox.YESBtnDelegate += OnRetry;
        msgbox.NOBtnDelegate += ApplicationQuit;
    }
    private void OnRetry()
    {
        Singleton<DerbyHSP>.GetInstance().OneBuildLogout();
    }
    void Awake()
    {
    }

	// Use this for initialization
	void Start () {
        // StepSet enables the timeout, but StepElapseEnable(false) further down turns it off again
        // until HSPLogin starts its own stage.
        StepSet(LoginScene.StepType.Start);

        MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

   		// All callbacks are attached before HSPLogin at the end of Start, so a login or connection
   		// result cannot arrive with no handler registered. OnDestroy removes the same set.
   		MonoSingleton<Global>.Inst.m_OnLogin += OnLogin;
        MonoSingleton<Global>.Inst.m_OnAgreeWithTerms += OnAgreeWithTerms;
        MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.Language, UpdateLanguage);
		MonoSingleton<ResourceManager>.Inst.SetOnDownloadFinish(OnDownloadFinish);

        RCNet.Instance.SetOnCDSConnect(OnCDSConnect);
        RCNet.Instance.SetOnLobbyConnect(OnLobbyConnect);

        SetVersionInfo();
        StepElapseEnable(false);

        UpdateLanguage();
 

        m_tipElapsed = 0f;
        ShowTipTextRandomly();

        // Analytics is initialised once per process. The flag is set only when the SDK returns 0,
        // so a failed initialisation is tried again the next time this scene starts.
        if (false == MonoSingleton<Global>.Inst.m_bInitToastAnalytics)
        {
            int nError = Toast.Analytics.GameAnalytics.initializeSdk(Defines.TOAST_APP_ID, Defines.TOAST_COMPANY_ID, Defines.TOAST_APP_VERSION, true);
            if (0 == nError)
            {
                MonoSingleton<Global>.Inst.m_bInitToastAnalytics = true;
            }
        }

        // Initialises the Facebook SDK with an empty callback only when it is not already
        // initialised. OnLoginSuccess calls ActivateApp only if initialisation has finished by
        // then.
        if (FB.IsInitialized == false)
        {
            FB.Init(
                delegate()
                {
                }, null, null);
        }

        HSPLogin();

    }
    /// <summary>
    /// 와이파이 주의
    /// </summary>
    public void ShowWifiConfirmPopup()
    {
        // The preference key works as a one-time flag. Only its presence is checked, so the stored
        // 0 is irrelevant and the inflow log is sent at most once per install. The other numbered
        // keys in this file follow the same pattern.
        if (!PlayerPrefs.HasKey("1_show_popup_wifidownconfirm"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 1, "show_popup_wifidownconfirm", string.Empty, 0);
            PlayerPrefs.SetInt("1_show_popup_wifidownconfirm", 0);
        }

        ErrorMsgBox msgbox = ErrorMsgBox.Create();
        msgbox.SetButtonType((int)(Defines.EMsgBoxType.YESNO));
        msgbox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Notice"));


        msgbox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_WifiUnlimited"));
        msgbox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_OK"));
        msgbox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("BtnMsg_Cancel"));
        msgbox.InstantShow();

        msgbox.YESBtnDelegate += ChargingPopupYes;
        msgbox.NOBtnDelegate += ChargingPopupNo;


    }

    public SelectLanguage GetSelectLanguage()
    {
        return _selectLanaguage;
    }

    private void UpdateLanguage()
    {
        // Rebuilds the tip text from the stored index so a language change translates the current
        // tip without picking a new one.
        _LabelContent.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Tip" + _nTipIndex);
    }
    private void ChargingPopupYes()
    {
        if (false == PlayerPrefs.HasKey("1_popup_wifidownconfirm"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 1, "popup_wifidownconfirm", "yes", 0);
            PlayerPrefs.SetInt("1_popup_wifidownconfirm", 0);
        }

        // Stores the ChargingPopup preference and then restarts login through HSPLogin.
        PlayerPrefs.SetInt("ChargingPopup", 0);
        HSPLogin();
    }
    private void ChargingPopupNo()
    {
        if (false == PlayerPrefs.HasKey("1_popup_wifidownconfirm"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 1, "popup_wifidownconfirm", "no", 0);
            PlayerPrefs.SetInt("1_popup_wifidownconfirm", 0);
        }

        ApplicationQuit();
    }

    private void ApplicationQuit()
    {
        Application.Quit();
    }

    private void ShowTipTextRandomly()
    {
        // The integer overload excludes the upper bound, so the index is 1 to 7 and the keys used
        // are Tip1 through Tip7.
        _nTipIndex = UnityEngine.Random.Range(1, 8);
        _LabelContent.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Tip" + _nTipIndex);
    }

	// Update is called once per frame
	void Update () {
        m_tipElapsed += Time.deltaTime;
        if (TIP_TERM <= m_tipElapsed)
        {
            m_tipElapsed = 0f;
            ShowTipTextRandomly();
        }

        // The timeout runs only while enabled. Once it expires, the timer turns itself off so the
        // error is raised once, not every frame.
        if (m_stepElapseEnable)
        {
            m_stepElapse += Time.deltaTime;
            // During the download stage the elapsed time restarts whenever the bar moved since the
            // last frame, so the 20-second limit measures time without progress rather than total
            // download time. The manager's 0 to 1 progress is mapped into 0.1 to 1, so 0.5 gives
            // 0.55.
            if (StepGet() == LoginScene.StepType.DownloadResource)
            {
                if (_preProgressBarLoadingValue != _progressBarLoading.value)
                {
                    m_stepElapse = 0f;
                }

                _preProgressBarLoadingValue = _progressBarLoading.value;
                _progressBarLoading.value = Mathf.Lerp(0.1f, 1f, MonoSingleton<ResourceManager>.Inst.GetProgressBarValue());
            }

            if (m_stepElapse >= StepElapseMax)
            {
                m_stepElapseEnable = false;
                m_stepElapse = 0f;

                // An expired download stage only stops the timer and raises no error. Every other
                // stage reports Network_Err2 with "12." plus the stage number, for example "12.3"
                // for ConnectCDSServer.
                if (StepGet() != LoginScene.StepType.DownloadResource)
                {
                    NetErrorHandling("Network_Err2", "12." + (int)StepGet());
                }
            }
        }
    }

     void OnDestroy()
    {
        // Each singleton instance is checked before detaching, so the handlers registered in Start
        // are removed only from instances that exist.
        if (null != Global.GetInstance())
        {
            MonoSingleton<Global>.Inst.m_OnLogin -= OnLogin;
            MonoSingleton<Global>.Inst.m_OnAgreeWithTerms -= OnAgreeWithTerms;
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.Language, UpdateLanguage);
        }
        if (null != RCNet.GetInstance())
        {
            RCNet.Instance.ResetOnCDSConnect();
            RCNet.Instance.ResetOnLobbyConnect();
        }
        if (null != ResourceManager.GetInstance())
        {
            MonoSingleton<ResourceManager>.Inst.SetOnDownloadFinish(null);
        }
    }

    private void DownloadResource()
    {
        // Clear Cache
        string bundleVersion = BundleVersion.version;
        // The cache is cleared once per bundle version: the version string itself is the
        // preference key, so a new version has no key yet and triggers one clean.
        if (false == PlayerPrefs.HasKey(bundleVersion))
        {
            PlayerPrefs.SetInt(bundleVersion, 0);
            Caching.CleanCache();
        }

        // Starts the 20-second download timeout before asking ResourceManager to download.
        // OnDownloadFinish receives the result.
        StepSet(StepType.DownloadResource, true);
        MonoSingleton<ResourceManager>.Inst.DownloadResource();
    }

    void OnDownloadFinish(bool bSuccess)
    {
        if (bSuccess)
        {
            // A successful download goes straight to the master version check. A failure goes
            // through the retry counter with extra code "10".
            MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 8, "Down_end-all", string.Empty, 0);
            SendMasterVersion();
        }
        else
        {
            // retry download 
            NetErrorHandling("Network_Err2", "10");
        }
    }
  
    #region Public Method
    public void HSPLogin()
    {
        // Enters the login stage with its 13-second timeout before any branching.
        StepSet(LoginScene.StepType.HSPLogin, true);


        if (HSPCore.GetInstance() == null)
        {
            bool ret = HSPCore.CreateInstance();
        }


        if (false == PlayerPrefs.HasKey("2_hsp_Login_try"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 2, "hsp_Login_try", string.Empty, 0);
            PlayerPrefs.SetInt("2_hsp_Login_try", 0);
        }

        // A missing IsAgree preference counts as not agreed. Any non-zero stored value counts as
        // agreed.
        int nIsAgree = 0;
        if (PlayerPrefs.HasKey("IsAgree"))
        {
            nIsAgree = PlayerPrefs.GetInt("IsAgree");

        }
        _bIsAgreeWithTerm = (nIsAgree != 0) ? true : false;

        String szMappingType = string.Empty;
        // With no stored mapping type, the user must pick a login platform from LoginPopup, and
        // its button handlers call OneBuildLogin. Otherwise the stored type is reused and login
        // starts at once.
        if (string.IsNullOrEmpty(GlobalData.Inst.MappingTypeGet()) == true)
        {
            if (false == PlayerPrefs.HasKey("3_Plat_start"))
            {
                MonoSingleton<Global>.Inst.SendInflowLog(1, 3, "Plat_start", string.Empty, 0);
                PlayerPrefs.SetInt("3_Plat_start", 0);
            }

            LoginPopup popup = LoginPopup.Create();
            popup.m_OnFacebookBtnClicked = OnFacebookBtnClicked;
            popup.m_OnGoogleBtnClicked = OnGoogleBtnClicked;
            popup.m_OnGameCenterBtnClicked = OnGameCenterBtnClicked;
            popup.m_OnGuestBtnClicked = OnGuestBtnClicked;
            popup.Show();
        }
        else
        {
            // The timeout is stopped while the external login runs. OnLogin turns it back on when
            // the result arrives.
            StepElapseEnable(false);
            szMappingType = GlobalData.Inst.MappingTypeGet();
            Singleton<DerbyHSP>.Inst.OneBuildLogin(_bIsAgreeWithTerm, szMappingType); // @@ HSP3 필수 변경 ( 대체)
        }
    }
    #endregion

    #region Private Method
    /// <summary>
    /// Runs as a coroutine after a successful login. It sets up analytics and Facebook activation,
    /// optionally waits one frame before sending the first-login inflow log with the elapsed
    /// seconds, and then starts the CDS connection.
    /// </summary>
    private IEnumerator OnLoginSuccess()
    {
        // 유저정보가 나온시점
        PerftestManager.J("YOUR_PERFTEST_APP_KEY", HSPCore.GetInstance().GetMemberNo().ToString(), HSPCore.GetInstance().GetGameID(), HSPCore.GetInstance().GetGameVersion());
        
        if (MonoSingleton<Global>.Inst.m_bInitToastAnalytics)
        {
            Toast.Analytics.GameAnalytics.setUserId(MonoSingleton<Global>.Inst._llMemberNo.ToString(), true);
            Toast.Analytics.GameAnalytics.traceActivation();
            Toast.Analytics.GameAnalytics.setCampaignListener(new TACampaignListener());
        }

        if (FB.IsInitialized == true)
        {
            FB.ActivateApp();
        }

        if (false == PlayerPrefs.HasKey("5_hsp_Login"))
        {
            yield return null;
            MonoSingleton<Global>.Inst.SendInflowLog(1, 5, "hsp_Login", string.Empty, MonoSingleton<Global>.Inst.m_ElapsedTime.TotalSeconds);
            PlayerPrefs.SetInt("5_hsp_Login", 0);
        }

        ConnectCDSServer();        
        yield return null;
    }


    private void OnLogin(HSPResult result)
    {
        // Re-enables the timeout turned off before the login call, so the next stage, or the error
        // box, runs under a fresh timer.
        StepElapseEnable(true);
        if (result.IsSuccess())
        {
            StartCoroutine(OnLoginSuccess());
        }
        //로긴 실패
        else
        {
            // Known login result codes map to specific localized messages, and the code is shown
            // in hex, so 0x4005 appears as "4005". Unknown codes fall through to System_Err7 with
            // "code.detail".
            if (result.GetCode() == 0x4001)
            {
                // 한번도 로긴 시전 안함..
                NetErrorHandling("Cmd_HorseRace_EnterRaceCourse_Ans_Err5", result.GetCode().ToString("X"));
            }
            //60초 로긴 유예시간 넘었음..
            else if (result.GetCode() == 0x4005)
            {
                NetErrorHandling("System_Err10", result.GetCode().ToString("X"));
            }
            else if (result.GetCode() == 0x2002)
            {
                NetErrorHandling("LNC_Err1", result.GetCode().ToString("X"));
            }
            else if (result.GetCode() == 0x2005)
            {
                // 네트워크 연결이 끊어진 상황(핑이 전송되지 못함)
                NetErrorHandling("LNC_Err2", result.GetCode().ToString("X"));
            }

            else if (result.GetCode() == 0x100E)
            {
                NetErrorHandling("Cmd_HorseRace_EnterRaceCourse_Ans_Err1", result.GetCode().ToString("X"));
            }
            else
            {
                NetErrorHandling("System_Err7", result.GetCode().ToString("X") + "." + result.GetDetailCode().ToString("X"));
            }

        }
    }

    /// <summary>
    /// On agreement, login restarts from the beginning. Declining does nothing, so the screen stays
    /// where it is.
    /// </summary>
    private void OnAgreeWithTerms(bool bAgree)
    {
        if (bAgree == true)
        {
            HSPLogin();
        }
        else
        {
        }
    }

    private void ConnectCDSServer()
    {
        StepSet(LoginScene.StepType.ConnectCDSServer);

        // The game server address is expected as "host:port". Anything that does not split into
        // exactly two parts, such as "a:b:c", or a port that is not an integer, fails with extra
        // code "2".
        HSPServiceProperties hspSP = HSPCore.GetInstance().GetServiceProperties();
        string serverAddress = hspSP.GetServerAddress(HSPServiceProperties.HSPServerName.HSP_SERVERNAME_GAMESVR);
        string[] serverIPPort = serverAddress.Split(':');
        if (serverIPPort.Length != 2)
        {
            NetErrorHandling("System_Err6", "2");
            return;
        }
        int nPort = 0;
        if (!int.TryParse(serverIPPort[1], out nPort))
        {
            NetErrorHandling("System_Err6", "2");
            return;
        }

        RCNet.Instance.IP = serverIPPort[0];
        RCNet.Instance.Port = nPort;

        // A non-success return here means the connect attempt could not start. The outcome of an
        // attempt that did start arrives in OnCDSConnect.
        RCNet.ErrorCode errCode = RCNet.Instance.ConnectToCDS();
        if (errCode != RCNet.ErrorCode.RCNET_CDS_CONNECT_SUCCESS)
        {
            NetErrorHandling("Network_Err2", "2." + (int)errCode);
            return;
        }
    }

    /// <summary>
    /// Registered in Start as the CDS connect callback. On success it moves on to requesting the
    /// channel list, and on failure the error code goes into extra "3.".
    /// </summary>
    void OnCDSConnect(RCNet.Connector c, RCNet.ErrorCode errCode)
    {
        if (errCode != RCNet.ErrorCode.RCNET_CDS_CONNECT_SUCCESS)
        {
            NetErrorHandling("Network_Err2", "3." + (int)errCode);
            return;
        }
        CDS_ReqChannelList();
    }

    private void CDS_ReqChannelList()
    {
        // Builds the channel list request with fixed table and key values and sends it on the CDS
        // connection. A failed send reports extra "5". The response is handled by
        // CDS_ResChannelList.
        StepSet(LoginScene.StepType.RequestChannelList);

        CDS_ReqChannelList msg = new CDS_ReqChannelList();
        msg.table = "LobbyServer";
        msg.keyType = "DRADAVIO";
        msg.keyData.Add("0");
        msg.keyData.Add("10362");

        bool succeed = RCNet.Send(RCNet.Instance.cdsConn, msg);
        if (!succeed)
        {
            NetErrorHandling("Network_Err2", "5");
            return;
        }
    }

    /// <summary>
    /// Parses each row by fixed column positions: 5 is the name, 7 the IP, 8 the port, 9 the
    /// maximum members, 10 the current members and 2 the version. Convert.ToInt32 throws on a
    /// non-numeric column, so a malformed row raises an exception rather than being skipped.
    /// </summary>
    private void CDS_ResChannelList(XDR.IMessage msg)
    {
        CDS_ResChannelList res = msg as CDS_ResChannelList;
        if (res.error != 0)
        {
            NetErrorHandling("System_Err7", "6." + res.error);
            return;
        }

        // The first pass keeps channels whose name contains the filter and whose version equals
        // the bundle code. With code 105 and channels at 105 and 104, only the 105 channel is
        // kept.
        m_listChannel.Clear();
        foreach (StrList chn in res.chnDataList)
        {
            Channel channel = new Channel();
            channel.m_strName = chn.strList[5];
            channel.m_strIP = chn.strList[7];
            channel.m_nPort = Convert.ToInt32(chn.strList[8]);
            channel.m_nMaxMemberCount = Convert.ToInt32(chn.strList[9]);
            channel.m_nMemberCount = Convert.ToInt32(chn.strList[10]);
            int ver = Convert.ToInt32(chn.strList[2]);

            if (channel.m_strName.Contains(Defines.CHANNEL_FILTER) == true &&
                ver == Convert.ToInt32(BundleVersion.code)//bundle version 
                )
                m_listChannel.Add(channel);
        }

        // Fallback used only when no exact-version channel exists. It accepts filtered channels
        // with a version below the bundle code, so in the example above the 104 channel is used.
        if (m_listChannel.Count == 0)
        {
            foreach (StrList chn in res.chnDataList)
            {
                Channel channel = new Channel();
                channel.m_strName = chn.strList[5];
                channel.m_strIP = chn.strList[7];
                channel.m_nPort = Convert.ToInt32(chn.strList[8]);
                channel.m_nMaxMemberCount = Convert.ToInt32(chn.strList[9]);
                channel.m_nMemberCount = Convert.ToInt32(chn.strList[10]);
                int ver = Convert.ToInt32(chn.strList[2]);

                if (channel.m_strName.Contains(Defines.CHANNEL_FILTER) == true &&
                    ver < Convert.ToInt32(BundleVersion.code)//bundle version 
                    )
                    m_listChannel.Add(channel);
            }
        }

        // If both passes leave no channel, the failure is reported with "6.0" to tell it apart
        // from a server-side error "6.<code>".
        if (m_listChannel.Count <= 0)
        {
            NetErrorHandling("System_Err7", "6.0");
            return;
        }

        ConnectChannelServer();
    }

    private void ConnectChannelServer()
    {
        StepSet(LoginScene.StepType.ConnectChannelServer);

        // Min uses Channel's comparison, so it picks the channel with the fewest members. With
        // member counts 40, 12 and 25, the channel with 12 is chosen.
        Channel minChannel = m_listChannel.Min();

        if (minChannel == null)
        {
            NetErrorHandling("System_Err7", "7");
            return;
        }

        minChannel._DebugLog();

        // The chosen IP and port are stored in Global only after the connect attempt starts
        // successfully. The connection result arrives in OnLobbyConnect.
        RCNet.ErrorCode errCode = RCNet.Instance.ConnectToLobby(minChannel.m_strIP, minChannel.m_nPort);
        if (errCode != RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS)
        {
            NetErrorHandling("Network_Err2", "8");
            return;
        }

        MonoSingleton<Global>.Inst._strServerIP = minChannel.m_strIP;
        MonoSingleton<Global>.Inst._nServerPort = minChannel.m_nPort;
    }

    /// <summary>
    /// Registered in Start as the lobby connect callback. On success it sends the first-open inflow
    /// log once per install and then moves to the master version check. Failures use extra "9.".
    /// </summary>
    void OnLobbyConnect(RCNet.Connector c, RCNet.ErrorCode errCode)
    {
        if (errCode != RCNet.ErrorCode.RCNET_LOBBY_CONNECT_SUCCESS)
        {
            NetErrorHandling("Network_Err2", "9." + (int)errCode);
            return;
        }

        if (false == PlayerPrefs.HasKey("1_1st_Open"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 1, "1st_Open", string.Empty, 0);
            PlayerPrefs.SetInt("1_1st_Open", 0);
        }

        SendMasterVersion();
    }

    private void SendMasterVersion()
    {
        StepSet(LoginScene.StepType.SendMasterVersion);

        // Every master table is loaded before the version list is built, because each entry below
        // reads the version from the object these loads fill.
        Singleton<Collection.CollectionItemManager>.Inst.LoadMaster();
        MonoSingleton<BannerManager>.Inst.LoadMaster();
        Singleton<GachaMaster>.Inst.LoadMaster();
        Singleton<EventMasterManager>.Inst.LoadMaster();
        Singleton<GlobalData>.Inst.LoadMissionMaster();
		Singleton<GlobalData>.Inst.LoadLevelMaster();

        // Sends six entries, one each for market, collection, banner, level reward event, mission
        // and level, to the server for checking. The answer arrives in
        // Cmd_HorseRace_MasterVerifyList_Ans.
        List<HorseRace_MasterVerifyInfo> listInfo = new List<HorseRace_MasterVerifyInfo>();

        HorseRace_MasterVerifyInfo info = new HorseRace_MasterVerifyInfo();
        info.strMastName = "market";
        info.nVersion = Singleton<GachaMaster>.Inst.m_ans.MasterVerifyInfo.nVersion;
        listInfo.Add(info);

        info = new HorseRace_MasterVerifyInfo();
        info.strMastName = "collection";
        info.nVersion = Singleton<Collection.CollectionItemManager>.Inst.m_sig.nVersion;
        listInfo.Add(info);

        info = new HorseRace_MasterVerifyInfo();
        info.strMastName = "banner";
        info.nVersion = MonoSingleton<BannerManager>.Inst.m_sig.nVersion;
        listInfo.Add(info);

        info = new HorseRace_MasterVerifyInfo();
        info.strMastName = "levelrewardevent";
        info.nVersion = Singleton<EventMasterManager>.Inst._MasterLevelRewardEvent.nVersion;
        listInfo.Add(info);

        info = new HorseRace_MasterVerifyInfo();
        info.strMastName = "mission";
        info.nVersion = Singleton<GlobalData>.Inst._missionMaster.nVersion;
        listInfo.Add(info);

        info = new HorseRace_MasterVerifyInfo();
        info.strMastName = "level";
        info.nVersion = Singleton<GlobalData>.Inst._levelMaster.nVersion;
        listInfo.Add(info);

        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_MasterVerifyList_Req(listInfo);
    }

    /// <summary>
    /// Error code 0 means the master versions were accepted and the flow moves on to entering the
    /// channel. Any other code goes through the retry counter with extra "13.".
    /// </summary>
    public void Cmd_HorseRace_MasterVerifyList_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_MasterVerifyList_Ans packet = msg as Cmd_HorseRace_MasterVerifyList_Ans;
        if(packet.nErrorCode == 0 )
        {
            EnterChannel();
        }
        else
        {
            NetErrorHandling("LNC_Err7", "13." + packet.nErrorCode);
        }
    }

    private void EnterChannel()
    {
        StepSet(LoginScene.StepType.EnterChannel);

        // Sends the enter request with the member number and ticket held in Global. The same
        // request is sent again after a nickname and world update succeeds.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EnterRaceCourse_Req(MonoSingleton<Global>.Inst._llMemberNo, MonoSingleton<Global>.Inst._strTicket, false);
    }

    /// <summary>
    /// Code 0 stores the login type as the mapping type, so the next HSPLogin skips the platform
    /// popup, and then finishes the scene. Codes 2, 3 and 4 open the nickname and world popup and
    /// mark a first login. Codes 5 and 6 and all others show the quitting OK box directly, without
    /// counting toward retries.
    /// </summary>
    private void Cmd_HorseRace_EnterRaceCourse_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_EnterRaceCourse_Ans packet = msg as Cmd_HorseRace_EnterRaceCourse_Ans;
        if (packet.nErrorCode == 0)
        {
            HSPCore.HSPLoginType hspType = HSPCore.GetInstance().GetLoginType();
            GlobalData.Inst.MappingTypeSet(hspType.ToString());
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Update_IDPInfo_Req(hspType);

            // @@HSP3 적용
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Check_WaitHarvest_FlowerPot_Req();

            MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun_NickSkip(1, 9, "Nick_start", "Skip", 0); 
            MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun_WorldSkip(1, 10, "World_start", "Skip", 0);
            MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 11, "Server_login", string.Empty, 0);
            
            FinishLoginScene();
        }
        // CharacterId Empty
        else if (packet.nErrorCode == 2 || packet.nErrorCode == 4)
        {
            GlobalData.Inst._vecWorldInfo = packet.vecWorldInfo;
            PopupNickWorld.Create().InstantShow();            
            MonoSingleton<Global>.Inst._bFirstLogin = true;
        }

        //리네이 닉네임만 제발 쓰지마주세요. 리네임으로 인해 월드에 데이터가 없는 케이스.
        // World Empty
        else if (packet.nErrorCode == 3)
        {
            // nick skip error
            GlobalData.Inst._vecWorldInfo = packet.vecWorldInfo;
            PopupNickWorld.Create().InstantShow();
            MonoSingleton<Global>.Inst._bFirstLogin = true;
        }

        else if (packet.nErrorCode == 5 || packet.nErrorCode == 6)
        {
            RetryMsgBoxOK("System_Err6", "11." + packet.nErrorCode);
        }
        else
        {
            RetryMsgBoxOK("System_Err7", "11."+ packet.nErrorCode);
        }
    }

    /// <summary>
    /// The first-login flag set by the nickname branches is consumed here once, tracing level 1.
    /// The retry counter is reset so a later login starts from zero failures.
    /// </summary>
    private void FinishLoginScene()
    {
        StepSet(StepType.Finish);
        
        if (MonoSingleton<Global>.Inst._bFirstLogin)
        {
            MonoSingleton<Global>.Inst._bFirstLogin = false;
            MonoSingleton<Global>.Inst.TA_traceLevelUp(1);            
        }
        MonoSingleton<Global>.Inst.SaveGameStartTime();
        MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
        RetryMethodReset();

    }

    /// <summary>
    /// On success the enter request is sent again, which leads back to
    /// Cmd_HorseRace_EnterRaceCourse_Ans and normally to FinishLoginScene. The chosen world number
    /// is logged by its localized name. On failure, pressing OK reopens the nickname and world
    /// popup so the user can try again.
    /// </summary>
    private void Cmd_HorseRace_Update_NickAndWorld_Ans(XDR.IMessage msg)
    {
        Cmd_HorseRace_Update_NickAndWorld_Ans res = msg as Cmd_HorseRace_Update_NickAndWorld_Ans;
        if (res.nErrorCode == 0)
        {
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EnterRaceCourse_Req(MonoSingleton<Global>.Inst._llMemberNo, MonoSingleton<Global>.Inst._strTicket, false);
            
            MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 9, "Nick_end", string.Empty, 0);

            string szWorld = string.Format("World{0}", MonoSingleton<SendPacketProcessing>.Inst._nWorld);
            string szLegit = MonoSingleton<Global>.Inst.GetLocalizationValue(szWorld);

            MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun(1, 10, "World", szLegit, 0);
        }
        else
        {
            MsgBox msgBox = MonoSingleton<Global>.Inst.ErrorMsgBox(res.GetName(), res.nErrorCode);
            msgBox.OKBtnDelegate += OnNickAndWorldErrorPopup;
        }
    }

    public void OnNickAndWorldErrorPopup()
    {
        PopupNickWorld.Create().InstantShow();
    }

    public void SetVersionInfo()
    {
        // The version label is optional. When it is not assigned, nothing is shown.
        if (m_labelVersion == null)
            return;

        m_labelVersion.text = GlobalData.Inst.GetVersionName();
    }
    #endregion


    /// <summary>
    /// Platform button handlers stop the login timeout before handing control to the external login
    /// and log the chosen platform once per install under the shared 4_Plat_end key.
    /// </summary>
    void OnFacebookBtnClicked()
    {
        StepElapseEnable(false);
        if (false == PlayerPrefs.HasKey("4_Plat_end"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 4, "Plat_end", "Facebook", 0);
            PlayerPrefs.SetInt("4_Plat_end", 0);
        }

        Singleton<DerbyHSP>.Inst.OneBuildLogin(_bIsAgreeWithTerm, HSPCore.HSPLoginType.FACEBOOK.ToString()); // @@ HSP3 필수 변경 ( 대체)
    }

    void OnGoogleBtnClicked()
    {
        StepElapseEnable(false);
        if (false == PlayerPrefs.HasKey("4_Plat_end"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 4, "Plat_end", "Google+", 0);
            PlayerPrefs.SetInt("4_Plat_end", 0);
        }


        Singleton<DerbyHSP>.Inst.OneBuildLogin(_bIsAgreeWithTerm, HSPCore.HSPLoginType.GOOGLE.ToString()); // @@ HSP3 필수 변경 ( 대체)
    }

    void OnGameCenterBtnClicked()
    {
        StepElapseEnable(false);
        if (false == PlayerPrefs.HasKey("4_Plat_end"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 4, "Plat_end", "GameCenter", 0);
            PlayerPrefs.SetInt("4_Plat_end", 0);
        }
    }

    /// <summary>
    /// Guest login needs a second confirmation. Only the Yes button is wired, so No just closes the
    /// box and leaves the platform popup open.
    /// </summary>
    void OnGuestBtnClicked()
    {
        MsgBox msgbox = PopupManager.CreateMsgBox();
        msgbox.SetButtonType((int)(Defines.EMsgBoxType.YESNO));
        msgbox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Common_Notice"));
        msgbox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("LoginPopup_Guset_Confirm"));
        msgbox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_OK"));
        msgbox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("BtnMsg_Cancel"));
        msgbox.InstantShow();

        msgbox.YESBtnDelegate += GuestLogin;
    }

    /// <summary>
    /// Closes the platform popup before starting the guest login.
    /// </summary>
    void GuestLogin()
    {
        LoginPopup.Destroy();

        if (false == PlayerPrefs.HasKey("4_Plat_end"))
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 4, "Plat_end", "Guest", 0);
            PlayerPrefs.SetInt("4_Plat_end", 0);
        }

        Singleton<DerbyHSP>.Inst.OneBuildLogin(_bIsAgreeWithTerm, HSPCore.HSPLoginType.GUEST.ToString());
    }

    public void OnProgressBarValueChange()
    {
        if (UIProgressBar.current != null)
        {
            // The label shows the bar value as a whole percent, truncated toward zero, so 0.555
            // shows "55%". It reads UIProgressBar.current, which is only set while a bar's change
            // notification is being sent.
            _LabelPercent.text = string.Format("{0}%", (int)(UIProgressBar.current.value * 100));
        }
    }

    /// <summary>
    /// One lobby channel parsed from a channel list row. It is ordered by current member count
    /// alone, so Min in ConnectChannelServer selects the least-populated channel regardless of
    /// name, address or capacity.
    /// </summary>
    private class Channel : IComparable<Channel>
    {
        public string m_strName;
        public string m_strIP;
        public int m_nPort;
        public int m_nMemberCount;
        public int m_nMaxMemberCount;
        /// <summary>
        /// Returns -1 when this channel has fewer members than the other, 0 when the counts are
        /// equal and 1 when it has more.
        /// </summary>
        int IComparable<Channel>.CompareTo(Channel other)
        {
            if (other.m_nMemberCount > this.m_nMemberCount)
                return -1;
            else if (other.m_nMemberCount == this.m_nMemberCount)
                return 0;
            else
                return 1;
        }
        public void _DebugLog()
        {
        }
    }
}
