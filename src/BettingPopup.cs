/*
 * Runs the betting popup. The player picks a bet type and horse numbers through a toggle manager,
 * sets a ticket count with plus/minus, hold-to-repeat and quick-add buttons, and sends the bet.
 * Create keeps one instance in a static field, and Destroy or OnDestroy clears it. SetEnv must run
 * after Create: it loads the previous count, bet type and horses, reads the odds and fills the
 * labels. Most count edits end in UpdateBetTicketCountText, which keeps the count between the
 * channel minimum and the race's remaining limit and sets the button states. Coin, ticket, odds
 * and channel changes arrive through delegates registered in OnEnable.
 */
using UnityEngine;


/// <summary>
/// 베팅 팝업
/// </summary>
public class BettingPopup : PopupBase
{
    #region Variable
    /// <summary>
    /// Values index into _aniTicket: 0 plays for a single-ticket add, 1 for larger adds and 2 for
    /// Max, so _aniTicket needs at least three entries.
    /// </summary>
    private enum ENUM_ANI_TICKET
    {
        TICKET_1 = 0,
        TICKET_MANY,
        TICKET_MAX
    };

    [SerializeField]
    private BetHorseNumberToggleManager     toggleManger;       // Toggle에 대한 정보가 담겨있는 컴포넌트
    [SerializeField]
    private UILabel                         labelBetTicketCount;    // 베팅 티켓 갯수
    [SerializeField]
    private UILabel                         labelMyTicketCount;     // 가지고 있는 티켓 갯수
    [SerializeField]
    private UILabel                         labelMyGoldCount;     // 자신의 Gold
    [SerializeField]
    private UILabel                         labelOdds;              // 배당율
    [SerializeField]
    private UILabel                         labelExpectedAddG;      // 추가 예상되는 Odd
    [SerializeField]
    private UIBettingPopupList              PopupListBetType;       // 베팅타입을 선택하기 위한 리스트 팝업
    [SerializeField]
    private UILabel                         labelTitle;             // 타이틀 레이블
    [SerializeField]
    private BetSideMenu                     betSideButtons;         // 사이드 메뉴     
    [SerializeField]
    private UISprite                        spBetIcon;              // 아이콘
    [SerializeField]
    private UILabel                         _labelExplain;          // 티켓 구매설명
    [SerializeField]
    private Animation[]                     _aniTicket;             // 티켓 애니메이션
    [SerializeField]
    private GameObject _goBtnPlus;
    [SerializeField]
    private GameObject _goBtnPlus_Dim;
    [SerializeField]
    private GameObject _goBtnMinus;
    [SerializeField]
    private GameObject _goBtnMinus_Dim;
    [SerializeField]
    private UIButton[]                      betTicketButton;        // 버튼
    [SerializeField]
    private UILabel[]                       betTicketButtonText;    // 버튼 텍스트
    /// <summary>
    /// Tickets the player owns, refreshed from GlobalData by UpdateUserHorseTicket; it does not
    /// include gold that could be converted.
    /// </summary>
    private long _llMyTicketCount = 0L;
    /// <summary>
    /// Count carried over from the last bet through SetEnv. It is shown faded as a suggestion until
    /// the player edits the count, and OnClickBetting falls back to it when the count is zero.
    /// </summary>
    private long _llPreBetTicketCount = 0L;     // 이전 베팅한 티켓
    /// <summary>
    /// Count the player is building; OnClickBetting sends it.
    /// </summary>
    private long _llBetTicketCount = 0L;
    /// <summary>
    /// Raw odds value read from the race sync arrays by SetDistributionRatio; UpdateOdds scales it
    /// down by 100 for display.
    /// </summary>
    private long _llOdds = 0L;                  // 배당율
    /// <summary>
    /// Set by GetAvailableBetCount when the channel cap cut the count, and by the race-limit popup;
    /// OnTicketAdd reads it to pick which popup to show.
    /// </summary>
    private bool _bIsLimitBetting = false;      // 티켓 최대 베팅 인지 
    private bool _bAutoBetting = false;
    private bool _bQuickBetting = false;
    /// <summary>
    /// Minimum count per channel level, row index = level - 1; OnEnable only checks whether it
    /// equals 1.
    /// </summary>
    private long[] llMinTicketCount = new long[] { 1, 10, 50 };
    /// <summary>
    /// One row per channel level (index = level - 1), one column per quick-add button. Column 0 is
    /// also the minimum bet used by IsEnableMinus, CheckBetting and the first-open clamp. Example,
    /// level 2: buttons read +10, +25, +100, +250 and the minimum is 10.
    /// </summary>
    private long[,] _nTicketCount = new long[,]
    {
        { 1,    5,  10,  25 },
        { 10,   25, 100, 250 },
        { 50,  100, 250, 1000 },
    };
    #endregion
    #region Instance
    protected static BettingPopup s_instance = null;
    
    public static BettingPopup Inst
    {
        get
        {
            return BettingPopup.s_instance;
        }
    }

    /// <summary>
    /// Builds the popup once and stores it for Inst. A second call while one exists fails the
    /// assert test and hands back the existing instance instead of making another.
    /// </summary>
    public static BettingPopup Create()
    {
        if (null == BettingPopup.s_instance)
        {
            // Instantiates the prefab under the UI root and keeps the component as the single
            // instance.
            BettingPopup.s_instance = MibeRel.Instantiate_UIRoot<BettingPopup>("Prefabs/Popups/BettingPopup");
        }
        else
        {
            //두개이상 InGame팝업을 만드는 것은 용납되지 않는다.
            CAssert.Test(false);
        }

        return BettingPopup.s_instance;
    }

