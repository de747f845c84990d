/*
 * Keeps a scene-independent camera overlay that shows a loading indicator and a modal error box
 * for network errors. Inst returns an existing instance or instantiates the GlobalRoot prefab and
 * keeps its root alive across scene loads. OnError unsubscribes itself on each error, so later
 * errors are ignored until it is re-added after the disconnection box is confirmed or on the login
 * scene. ShowIndicator turns the overlay on and, for race-track types only, schedules
 * HideIndicator after fTime seconds.
 */
using UnityEngine;

/// <summary>
/// 씬 이동하면서 보이는 화면이 있으므로, 해당 화면 출력용
/// </summary>
public class GlobalCamera : MonoSingleton<GlobalCamera>
{
    [SerializeField]
    GameObject _GlobalCamera = null;
    [SerializeField]
    GameObject _Indicator = null;
    [SerializeField]
    LoadingRaceTrackScene _IndicatorRaceTrackScene = null;
    [SerializeField]
    ErrorMsgBox _MsgBox = null;

    /// <summary>
    /// Set while an error box is open so that HideIndicator cannot close the overlay underneath it;
    /// only OnDisconnection clears it.
    /// </summary>
    bool _bDontHide = false;

    public static GlobalCamera Inst
    {
        get
        {
            if (MonoSingleton<GlobalCamera>.s_instance == null)
            {
                MonoSingleton<GlobalCamera>.s_instance = FindObjectOfType(typeof(GlobalCamera)) as GlobalCamera;

                if (MonoSingleton<GlobalCamera>.s_instance == null)
                {
                    Object prefabObj = Resources.Load("Prefabs/GlobalRoot");
                    MonoSingleton<GlobalCamera>.s_instance = (Instantiate(prefabObj) as GameObject).GetComponentInChildren<GlobalCamera>();
                    MonoSingleton<GlobalCamera>.s_instance.name = prefabObj.name;
                    // DontDestroyOnLoad is applied to the instantiated root, so the whole
                    // hierarchy survives scene loads.
                    DontDestroyOnLoad(MonoSingleton<GlobalCamera>.s_instance.transform.root.gameObject);
                }
            }

            return MonoSingleton<GlobalCamera>.s_instance;
        }
    }

    void Awake()
    {
        // Paired with the removal in OnDestroy so the handler does not outlive this object.
        Global.Inst.m_onError += OnError;
    }

    void OnDestroy()
    {
        //Global.Inst 자체가 없으면 널 처리하니까 Destroy() 이런게 호출되지 않아.
        if (Global.GetInstance() == null)
        {
            return;
        }

        Global.Inst.m_onError -= OnError;
    }

    void OnError(ERROR_TYPE err)
    {
        // Removing the handler first stops a second error from stacking another box; the overlap
        // path never re-adds it, because confirming that box quits the application.
        Global.Inst.m_onError -= OnError;
        // Cleared here and set back to true only where the handler is re-added.
        Global.Inst.m_restoreNetworkEnable = false;


        if (err == ERROR_TYPE.ERR_CLIENT_DISCONNECTION)
        {
            // 로그인 씬에서는 ActivePopup을 통하자니 어색함..
            if (Global.Inst.SceneControl.m_CurScene
                != SCENE.LoginScene)
            {
                _GlobalCamera.gameObject.SetActive(true);
                _MsgBox.SetButtonType(0);
                _MsgBox.SetTitleText(Global.Inst.GetLocalizationValue("Error"));
                _MsgBox.SetMsg(Global.Inst.GetLocalizationErrorValue("Network_Err1"));
                _MsgBox.InstantShow();
                // Assigning with = drops any OK handlers left from an earlier box, then Hide runs
                // before OnDisconnection.
                _MsgBox.OKBtnDelegate = _MsgBox.Hide;
                _MsgBox.OKBtnDelegate += OnDisconnection;
                _bDontHide = true;
            }
            else
            {
                Global.Inst.m_onError += OnError;
                Global.Inst.m_restoreNetworkEnable = true;
            }
        }
        else if (err == ERROR_TYPE.ERR_CLIENT_OVERLAP_CONNECTION)
        {
            _GlobalCamera.gameObject.SetActive(true);
            _MsgBox.SetButtonType(0);
            _MsgBox.SetTitleText(Global.Inst.GetLocalizationValue("Error"));
            _MsgBox.SetMsg(Global.Inst.GetLocalizationErrorValue("Overlap_Connection"));
            _MsgBox.InstantShow();
            _MsgBox.OKBtnDelegate = _MsgBox.Hide;
            _MsgBox.OKBtnDelegate += OnOverlapConnection;
            _bDontHide = true;
        }
    }

    void OnDisconnection()
    {
        _bDontHide = false;
        _GlobalCamera.gameObject.SetActive(false);
        Global.Inst.m_onError += OnError;
        Global.Inst.m_restoreNetworkEnable = true;

        // Runs after the handler and the restore flag are back in place, so the restarted game
        // still gets error handling.
        Global.Inst.RestartGame();
    }

    void OnOverlapConnection()
    {
        Application.Quit();
    }

    public enum LoadingType
    {
        Default,
        RaceTrack,//경주
        RaceTrack_Change,//승마
        RaceTrack_Exit,
    }

    public void ShowIndicator(bool bOverlay = false, RectOffset anchors = null, float fTime = 20f, LoadingType loadingTYpe = LoadingType.Default)
    {
        // A negative time returns before the overlay is touched.
        if (fTime < 0f)
        {
            Debug.LogError("fTime is smaller than zero!");
            Debug.LogError("fTime : " + fTime);
            return;
        }

        _GlobalCamera.gameObject.SetActive(true);

        if (loadingTYpe == LoadingType.RaceTrack 
            || loadingTYpe == LoadingType.RaceTrack_Change
            || loadingTYpe == LoadingType.RaceTrack_Exit)
        {
            _IndicatorRaceTrackScene.Show(loadingTYpe);
            _Indicator.SetActive(false);
        }
        else
        {
            _IndicatorRaceTrackScene.Hide();
            _Indicator.SetActive(true);
        }

        // Cancelling the pending hide restarts the timer on every call. For example,
        // ShowIndicator(fTime: 5, RaceTrack) followed by ShowIndicator() leaves the default
        // indicator up with no timer until HideIndicator is called.
        if (IsInvoking("HideIndicator"))
            CancelInvoke("HideIndicator");


        if (loadingTYpe == LoadingType.RaceTrack
            || loadingTYpe == LoadingType.RaceTrack_Change
            || loadingTYpe == LoadingType.RaceTrack_Exit)
            Invoke("HideIndicator", fTime);
    }

    public void HideIndicator()
    {
        if (Global.Inst.RestoreNetworkIsOn() || _bDontHide)
        {
            return;
        }

        if (IsInvoking("HideIndicator"))
            CancelInvoke("HideIndicator");

        _GlobalCamera.gameObject.SetActive(false);
        _Indicator.SetActive(false);
        // Deactivates the race-track indicator's GameObject directly instead of calling its Hide.
        _IndicatorRaceTrackScene.gameObject.SetActive(false);
    }

    public bool IsShowIndicator()
    {
        // True while either indicator is active.
        return _Indicator.activeInHierarchy || _IndicatorRaceTrackScene.gameObject.activeInHierarchy;
    }
}
