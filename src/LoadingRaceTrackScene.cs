/*
 * Drives the loading screen shown around race-track scene changes. Show records the loading type,
 * sets a status label from the scene controller's load count, resets both timers and activates the
 * object; if it was inactive, that runs OnEnable, which zeroes the slider and picks a random
 * character and tip. Update then moves the slider every frame. Exit loads fill on a fixed timer,
 * and track loads fill step by step from the controller's current load number, capped by
 * _arrProgressRatio. OnDisable clears the character textures, tip and label, so the next
 * activation picks new ones.
 */
using UnityEngine;

public class LoadingRaceTrackScene : MonoBehaviour
{
    /// <summary>
    /// Exit loading fills at 0.5 per second of _fElapsedTime, so the value reaches 1 after 2
    /// seconds.
    /// </summary>
    private const float RACE_EXIT_PROGRESS_BAR_SPEED = 0.5f;
    /// <summary>
    /// Step loading grows 0.05 per second inside a step, so a 0.1 gap between caps takes 2 seconds
    /// to fill.
    /// </summary>
    private const float RACE_PROGRESS_BAR_SPEED = 0.05f;
    private readonly string[] CHARACTER_PATH =
    {
        "skin_loading_woman1",
        "skin_loading_woman2",
        "skin_loading_woman3",
        "skin_loading_woman4"
    };


    [SerializeField]
    private DerbyUISlider _sliderLoading;
    [SerializeField]
    protected GameObject _goTutorial;

    [SerializeField]
    protected GameObject _goTipContent;

    [SerializeField]
    private UITexture[] _arrTextureCharacter;

    [SerializeField]
    private UILabel _LabelContent;


    [SerializeField]
    private UILabel _LabelProgressBar;

    /// <summary>
    /// Slider cap per load number: at load number n the bar grows from entry n-1 toward entry n,
    /// and load numbers of 7 or more show a full bar.
    /// </summary>
    private float[] _arrProgressRatio = { 0, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f, 1 };

    private float _fElapsedTime;
    private float _fProgressElapsedTime;


    private GlobalCamera.LoadingType _LoadingType;


    /// <summary>
    /// A change from a non-zero value to a different one resets _fProgressElapsedTime, so each new
    /// step starts growing from the previous cap. A change away from 0 keeps the timer running.
    /// Example: 2 then 3 resets the timer, 0 then 1 does not.
    /// </summary>
    private int _nCurLoadNumber
    {
        set
        {
            if (__nCurLoadNumber != 0 && __nCurLoadNumber != value)
            {
                _fProgressElapsedTime = 0.0f;
            }

            __nCurLoadNumber = value;
        }
    }
    private int __nCurLoadNumber;




    void OnEnable()
    {
        _sliderLoading.value = 0.0f;

        _goTutorial.SetActive(MonoSingleton<Global>.Inst.IsTutorial());
        _goTipContent.SetActive(!MonoSingleton<Global>.Inst.IsTutorial());

        // These checks stop a second pick while a texture or text is still set; OnDisable clears
        // both, so each enable after a disable picks again.
        if (IsCharacterShowing() == false)
        {
            ShowCharacterRandomly();
        }

        if(IsTipTextShowing() == false)
        {
            ShowTipTextRandomly();
        }
    }

    private void ShowCharacterRandomly()
    {
        // The same index picks both the widget and its CHARACTER_PATH entry, so only the chosen
        // widget receives a texture.
        int nIndex = Random.Range(0, _arrTextureCharacter.Length);
        _arrTextureCharacter[nIndex].mainTexture = Resources.Load(CHARACTER_PATH[nIndex]) as Texture2D;
    }