    /// <summary>
    /// Destroys the tracked popup's GameObject and clears the static field, so a later Create
    /// builds a fresh one.
    /// </summary>
    public static void Destroy()
    {
        if (null != BettingPopup.s_instance)
        {
            UnityEngine.Object.Destroy(BettingPopup.s_instance.gameObject);
            BettingPopup.s_instance = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Casting both sides to UnityEngine.Object uses Unity's equality. The static is cleared
        // only when the object being destroyed is the tracked instance; destroying any other copy
        // leaves it in place.
        if ((Object)this == (Object)BettingPopup.s_instance)
        {
            BettingPopup.s_instance = null;
        }
    }
    #endregion
    /// <summary>
    /// Fills the bet-type list with localized names in _strBetTypeNames order. SetEnv and
    /// OnChangeBetType map list positions 0 to 4 to odd/even, high/low, win, show and quinella, so
    /// they rely on this order.
    /// </summary>
    private void Start()
    {
        // 베팅타입 입력
        PopupListBetType.items.Clear();
        for (int i = 0; i < Singleton<GlobalData>.Inst._strBetTypeNames.Length; ++i)
            PopupListBetType.items.Add(MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNames[i]));
    }

    // 티겟 버튼 텍스트 초기화
    private void SetBetTicketButton()
    {
        // These three arrays are indexed by channel level - 1, so entry 0 is the first level
        // (Amateur), then Pro, then Master.
        string[] strChannelLevelText = { MonoSingleton<Global>.Inst.GetLocalizationValue("Amateur"), MonoSingleton<Global>.Inst.GetLocalizationValue("Pro"), MonoSingleton<Global>.Inst.GetLocalizationValue("Master") };
        string[] strChannelLevelBtn = new string[] { "Popup_Btn_betA(9.0)(9.0)", "Popup_Btn_betP(9.0)(9.0)", "Popup_Btn_betM(9.0)(9.0)" };
        Color[] color = new Color[]{
            new Color(0.290196f, 0.168627f, 0.145098f),
            new Color(0, 0.180392f, 0.360784f),
            new Color(0.560784f, 0.223529f, 0),
        };

        // Turns the 1-based channel level into a row index; a level outside 1 to 3 would fall
        // outside these arrays and _nTicketCount.
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;

        // Each button takes its sprite and text colour from the channel and its amount from the
        // matching column. betTicketButtonText must have at least as many entries as
        // betTicketButton, and _nTicketCount has four columns.
        for (int i = 0; i < betTicketButton.Length; ++i )
        {
            betTicketButton[i].normalSprite = strChannelLevelBtn[nChanelLevel];
            betTicketButtonText[i].color = color[nChanelLevel];
            betTicketButtonText[i].text = string.Format("+{0}", _nTicketCount[nChanelLevel, i]);
        }
        string strNotice = MonoSingleton<Global>.Inst.GetLocalizationValue("Sheets");
        // Builds the purchase explanation as channel name, count caption, then minimum~maximum
        // with thousands separators. Example, level 2: the name "Pro", the caption, then "10" and
        // the cap from Defines.nMaxTicketCount, each followed by the localized "Sheets" word.
        _labelExplain.text = string.Format("{0} {1} {2:#,##0}{3}~{4:#,##0}{5}",
            strChannelLevelText[nChanelLevel],
            MonoSingleton<Global>.Inst.GetLocalizationValue("BettingTicketCount"),
            _nTicketCount[nChanelLevel, 0], strNotice,
            Defines.nMaxTicketCount[nChanelLevel], strNotice);
    }

    // 각 게임이 활성화 되면, 게임 업데이트 Delegate 요청
    protected override void OnEnable()
    {
        // Registers the update handlers only for a logged-in user; OnDisable removes the same
        // four.
        if (MonoSingleton<Global>.Inst.IsLogined())
        {
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.GCoin, UpdateUserGCoin);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.HorseTicket, UpdateUserHorseTicket);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RaceSyncInfo, UpdateDistributeOdds);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.ChangeChannelLevel, UpdateChangeChannelLevel);

            // Runs both handlers once so the labels and ticket buttons are correct before any
            // pushed update arrives.
            UpdateUserGCoin();
            UpdateChangeChannelLevel();
        }

        // bShow is never set to true here, so plus starts dimmed. Minus starts active only on the
        // channel whose minimum is 1. The logged-in pass at the end of this method overwrites
        // both.
        bool bShow = false, bTicket = false;
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        if (llMinTicketCount[nChanelLevel] == 1)
        {
            bShow = false;
            bTicket = true;
        }
        _goBtnPlus.SetActive(bShow);
        _goBtnPlus_Dim.SetActive(!bShow);
        _goBtnMinus.SetActive(bTicket);
        _goBtnMinus_Dim.SetActive(!bTicket);

        if (MonoSingleton<Global>.Inst.IsTutorial()) MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);

        // Hides every ticket animation so nothing left over from a previous opening stays visible.
        for (int i = 0; i < _aniTicket.Length; ++i ) _aniTicket[i].gameObject.SetActive(false);

        if (MonoSingleton<Global>.Inst.IsLogined())
        {
                // First-open pass: offers the previous bet count faded and dims both buttons.
                UpdateBetTicketCountText(true);
        }
    }

    // 각 게임이 Off 되면, 업데이트 끄기
    protected override void OnDisable()
    {
        // Global may already be destroyed during teardown; the delegates are then removed only
        // when it still exists.
        if ((bool)MonoSingleton<Global>.GetInstance())
        {
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, UpdateUserGCoin);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.HorseTicket, UpdateUserHorseTicket);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RaceSyncInfo, UpdateDistributeOdds);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.ChangeChannelLevel, UpdateChangeChannelLevel);
        }
        // Closes any message boxes this popup opened, such as limit or shortage notices.
        PopupManager.RemoveAllMsgBoxes();

        // Quick betting was flagged in SetEnv; closing the popup then reports that action for the
        // rookie mission check.
        if (_bQuickBetting)
        {
            Singleton<RookieMissionManager>.Inst.CheckRookieMissionSend(ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_QUICK_BETTING);
        }
    }

    // 채널 레벨 변경
    private void UpdateChangeChannelLevel()
    {
        SetBetTicketButton();
    }

    /// <summary>
    /// 베팅 가능한 티켓 갯수를 Update한다.
    /// </summary>
    private void UpdateBetTicketCountText(bool bFirst)
    {
        // Refreshes the odds label and the ticket and gold labels but not the expected gain, which
        // this method writes itself below.
        float fOdds = UpdateOdds(true, false);

        bool bShowBtnPlus = true; // 더하기 버튼 활성화 여부 
        bool bShowBtnMinus = true; // 빼기 버튼 활성화 여부 
        bool bPreBetCount = false; // 이전에 베팅한 티켓 갯수 유무
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        long llMinBetCount = 0L, llMaxBetCount = 0L;

        // Only on first open: the previous count is clamped and shown as a faded suggestion
        // instead of the live count.
        if (bFirst)
        {
            // The suggestion cannot exceed what the player can afford now; example: previous 30,
            // affordable 20 gives 20.
            if (GetAvailableBetCount() <= _llPreBetTicketCount)
                _llPreBetTicketCount = GetAvailableBetCount();

            // 이전에 베팅한 티켓값과 변경된 보유 티켓의 갯수가 최대, 최소 값을 벗어나는 경우
            if (_llPreBetTicketCount != 0 && IsEnablePlus(_llPreBetTicketCount, out llMaxBetCount) == false) _llPreBetTicketCount = llMaxBetCount;
            // A suggestion below the channel minimum is dropped; example: level 3 minimum is 50,
            // so a previous 40 becomes 0.
            if (_llPreBetTicketCount < _nTicketCount[nChanelLevel, 0]) _llPreBetTicketCount = 0;

            if (_llPreBetTicketCount != 0)
            {
                // Expected gain = count × (long)(odds × 1000). Example: odds 2.5 and 4 tickets
                // give 4 × 2500 = 10,000.
                labelExpectedAddG.text = string.Format("{0:n0}", (_llPreBetTicketCount * (long)(fOdds * 1000f)));
                labelBetTicketCount.text = string.Format("{0:n0}", _llPreBetTicketCount);
                // The low alpha marks the shown count as a suggestion rather than a chosen amount.
                labelBetTicketCount.alpha = 0.2f;
                bPreBetCount = true;
            }

            // Both buttons start dimmed on the first pass. The editing branch below can only turn
            // them off, not back on.
            bShowBtnPlus = bShowBtnMinus = false;
        }

        // Runs on every pass: a suggestion outside the range from the channel minimum to the
        // race's remaining tickets is cleared, for example after the remaining limit dropped.
        if (_llPreBetTicketCount != 0)
        {
            long llMinCheck = _nTicketCount[nChanelLevel, 0];
            long llMaxCheck = Singleton<GlobalData>.Inst._llRemainTicketCountCurRace;
            if (_llPreBetTicketCount < llMinCheck || _llPreBetTicketCount > llMaxCheck)
                _llPreBetTicketCount = 0;
        }

        // Editing pass: shows the live count at full alpha. The suggestion is cleared so later
        // passes and OnClickBetting use the edited count.
        if (bPreBetCount == false)
        {
            if (_llBetTicketCount == 0)
                bShowBtnPlus = bShowBtnMinus = false;
            else
            {
                // 빼기 버튼 활성, 비활성화
                if (IsEnableMinus(_llBetTicketCount, out llMinBetCount) == false)
                    bShowBtnMinus = false;

                // 더하기 버튼 활성, 비활성화화
                if (IsEnablePlus(_llBetTicketCount, out llMaxBetCount) == false)
                {
                    // Clamps the count to the race's remaining tickets and dims plus. Example:
                    // remaining 40 and count 40 gives false, so the count stays 40 and plus is
                    // dimmed.
                    _llBetTicketCount = llMaxBetCount;
                    bShowBtnPlus = false;
                }
            }

            _llPreBetTicketCount = 0;

            labelExpectedAddG.text = string.Format("{0:n0}", (_llBetTicketCount * (long)(fOdds * 1000f)));
            labelBetTicketCount.text = string.Format("{0:n0}", _llBetTicketCount);
            labelBetTicketCount.alpha = 1.0f;
        }

        // Each active button object is paired with its dimmed object, which is always set to the
        // opposite state.
        _goBtnPlus.SetActive(bShowBtnPlus);
        _goBtnPlus_Dim.SetActive(!bShowBtnPlus);
        _goBtnMinus.SetActive(bShowBtnMinus);
        _goBtnMinus_Dim.SetActive(!bShowBtnMinus);
    }

    // 만약 최솟값을 벗어났다면 fasle, 정상이면 true
    private bool IsEnableMinus(long nBetCount, out long llMinBetCount)
    {
        // Returns false when the count is at or below the channel minimum, which dims minus.
        // Example: level 3 minimum is 50, so a count of 50 gives false.
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        llMinBetCount = _nTicketCount[nChanelLevel, 0];

        if (llMinBetCount >= nBetCount) return false;

        return true;
    }

    // 만약 최대값을 벗어났다면 fasle, 정상이면 true
    private bool IsEnablePlus(long nBetCount, out long llMaxBetCount)
    {
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        // The upper bound is the remaining tickets allowed for the current race. It returns false
        // once the count reaches it, and hands the bound back for clamping.
        llMaxBetCount = Singleton<GlobalData>.Inst._llRemainTicketCountCurRace;

        if (llMaxBetCount <= nBetCount) return false;

        return true;
    }

    /// <summary>
    /// 베팅을 한 후 배당율을 구한다.
    /// </summary>
    public float UpdateOdds(bool bOdds, bool bExpectedAdd)
    {
        // Refreshes the owned-ticket and gold labels first, so every odds refresh also shows the
        // current cost of the count.
        UpdateUserHorseTicket();

        long _temp = _llOdds;
        // Two-step scaling with integer division first: raw 259 becomes 25 and then 2.5, so the
        // last raw digit is dropped.
        _temp = _temp / 10L;
        float ODDS = (float)_temp / 10.0f;
        if (bOdds)
        {
            labelOdds.text = string.Format("x {0}", ODDS.ToString("N1"));
        }
        if (bExpectedAdd)
        {
            // The expected gain follows the faded suggestion while one is shown, otherwise the
            // live count.
            if (_llPreBetTicketCount != 0)
                labelExpectedAddG.text = string.Format("{0:n0}", (_llPreBetTicketCount * (long)(ODDS * 1000)));
            else
            labelExpectedAddG.text = string.Format("{0:n0}", (_llBetTicketCount * (long)(ODDS * 1000)));
        }
        return ODDS;
    }

    /// <summary>
    /// Hold-to-repeat state: -1 means no button is held, otherwise seconds held.
    /// _fUpdatePressedTime is the held time at which the next step fires, and _fUpdatePressedTerm
    /// is the gap to the step after it.
    /// </summary>
    private float _fPressed = -1f;
    private float _fUpdatePressedTime = 0f;
    private float _fUpdatePressedTerm = 0f;

    [SerializeField]
    private UIButton btnMinus;

    [SerializeField]
    private UIButton btnPlus;

    /// <summary>
    /// While minus or plus is held, steps the count on the timer from UpdateCheckPressed. Holding
    /// stops at zero or at the affordable count.
    /// </summary>
    void Update()
    {
        if (0f <= _fPressed)
        {
            if (btnMinus.state == UIButtonColor.State.Pressed)
            {
                if (0 < _llBetTicketCount)
                {
                    if (UpdateCheckPressed())
                    {
                        _llBetTicketCount--;
                        UpdateBetTicketCountText(false);
                    }
                }
                else
                    SetPressed(false);
            }
            else if (btnPlus.state == UIButtonColor.State.Pressed)
            {
                if (_llBetTicketCount < GetAvailableBetCount())
                {
                    if (UpdateCheckPressed())
                    {
                        _llBetTicketCount++;
                        UpdateBetTicketCountText(false);
                    }
                }
                else
                    SetPressed(false);
            }
        }
    }
    /// <summary>
    /// Timer trace: SetPressed(true) sets term 0.7, next 0.7 and held 0. The first step fires once
    /// held passes 0.7 s. Term then becomes 0.12 and next becomes 0.82, so steps repeat about every
    /// 0.12 s.
    /// </summary>
    private bool UpdateCheckPressed()
    {
        _fPressed += Time.deltaTime;
        if (_fUpdatePressedTime < _fPressed)
        {
            // After the first step the long initial delay switches to the short repeat gap.
            if (0.01f < _fUpdatePressedTerm)
                _fUpdatePressedTerm = 0.12f;
            _fUpdatePressedTime += _fUpdatePressedTerm;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows owned tickets minus the count being built. Tickets beyond those owned are charged to
    /// gold at 1000 each.
    /// </summary>
    private void UpdateUserHorseTicket()
    {
        if (null != Singleton<GlobalData>.Inst._myInfo)
            _llMyTicketCount = (int)Singleton<GlobalData>.Inst.GetMyTicketCount();

        long llMyTicketCount = _llMyTicketCount - _llBetTicketCount;
        long gCount = Singleton<GlobalData>.Inst.GetMyGCoinCount();
        if (llMyTicketCount < 0L)
        {
            labelMyTicketCount.text = "0";
            
            // Example: 3 owned tickets, a count of 5 and 10,000 gold show 0 tickets and 8,000
            // gold.
            gCount = Singleton<GlobalData>.Inst.GetMyGCoinCount() - (_llBetTicketCount - _llMyTicketCount) * 1000L;
        }
        else
            labelMyTicketCount.text = string.Format("{0:n0}", llMyTicketCount);

        string strCount = string.Format("{0:n0}", gCount);
        // The last three characters of the formatted number are wrapped in an NGUI colour tag.
        // Example: "12,345" becomes "12," followed by the tagged "345".
        if (strCount.Length <= 3)
            labelMyGoldCount.text = string.Format("[8799e0]{0}[-]", strCount);
        else
        {
            string strPartial = strCount.Substring(strCount.Length - 3);
            string strRemain = strCount.Substring(0, strCount.Length - 3);

            labelMyGoldCount.text = string.Format("{0}[8799e0]{1}[-]", strRemain, strPartial);
        }
    }

    /// <summary>
    /// 배팅 타입에 따른 배당율 구하기
    /// </summary>
    private void UpdateDistributeOdds()
    {
        // On a race sync update, re-reads the odds for the current selection and refreshes both
        // the odds and the expected gain.
        SetDistributionRatio();
        UpdateOdds(true, true);
    }

    // Gcoin Update
    private void UpdateUserGCoin()
    {
    }


    /// <summary>
    /// 설정한 베팅 전 정보들을 설정한다.
    /// </summary>
    public void SetEnv(ENUM_BETTING_TYPE eBetType, int nBetHorse1, int nBetHorse2, long llPreBetCount, bool bAutoBetting, bool bQuickBetting)
    {
        // The previous count must be stored before the final UpdateBetTicketCountText(true), which
        // offers it as the faded suggestion.
        _llPreBetTicketCount = llPreBetCount;
        betSideButtons.ShowShop(false);

        _bAutoBetting = bAutoBetting;
        _bQuickBetting = bQuickBetting;

        if (bAutoBetting)
        {
            labelTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("AutomaticBetting");
            spBetIcon.spriteName = "Popup_Icon_Auto";
        }
        else
        {
            labelTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Betting");
            spBetIcon.spriteName = "Popup_Icon_Betting";
        }
        spBetIcon.MakePixelPerfect();

        toggleManger.SetHorseNumberToggle(gameObject, eBetType, nBetHorse1, nBetHorse2);
        // OnChangeBetType returns early once while this flag is set. If setting the list value
        // below triggers it, the horses just set are not reset.
        _bSetPopupBetType = true;
        // Maps the bet type to its list position in Start's order; types not listed fall back to
        // position 0.
        int nIndex = 0;
        if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
            nIndex = 0;
        else if (eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
            nIndex = 1;
        else if (eBetType == ENUM_BETTING_TYPE.BT_WIN)
            nIndex = 2;
        else if (eBetType == ENUM_BETTING_TYPE.BT_SHOW)
            nIndex = 3;
        else if (eBetType == ENUM_BETTING_TYPE.BT_QUINELLA)
            nIndex = 4;
        _bSetPopupBetType = true;
        PopupListBetType.value = MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNames[nIndex]);

        // The live count starts at zero, so the first-open pass shows only the suggestion.
        _llBetTicketCount = 0;

        SetDistributionRatio();
        UpdateBetTicketCountText(true);
    }


    /// <summary>
    /// Pressing arms the repeat timer with a 0.7 s first delay; releasing sets the idle marker -1,
    /// which Update checks.
    /// </summary>
    private void SetPressed(bool bPressed)
    {
        if (bPressed)
        {
            _fUpdatePressedTerm = 0.7f;
            _fUpdatePressedTime = _fUpdatePressedTerm;
            _fPressed = 0f;
        }
        else
        {
            _fPressed = -1f;
        }
    }

    /// <summary>
    /// Closes without betting.
    /// </summary>
    public void OnClickOK()
    {
        Destroy();
    }


    /// <summary>
    /// 낮은 배당율 조합 베팅
    /// Stick 를 누르면, 베팅하는 베팅하는 함수를 호출한다.
    /// </summary>
    void AutoBetRate( ENUM_BETTING_TYPE nBetType)
    {
        // Lets BettingMain pick the low-odds combination for the type. An index of -1 means none
        // was found, and the toggles stay unchanged.
        if( null == BettingMain.Inst ) return;

        BettingMain.Inst.GetAutoBettingHorseNum( nBetType );

        int nIndex = BettingMain.Inst.GetIndexAutoBet();
        if ( -1 == nIndex )  return;

        ENUM_BETTING_TYPE eBetType = (ENUM_BETTING_TYPE)BettingMain.Inst.vecAutoBetLowRate[ nIndex ].nBettingType;
        int nBetHorse1 = BettingMain.Inst.vecAutoBetLowRate[ nIndex ].nHorse1;
        int nBetHorse2 = BettingMain.Inst.vecAutoBetLowRate[ nIndex ].nHorse2;

        toggleManger.SetHorseNumberToggle(gameObject, eBetType, nBetHorse1, nBetHorse2);
    }

    /// <summary>
    /// Holding only starts when there is something to subtract.
    /// </summary>
    public void OnPressMinus()
    {
        if (0 < _llBetTicketCount)
            SetPressed(true);
    }

    public void OnReleaseMinus()
    {
        SetPressed(false);
    }

    /// <summary>
    /// 베팅 티켓 수에 1을 뺀다.
    /// </summary>
    public void OnClickMinus()
    {
        // At zero with a suggestion showing, a click still runs a pass, which drops the suggestion
        // and shows the live count.
        if (0 < _llBetTicketCount)
        {
            --_llBetTicketCount;

            UpdateBetTicketCountText(false);
        }
        else if (_llPreBetTicketCount != 0)
        {
            UpdateBetTicketCountText(false);
        }
    }

    public void OnPressPlus()
    {
        // Holding plus starts only when the player can afford the channel minimum.
        if (CheckBetting())
            SetPressed(true);
    }

    private bool CheckBetting()
    {
        // 채널레벨에 따른 최소 베팅 티켓수에 걸리는지 체크
        // 티켓이 하나도 없으면
        if (Singleton<GlobalData>.Inst.GetMyTicketCount() <= 0L && Singleton<GlobalData>.Inst.GetMyGCoinCount() < 1000L)
        {
            MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);

            // 엔 메시지 팝업
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Betting_NotEnoughG"));
            msgBox.SetButtonType(1);
            msgBox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Shop"));
            msgBox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_Close"));
            msgBox.InstantShow();
            msgBox.YESBtnDelegate += OnGoToShop;

            return false;
        }

        // Gold converts at 1000 per ticket. Example: 3 tickets and 12,500 gold give 15.
        long nMyTickets = Singleton<GlobalData>.Inst.GetMyTicketCount() + Singleton<GlobalData>.Inst.GetMyGCoinCount() / 1000L;
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;

        // Below the channel minimum the check fails with no message.
        if (nMyTickets < _nTicketCount[nChanelLevel, 0]) return false;

        return true;
    }
    
    private void OnGoToShop()
    {
        MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Main);
    }

    public void OnReleasePlus()
    {
        SetPressed(false);
    }

    /// <summary>
    /// 베팅 티켓 수에 1을 더한다.
    /// </summary>
    public void OnClickPlus()
    {
        // Adds one ticket unless the affordable, capped count is reached.
        if (_llBetTicketCount < GetAvailableBetCount())
        {
            _llBetTicketCount++;

            UpdateBetTicketCountText(false);
        }
    }

    /// <summary>
    /// 베팅 정보를 초기화한다.
    /// </summary>
    public void OnClickReset()
    {
        // Clears the live count; the pass also clears any suggestion.
        _llBetTicketCount = 0;

        UpdateBetTicketCountText(false);

        // Cleared after the pass because GetAvailableBetCount, called inside it, can set the flag
        // again.
        _bIsLimitBetting = false;
    }

    public void OnTutorialTicketAdd(int nBetTicketCount)
    {
        OnTicketAdd(nBetTicketCount);
    }

    /// <summary>
    /// Quick-add handler; the button's own label decides the amount.
    /// </summary>
    public void OnClickBetTickets(UILabel labelTicketButton)
    {
        // 튜토리얼이면 티켓 수 계산 다르게(보유 티켓 상한 깸)
        if (MonoSingleton<Global>.Inst.IsTutorial())
        {
            // In the tutorial only the exact labels "+10" and "+100" add tickets, with no
            // affordability check, and every click advances the tutorial.
            if ("+10" == labelTicketButton.text)
            {
                OnTicketAdd(10);
            }
            else if ("+100" == labelTicketButton.text)
            {
                OnTicketAdd(100);
            }
            MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);

            return;
        }

        // 베팅가능 체크
        if (CheckBetting() == false) return;

        MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTTICKET);

        // "Max" sets the count to the affordable, capped amount, and OnTicketMaxBetting then
        // applies the race limit.
        if ("Max" == labelTicketButton.text)
        {
            _llBetTicketCount = GetAvailableBetCount();
            OnTicketMaxBetting();
        }
        else
        {
            // Strips every non-digit, so "+250" becomes 250. A label with no digits leaves an
            // empty string, which int.Parse rejects with an exception.
            string strAdd = System.Text.RegularExpressions.Regex.Replace(labelTicketButton.text, @"\D", string.Empty);
            int nAdd = int.Parse(strAdd);
            OnTicketAdd(nAdd);

            // 튜토리얼이면..
            if(MonoSingleton<Global>.Inst.IsTutorial())
            {
                float fOdds = 2.0f;

                Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.llBetCount = nAdd;
                Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.fDistributionRatio = fOdds;
                Singleton<GlobalData>.Inst._bettingResult.ResultInfoOE.llEarnMoney = (long)fOdds * nAdd * 1000L;
                MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
            }
        }
    }

    // 티켓 애니메이션 재생
    private void PlayAniTicket(ENUM_ANI_TICKET aniTicket)
    {
        // Hides all ticket animations first so only the chosen one plays.
        for (int i = 0; i < _aniTicket.Length; ++i ) _aniTicket[i].gameObject.SetActive(false);
        _aniTicket[(int)aniTicket].gameObject.SetActive(true);
    }

    /// <summary>
    /// 티켓 최대 베팅
    /// </summary>
    void OnTicketMaxBetting()
    {
        // Above the race's remaining tickets, the count is clamped and the limit message is shown
        // before the pass.
        if (_llBetTicketCount > Singleton<GlobalData>.Inst._llRemainTicketCountCurRace)
        {
            TicketBettingLimitSameRacePopup();
        }
        PlayAniTicket(ENUM_ANI_TICKET.TICKET_MAX);
        UpdateBetTicketCountText(false);
    }


    /// <summary>
    /// 티켓을 누르면 수만큼 추가하고, 레이블의 텍스트에 적는다.
    /// </summary>
    private void OnTicketAdd(int nAdd)
    {
        // Tutorial adds skip every limit and popup.
        if (MonoSingleton<Global>.Inst.IsTutorial())
        {
            // 애니메이션 재생
            if (1 == nAdd) PlayAniTicket(ENUM_ANI_TICKET.TICKET_1);
            else PlayAniTicket(ENUM_ANI_TICKET.TICKET_MANY);

            _llBetTicketCount += nAdd;
            UpdateBetTicketCountText(false);
            return;
        }

        // GetAvailableBetCount resets and may set _bIsLimitBetting, so the else-if below reads the
        // result of this call. Example: cap 1000, count 990, add 25 gives 1015 > 1000, so the
        // limit branch runs.
        if (GetAvailableBetCount() >= (_llBetTicketCount + nAdd))
        {
            _llBetTicketCount += nAdd;

            // Fits what the player can pay but exceeds this race's limit: the count is clamped to
            // the limit with a notice.
            if (_llBetTicketCount > Singleton<GlobalData>.Inst._llRemainTicketCountCurRace)
            {
                TicketBettingLimitSameRacePopup();
            }
            UpdateBetTicketCountText(false);
            // 애니메이션 재생
            if (1 == nAdd) PlayAniTicket(ENUM_ANI_TICKET.TICKET_1);
            else PlayAniTicket(ENUM_ANI_TICKET.TICKET_MANY);
        }
        else if (_bIsLimitBetting)
        {
            // Capped by the channel: the race-limit notice is shown if the total reaches the race
            // limit, otherwise the shortage notice.
            if ((_llBetTicketCount + nAdd) >= Singleton<GlobalData>.Inst._llRemainTicketCountCurRace)
                TicketBettingLimitSameRacePopup();
            else
                LackTicketAutoUsePopup();
            UpdateBetTicketCountText(false);
        }
        else
            LackTicketAutoUsePopup();
    }

    // 티켓이 부족하니 티켓GCOIN 으로 변경 할 것입니까?
    private void LackTicketAutoUsePopup()
    {
        // Picks the count quoted in the shortage message from three cases. Afterward the count is
        // always set to the affordable amount.
        if (_llMyTicketCount > Singleton<GlobalData>.Inst._llRemainTicketCountCurRace)
            _llBetTicketCount = Singleton<GlobalData>.Inst._llRemainTicketCountCurRace;
        else if (GetAvailableBetCount() > Singleton<GlobalData>.Inst._llRemainTicketCountCurRace)
            _llBetTicketCount = GetAvailableBetCount() - Singleton<GlobalData>.Inst._llRemainTicketCountCurRace;
        else
            _llBetTicketCount = GetAvailableBetCount();

        MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
        // GetStringCommaNumber takes an int, so the count is cast before formatting.
        PopupManager.CreateMsgBox(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Betting_NotEnoughTicketAutoBetting"), Singleton<GlobalData>.Inst.GetStringCommaNumber((int)_llBetTicketCount)));
        _llBetTicketCount = GetAvailableBetCount();
        UpdateBetTicketCountText(false);
    }

    // 티켓이 회차당 제한이니...VIP를 업그레이드 합시다!
    private void TicketBettingLimitSameRacePopup()
    {
        MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
        // Clamps the count to this race's remaining tickets before quoting it, and marks the state
        // as limit betting.
        _llBetTicketCount = Singleton<GlobalData>.Inst._llRemainTicketCountCurRace;
        PopupManager.CreateMsgBox(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Betting_BettingLimitExceed"), Singleton<GlobalData>.Inst.GetStringCommaNumber((int)_llBetTicketCount)));
        _bIsLimitBetting = true;
    }

    /// <summary>
    /// 베팅 타입이 바뀌면, 해당 배팅 타입의 말번호를 초기화한다.
    /// </summary>
    private bool _bSetPopupBetType = false;
    /// <summary>
    /// List change handler: maps the list position back to a bet type and re-reads the odds.
    /// </summary>
    public void OnChangeBetType()
    {
        if( _bSetPopupBetType )
        {
            _bSetPopupBetType = false;
            return;
        }

        // Finds the chosen text among the items; an unknown text gives -1 and the handler returns
        // without change.
        int nItemIndex = UIBettingPopupList.current.items.IndexOf(UIBettingPopupList.current.value);
        ENUM_BETTING_TYPE eBetType = ENUM_BETTING_TYPE._MAX_;
        if (nItemIndex == 0)
            eBetType = ENUM_BETTING_TYPE.BT_ODDEVEN;
        else if (nItemIndex == 1)
            eBetType = ENUM_BETTING_TYPE.BT_HIGHLOW;
        else if (nItemIndex == 2)
            eBetType = ENUM_BETTING_TYPE.BT_WIN;
        else if (nItemIndex == 3)
            eBetType = ENUM_BETTING_TYPE.BT_SHOW;
        else if (nItemIndex == 4)
            eBetType = ENUM_BETTING_TYPE.BT_QUINELLA;
        else
            return;

        // Auto betting fills the horses from the low-odds choice; manual betting keeps or clears
        // the current horses.
        if( _bAutoBetting )
            AutoBetRate( eBetType );
        else
            SetBetType(eBetType);

        SetDistributionRatio();
        // With a suggestion present, the first-open pass runs again so the faded count and gain
        // follow the new odds.
        if (0 < _llPreBetTicketCount)
            UpdateBetTicketCountText(true);
        else
            UpdateBetTicketCountText(false);
    }

    /// <summary>
    /// Keeps the chosen horses if the type is unchanged, otherwise resets both horse numbers to 0
    /// for the new type.
    /// </summary>
    private void SetBetType(ENUM_BETTING_TYPE eBetType)
    {
        ENUM_BETTING_TYPE eBetTypeTemp = ENUM_BETTING_TYPE.BT_UNKNOWN;
        int nBetHorse1Temp = 0, nBetHorse2Temp = 0;
        toggleManger.GetBettingInfo(ref eBetTypeTemp, ref nBetHorse1Temp, ref nBetHorse2Temp);
        if (eBetType != eBetTypeTemp)
        {
            toggleManger.SetHorseNumberToggle(gameObject, eBetType, 0, 0);
        }
        else
        {
            toggleManger.SetHorseNumberToggle(gameObject, eBetTypeTemp, nBetHorse1Temp, nBetHorse2Temp);
        }
    }

    /// <summary>
    /// 말 번호가 바뀌면, 배당율을 찾아서 화면에 뿌려준다.
    /// </summary>
    public void ChangeHorseNumber()
    {
        // Horse change: re-reads the odds, then repeats the suggestion-or-live pass as in
        // OnChangeBetType.
        SetDistributionRatio();
        if (0 < _llPreBetTicketCount)
            UpdateBetTicketCountText(true);
        else
            UpdateBetTicketCountText(false);
    }

    /// <summary>
    /// Horse numbers are 1-based, with 0 meaning not chosen, which gives odds 0. Any other type
    /// leaves _llOdds as it was.
    /// </summary>
    private void SetDistributionRatio()
    {
        ENUM_BETTING_TYPE eBetType = ENUM_BETTING_TYPE.BT_UNKNOWN;
        int nBetHorse1 = 0, nBetHorse2 = 0;
        toggleManger.GetBettingInfo(ref eBetType, ref nBetHorse1, ref nBetHorse2);

        if (eBetType == ENUM_BETTING_TYPE.BT_WIN)
        {
            if (0 == nBetHorse1)
                _llOdds = 0;
            else
                _llOdds = Singleton<GlobalData>.Inst._raceSyncInfo.array_W_BetInfo[nBetHorse1 - 1];
        }
        else if (eBetType == ENUM_BETTING_TYPE.BT_SHOW)
        {
            if (0 == nBetHorse1) 
            {
                _llOdds = 0;
            }
            else
                _llOdds = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[nBetHorse1 - 1];
        }
        else if (eBetType == ENUM_BETTING_TYPE.BT_QUINELLA)
        {
            if (0 == nBetHorse1 || 0 == nBetHorse2) 
            {
                _llOdds = 0;
            }
            else
            {
                // 0, 1 부터 시작하기 때문에 1을 빼준다.
                int nIndex = MonoSingleton<Global>.Inst.GetHorseIndex(nBetHorse1 - 1, nBetHorse2 - 1);
                // The quinella odds come from one flat array, with the pair mapped to its index by
                // GetHorseIndex.
                _llOdds = Singleton<GlobalData>.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex];
            }
        }
        else if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
        {
            if (0 == nBetHorse1) 
            {
                _llOdds = 0;
            }
            else
                _llOdds = Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[nBetHorse1 - 1];
        }
        else if (eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
        {
            if (0 == nBetHorse1) 
            {
                _llOdds = 0;
            }
            else
                _llOdds = Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[nBetHorse1 - 1];
        }
    }

    /// <summary>
    /// Checks run in order: count, bet type, first horse, then the second horse for quinella. Each
    /// failure plays an alert and shows a message without sending.
    /// </summary>
    public void OnClickBetting()
    {
        // 튜토리얼 Out!
        if (MonoSingleton<Global>.Inst.IsTutorial())
        {
            Destroy();
            return;
        }

        if (_llBetTicketCount <= 0L)
        {
            // An unedited suggestion is sent as the bet count.
            if (0L < _llPreBetTicketCount)
                _llBetTicketCount = _llPreBetTicketCount;
            else
            {
                MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
                PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_TicketSelect"));
                return;
            }
        }

        ENUM_BETTING_TYPE eBetType = ENUM_BETTING_TYPE.BT_UNKNOWN;
        int nBetHorse1 = 0, nBetHorse2 = 0;
        toggleManger.GetBettingInfo(ref eBetType, ref nBetHorse1, ref nBetHorse2);
        if (eBetType == ENUM_BETTING_TYPE.BT_NONE)
        {
            MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
            PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_BetTypeSelect"));
            return;
        }

        // Non-quinella bets carry 0 as the second horse in both the key and the packet.
        if (eBetType != ENUM_BETTING_TYPE.BT_QUINELLA)
            nBetHorse2 = 0;

        if (nBetHorse1 == 0)
        {
            MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
            PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_HorseNumSelect"));
            return;
        }

        if (eBetType == ENUM_BETTING_TYPE.BT_QUINELLA && nBetHorse2 == 0)
        {
            MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
            PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_HorseNumSelect"));
            return;
        }

        MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTBUTTON);
        // The key adds race sequence, race order, bet type, count and both horses. It is XORed
        // with the user's llCRCCode and sent with the request.
        long i64BettingkKey = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.i64RaceSeq + 
                                MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder + 
                                (int)eBetType + _llBetTicketCount + nBetHorse1 + nBetHorse2;
        long i64BettingCRC = Singleton<GlobalData>.Inst._myInfo.llCRCCode ^ i64BettingkKey;

        HorseRace_BettingInfo clBetInfo = new HorseRace_BettingInfo();
        clBetInfo.nBettingType = (int)eBetType;
        clBetInfo.llBetCount = _llBetTicketCount;
        clBetInfo.nHorse1 = nBetHorse1;
        clBetInfo.nHorse2 = nBetHorse2;

        // The count is stored in GlobalData before the request is sent.
        SavePreBetTicketCount(_llBetTicketCount);
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Betting_Req(MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.i64RaceSeq, MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder, _bAutoBetting, clBetInfo, i64BettingCRC);

        // Counts only real bets toward the bet-count logs.
        if(!MonoSingleton<Global>.Inst.IsTutorial()) SendLog();
        
        // 모든 메시지박스를 지워준다.
        PopupManager.RemoveAllMsgBoxes();
        // The popup closes right after sending, without waiting for a reply.
        Destroy();
    }

    // 이전에 베팅한 티켓갯수 저장(수정시 GlobalData의 _llPreBetTicketCount도 수정되어야함)
    private void SavePreBetTicketCount(long llBetTicketCount)
    {
        Singleton<GlobalData>.Inst._llPreBetTicketCount = llBetTicketCount;
    }

    // 베팅 로그 전송(1, 3, 10회)
    private void SendLog()
    {
        // Keeps a running bet total in PlayerPrefs as text and sends an inflow log on the 1st, 3rd
        // and 10th bet.
        string strCount = "BettingCount";
        int nCount = 0;
        string strTemp = PlayerPrefs.GetString(strCount);
        if (!string.IsNullOrEmpty(strTemp))
        {
            // int.Parse throws if the stored text is not a number.
            nCount = int.Parse(strTemp);
        }
        nCount += 1;
        PlayerPrefs.SetString(strCount, nCount.ToString());
        
        if (nCount == 1)
        {
            MonoSingleton<Global>.Inst.SendInflowLog(1, 15, string.Format("Bet_{0}", nCount), _llBetTicketCount.ToString(), 0);
        }
        else if (nCount == 3)
        {
            MonoSingleton<Global>.Inst.SendInflowLog(2, 16, string.Format("Bet_{0}", nCount), _llBetTicketCount.ToString(), 0);
        }
        else if (nCount == 10)
        {
            MonoSingleton<Global>.Inst.SendInflowLog(2, 17, string.Format("Bet_{0}", nCount), _llBetTicketCount.ToString(), 0);
        }
    }

    public void OnClickCancel()
    {
        Destroy();
    }


    public void ShowReverted()
    {
        betSideButtons.ShowShop(false);
    }


    /// <summary>
    /// Escape is ignored during the tutorial and closes the popup otherwise.
    /// </summary>
    protected override void OnReceiveEscape()
    {
        if (MonoSingleton<Global>.Inst.IsTutorial() == true) return;

        Destroy();
    }

    // 현재 내가 베팅가능한 티켓 갯수
    private long GetAvailableBetCount()
    {
        // Affordable count = tickets + gold / 1000, capped by the channel's maximum. As a side
        // effect it clears _bIsLimitBetting and sets it again only when the cap applies.
        int nChanelLevel = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        _bIsLimitBetting = false;
        long llAvailableBetCount = Singleton<GlobalData>.Inst.GetMyTicketCount() + Singleton<GlobalData>.Inst.GetMyGCoinCount() / 1000L;
        // Example: 3 tickets and 12,500 gold give 15, unchanged unless the channel cap is below
        // 15.
        if (llAvailableBetCount > Defines.nMaxTicketCount[nChanelLevel])
        {
            _bIsLimitBetting = true;
            llAvailableBetCount = Defines.nMaxTicketCount[nChanelLevel];
        }
        return llAvailableBetCount;
    }
}