    private void ShowTipTextRandomly()
    {
        string[] Tip10 = { string.Empty, MonoSingleton<Global>.Inst.GetLocalizationValue("Tip_Pro"), MonoSingleton<Global>.Inst.GetLocalizationValue("Tip_Master") };

        int nStartTip = 1;

        if (Singleton<GlobalData>.Inst.GetChannelLevel() == 2 ||
            Singleton<GlobalData>.Inst.GetChannelLevel() == 3)
        {
            //  20만원,    40만원은 Tip0부터 시작
            nStartTip = 0;
        }

        int nChannelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1; //  0부터 시작

        int nIndex = Random.Range(nStartTip, 9);
        // Index 0 picks from Tip10 by channel level minus one, so level 2 gives the pro tip and
        // level 3 the master tip.
        if (nIndex == 0)
        {
            //  20만원,    40만원은 Tip10. 즉 프로 / 마스터
            _LabelContent.text = Tip10[nChannelLevel];
        }
        else if (nIndex == 9)
        {
            //  9   :   %d%% 이상 적중
            //  채널별로 %d에 들어가는 숫자가 변경된다. (_nMaxTicketCount로 계산)
            _LabelContent.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Tip9"),
                Defines.nMaxTicketCount[nChannelLevel]);
        }
        else
        {
            //  2~8 : '~~~~'
            _LabelContent.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Tip" + nIndex.ToString());
        }
    }

    private void HideAllCharacter()
    {
        foreach(UITexture texture in _arrTextureCharacter)
        {
            texture.mainTexture = null;
        }

        // Texture references are dropped first, so these widgets no longer hold the loaded
        // textures when UnloadResources runs.
        MonoSingleton<Global>.Inst.UnloadResources();
    }

    private void HideTipText()
    {
        _LabelContent.text = string.Empty;
    }

    private bool IsCharacterShowing()
    {
        foreach(UITexture texture in _arrTextureCharacter)
        {
            if (texture.mainTexture != null)
                return true;
        }


        return false;
    }

    private bool IsTipTextShowing()
    {
        return string.IsNullOrEmpty( _LabelContent.text ) == false;
    }


    void OnDisable()
    {
        HideAllCharacter();
        HideTipText();
        // Clearing the label lets Show set a fresh status text; a track load with a count other
        // than 0, 1 or 2 leaves it empty.
        _LabelProgressBar.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
        _fElapsedTime += Time.deltaTime;
        _fProgressElapsedTime += Time.deltaTime;

        // Feeding the setter every frame is what detects a step change and restarts the step
        // timer.
        _nCurLoadNumber = MonoSingleton<Global>.Inst.SceneControl.m_nCurLoadNumber;
        

        if(_sliderLoading == null)
        {
            Debug.LogError("_sliderLoading is null!");
            return;
        }

        if (_LoadingType == GlobalCamera.LoadingType.RaceTrack_Exit)
        {
            _sliderLoading.value = RACE_EXIT_PROGRESS_BAR_SPEED * _fElapsedTime;
        }
        else if (_LoadingType == GlobalCamera.LoadingType.RaceTrack ||
                 _LoadingType == GlobalCamera.LoadingType.RaceTrack_Change)
        {
            if(MonoSingleton<Global>.Inst.SceneControl.m_nTotalLoadNumber == 0)
            {
                // Before the controller reports a total, the bar creeps toward 0.5 and stops
                // there, reaching it after 10 seconds.
                _sliderLoading.value = Mathf.Min(_arrProgressRatio[1], _fProgressElapsedTime * RACE_PROGRESS_BAR_SPEED);
            }
            else
            {
                // Example: load number 3, one second into the step, gives min(0.6, 0.5 + 0.05) =
                // 0.55; from two seconds on it stays at 0.6.
                if (MonoSingleton<Global>.Inst.SceneControl.m_nCurLoadNumber < _arrProgressRatio.Length)
                {
                    _sliderLoading.value =
                        Mathf.Min(_arrProgressRatio[MonoSingleton<Global>.Inst.SceneControl.m_nCurLoadNumber],
                            _arrProgressRatio[MonoSingleton<Global>.Inst.SceneControl.m_nCurLoadNumber - 1] + _fProgressElapsedTime * RACE_PROGRESS_BAR_SPEED);
                }
                else
                {
                    _sliderLoading.value = 1.0f;
                }
            }
        }
        
    }

    public void Show(GlobalCamera.LoadingType loadingType)
    {
        _LoadingType = loadingType;

        if (loadingType == GlobalCamera.LoadingType.RaceTrack || 
            loadingType == GlobalCamera.LoadingType.RaceTrack_Change)
        {
            // Load counts 0 and 1 share the first status text and force the label to refresh,
            // count 2 shows the second, and any other count keeps the current text.
            if (MonoSingleton<Global>.Inst.SceneControl.m_nLoadCount == 0 ||
                MonoSingleton<Global>.Inst.SceneControl.m_nLoadCount == 1)
            {
                _LabelProgressBar.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Finding_Seat1");
                _LabelProgressBar.MarkAsChanged();
            }
            else if (MonoSingleton<Global>.Inst.SceneControl.m_nLoadCount == 2)
            {
                _LabelProgressBar.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Finding_Seat2");
            }

            
        }
        else if (loadingType == GlobalCamera.LoadingType.RaceTrack_Exit)
        {
            _LabelProgressBar.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Finding_Seat3");
        }

        // Both timers restart here, so the fill starts from zero on every Show, even when the
        // object is already active.
        _fElapsedTime = 0.0f;
        _fProgressElapsedTime = 0.0f;
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
