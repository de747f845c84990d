/*
 * Builds the end-of-race result screen. ShowResultBestWinner reads the race result, the betting
 * result and the odds from the Global and GlobalData singletons. It fills seven bet rows
 * (odd/even, high/low, win, three show places, quinella) with horse numbers, odds and winnings,
 * fills each row's best winner, and sums the payout into _llMoney. It then hides every row and
 * coin animator and starts PlayBestWinnerContentAni, which reveals the rows one by one and ends in
 * either the fail state or a digit-scramble count-up run by RandomText and Update, followed by a
 * coin animation chosen from channel level and payout size. _llMoney, _nChannelLevel and _nIdx
 * carry state from the data step to the animation step, so the data must be set before the
 * coroutine reads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml.Serialization;

/// <summary>
/// 베스트 위너 결과 화면 관련 클래스
/// </summary>
public class ResultBestWinner : MonoBehaviour
{
    /// <summary>
    /// Final payout shown in the total label and used to choose the result state and the coin tier;
    /// ShowResultBestWinner overwrites it with earnings plus payback plus refund before the
    /// coroutine reads it.
    /// </summary>
    public long _llMoney = 902349230;

    /// <summary>
    /// Channel level 1, 2 or 3, copied from GlobalData in ShowResultBestWinner;
    /// GetResultBestWinnerAniType uses it to pick which group of three ANI_TYPE values applies.
    /// </summary>
    public int _nChannelLevel = 1;

    /// <summary>
    /// 패널 갯수
    /// </summary>
    private const int nItemCount = 7;

    /// <summary>
    /// Coin animators for channel level 1, one per payout tier; PlayAni activates the one at _nIdx
    /// and sets an Emit bool on each of the first three, so the array needs at least three entries.
    /// </summary>
    [SerializeField]
    private Animator[] _animCoin1;

    /// <summary>
    /// Same role as _animCoin1 for channel level 2, driven by the V02 types.
    /// </summary>
    [SerializeField]
    private Animator[] _animCoin2;

    /// <summary>
    /// Same role as _animCoin1 for channel level 3, driven by the V03 types.
    /// </summary>
    [SerializeField]
    private Animator[] _animCoin3;

    /// <summary>
    /// Target digits for the count-up effect; RandomText stores them and Update writes them to
    /// _labelTotalMoney once the scramble time has passed.
    /// </summary>
    private string text;

    /// <summary>
    /// Seconds of digit scrambling, compared against Time.time minus startTime in Update.
    /// </summary>
    private float randomTime;

    /// <summary>
    /// Time.time at the moment RandomText was called.
    /// </summary>
    private float startTime;

    /// <summary>
    /// Number of random digits Update generates per frame; while it is above 0 the effect runs, and
    /// after randomTime it drops by one per frame, so the effect ends after as many extra frames as
    /// the target has digits.
    /// </summary>
    private int randomIndex;

    /// <summary>
    /// 막대 모션
    /// </summary>
    [SerializeField]
    protected Animation _aniOutBG;

    /// <summary>
    /// Result-state objects toggled so that one is active at a time: idle during the reveal, fail
    /// when the payout is 0, big success when coins play.
    /// </summary>
    [SerializeField]
    protected GameObject _ResultIdle;
    [SerializeField]
    protected GameObject _ResultBigSuccess;
    [SerializeField]
    protected GameObject _ResultSuccess;
    [SerializeField]
    protected GameObject _ResultFail;

    /// <summary>
    /// Seven row containers, hidden on reset and switched on one at a time by
    /// PlayBestWinnerContentAni in this declared order.
    /// </summary>
    [SerializeField]
    protected GameObject _ExoticOE;
    [SerializeField]
    protected GameObject _ExoticHL;
    [SerializeField]
    protected GameObject _Win;
    [SerializeField]
    protected GameObject _Show1;
    [SerializeField]
    protected GameObject _Show2;
    [SerializeField]
    protected GameObject _Show3;
    [SerializeField]
    protected GameObject _Quinnela;

    /// <summary>
    /// 전체 레이스 수익
    /// </summary>
    [SerializeField]
    protected UILabel _labelTotalMoney;

    /// <summary>
    /// 버튼
    /// </summary>
    [SerializeField]
    protected GameObject _btnViewResults;

    /// <summary>
    /// 베스트 위너 닉네임
    /// </summary>
    [SerializeField]
    protected UILabel[] _labelBestWinnerNick;

    /// <summary>
    /// 베스트 위너 G
    /// </summary>
    [SerializeField]
    protected UILabel[] _labelBestWinnerG;

    /// <summary>
    /// Ticket Odds
    /// </summary>
    [SerializeField]
    protected UILabel[] _labelOdds;

    /// <summary>
    /// Winning G
    /// </summary>
    [SerializeField]
    protected UILabel[] _labelWinningG;

    /// <summary>
    /// 짝홀 기수 표시
    /// </summary>
    [SerializeField]
    protected UISprite[] _spriteHorseIdxNumExoticOvsE;

    /// <summary>
    /// 짝홀 수집 표시
    /// </summary>
    [SerializeField]
    protected UISprite[] _spriteHorseCollecExoticOvsE;

    /// <summary>
    /// 대소 기수 표시
    /// </summary>
    [SerializeField]
    protected UISprite[] _spriteHorseIdxNumExoticHvsL;

    /// <summary>
    /// 대소 수집 표시
    /// </summary>
    [SerializeField]
    protected UISprite[] _spriteHorseCollecExoticHvsL;

    /// <summary>
    /// 단승 기수 표시
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseIdxNumWin;

    /// <summary>
    /// 단승 수집 표시
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseCollecWin;

    /// <summary>
    /// 복승 표식 (1)
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseIdxNumShow1;

    /// <summary>
    /// 복승 수집 표시 (1)
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseCollecShow1;

    /// <summary>
    /// 복승 표식 (2)
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseIdxNumShow2;

    /// <summary>
    /// 복승 수집 표시 (2)
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseCollecShow2;

    /// <summary>
    /// 복승 표식 (3)
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseIdxNumShow3;

    /// <summary>
    /// 복승 수집 표시 (3)
    /// </summary>
    [SerializeField]
    protected UISprite _spriteHorseCollecShow3;

    /// <summary>
    /// 연승 기수 표시 (복수표시 가능)
    /// </summary>
    [SerializeField]
    protected UISprite[] _horseIdxNumQuinella;

    /// <summary>
    /// 연승 수집 표시
    /// </summary>
    [SerializeField]
    protected UISprite[] _horseCollecQuinella;

    /// <summary>
    /// 막대에 표시되는 Winner 라벨
    /// </summary>
    [SerializeField]
    protected UISprite[] _spriteMyWinner;

    /// <summary>
    /// 짝홀
    /// </summary>
    [SerializeField]
    protected UILabel _labelExoticOvsE;

    /// <summary>
    /// 대소
    /// </summary>
    [SerializeField]
    protected UILabel _labelExoticHvsL;

    /// <summary>
    /// 컵 이름
    /// </summary>
    [SerializeField]
    protected UISprite _spriteCupName;

    /// <summary>
    /// Idle 전체가격
    /// </summary>
    [SerializeField]
    protected UILabel _labelIdleTotalAmount;

    /// <summary>
    /// 모든 Frame 배경색 변경을 위한 스프라이트들
    /// </summary>
    [SerializeField]
    protected UISprite[] _spriteFrame;

    /// <summary>
    /// Icon Pro, Icon Ama, Icon Elite
    /// </summary>
    [SerializeField]
    protected GameObject[] _goIconChannelLevel;

    /// <summary>
    /// 채널 레벨 보너스
    /// </summary>
    [SerializeField]
    protected GameObject _goBonus;

    /// <summary>
    /// 채널 레벨 보너스 내용
    /// </summary>
    [SerializeField]
    protected UILabel _labelBonus;

    /// <summary>
    /// 리스트내에 애니메이션 타입을 넣어두고 있다. 나중에 돈이 지급된 결과에 따라 플레이
    /// </summary>
    private List<ANI_TYPE> _listAniType = new List<ANI_TYPE>();

    /// <summary>
    /// 배당율 정보
    /// </summary>
    private long _llP1Ratio;

    /// <summary>
    /// 배당율 정보
    /// </summary>
    private long _llP2Ratio;

    /// <summary>
    /// 배당율 정보
    /// </summary>
    private long _llP3Ratio;

    int _nRepeatCount;

    /// <summary>
    /// While true, PlayBestWinnerContentAni and PlayAni skip their sound effects; TestShowResult
    /// sets it.
    /// </summary>
    bool _bTestResultEffect;

    private const int _nMaxRepeatCount = 8;

    /// <summary>
    /// Payout tier 0, 1 or 2, set by GetResultBestWinnerAniType and read by PlayAni to pick the
    /// coin animator, so the type must be chosen before PlayAni runs.
    /// </summary>
    private int _nIdx;

    /// <summary>
    /// Coin animation variants: the V0n prefix is the channel level group and the _0n suffix the
    /// payout tier. PlayAni matches the prefix as text and builds the animator parameter "Emit "
    /// plus the member name, so renaming a member changes the parameter it drives.
    /// </summary>
    public enum ANI_TYPE
    {
        V01_01,
        V01_02,
        V01_03,

        V02_01,
        V02_02,
        V02_03,

        V03_01,
        V03_02,
        V03_03
    }

    /// <summary>
    /// Digit pool for GetRandChar; because it holds only digits, each scrambled string parses with
    /// Convert.ToInt64 in Update.
    /// </summary>
    const string randamText = "1234567890";

    /// <summary>
    /// Refreshes frame sprites, icons and bonus each time the object is enabled, then hides the
    /// booking button of a LobbyRaceInfo in the scene if one is found.
    /// </summary>
    void OnEnable()
    {
        //00169: - 만약 Channel Lvl 이 변경되었다면 프레임 색상 변경
        UpdateChangeChannelLevel();

        // 호출해 주는 중간에 개인 정보 보기 버튼 사라지도록 MyRaceInfo 하위의 버튼 비활성화 시키자!! 만만한게 Link_M_RaceInfoBookingBtn 게임 오브젝트.. 이걸 숨기자.
        LobbyRaceInfo goRaceInfo = FindObjectOfType<LobbyRaceInfo>();
        if (goRaceInfo != null)
            goRaceInfo.ShowBookingButton(false);
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Maps GlobalData's channel level 1..3 to index 0..2 and applies it to every frame sprite, the
    /// channel icons and the bonus label; a level outside 1..3 makes the array lookups throw.
    /// </summary>
    private void UpdateChangeChannelLevel()
    {
        // ChangeChannelLevel 일때
        string[] strSprName = new string[] { "skin_screen_frame_ama(90.70)(90.70)", "skin_screen_frame_pro(90.70)(90.70)", "skin_screen_frame(90.70)(90.70)" };

        //0059 LobbyInfo 할때 Channel Level을 1,2,3 으로 쓰고 있기 때문에 이에 맞춰주기 위해 -1을 해서 호환한다.
        int nIndex = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;

        // Example: level 2 gives nIndex 1, so every frame sprite takes the second name in
        // strSprName.
        for (int i = 0; i < _spriteFrame.Length; i++)
        {
            _spriteFrame[i].spriteName = strSprName[nIndex];
        }

        for (int i = 0; i < _goIconChannelLevel.Length; i++)
        {
            // Only the icon whose position equals nIndex stays active; with level 3 only icon 2 is
            // shown.
            bool bActive = (i == nIndex);
            _goIconChannelLevel[i].SetActive(bActive);
        }

        // A bonus percentage of 0 hides the bonus object; any other value, for example 15, shows
        // "15%".
        int nChannelListWinningBonus = Singleton<GlobalData>.Inst._nChannelListWinningBonus[nIndex];
        if (nChannelListWinningBonus == 0)
        {
            _goBonus.SetActive(false);
        }
        else
        {
            _goBonus.SetActive(true);
            _labelBonus.text = string.Format("{0}%", nChannelListWinningBonus);
        }
    }

    /// <summary>
    /// Replays the reveal animation over whatever data is already on screen: it applies the same
    /// reset as ShowResultBestWinner and sets _bTestResultEffect, so no sound effects play.
    /// </summary>
    public void TestShowResult()
    {
        _bTestResultEffect = true;
        _ExoticOE.SetActive(false);
        _ExoticHL.SetActive(false);
        _Win.SetActive(false);
        _Show1.SetActive(false);
        _Show2.SetActive(false);
        _Show3.SetActive(false);
        _Quinnela.SetActive(false);

        // The bar animation is stopped, disabled and put back at y -224, so it starts from the
        // same place when the coroutine enables and plays it.
        _aniOutBG.Stop();
        _aniOutBG.enabled = false;
        _aniOutBG.transform.localPosition = new Vector3(0.0f, -224, 0.0f);

        for (int i = 0; i < _animCoin1.Length; i++)
        {
            _animCoin1[i].gameObject.SetActive(false);
            // Coin animators are also moved off-screen to x 10000; PlayAni brings only the chosen
            // one back to the origin.
            _animCoin1[i].transform.localPosition = new Vector3(10000, 0, 0);
        }

        for (int i = 0; i < _animCoin2.Length; i++)
        {
            _animCoin2[i].gameObject.SetActive(false);
            _animCoin2[i].transform.localPosition = new Vector3(10000, 0, 0);
        }

        for (int i = 0; i < _animCoin3.Length; i++)
        {
            _animCoin3[i].gameObject.SetActive(false);
            _animCoin3[i].transform.localPosition = new Vector3(10000, 0, 0);
        }

        _ResultIdle.SetActive(true);
        _ResultSuccess.SetActive(false);
        _ResultBigSuccess.SetActive(false);
        _ResultFail.SetActive(false);

        StartCoroutine(PlayBestWinnerContentAni());
    }

    /// <summary>
    /// Static checkpoint that ShowResultBestWinner raises as it runs (1 to 13, 100s and 200s inside
    /// the horse loops, then 301 to 320); if the method throws, the value left behind shows the
    /// last step reached.
    /// </summary>
    public static int RESULTBESTWINNER_LINE_CHECK = 0;

    /// <summary>
    /// 결과 보여주기. 가져온 데이터 정보들을 UI 상에 뿌려줍니다.
    /// </summary>
    public void ShowResultBestWinner()
    {
        // Returns without touching the screen if the current race info, the grade list, the race
        // sync info or the race result is missing; everything below assumes all four are present.
        if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() == null)
            return;

        if (Singleton<GlobalData>.Inst.listGrade == null || Singleton<GlobalData>.Inst.listGrade.size == 0)
            return;

        if (Singleton<GlobalData>.Inst._raceSyncInfo == null)
            return;

        Cmd_HorseRace_RaceResult_Sig raceResult = Singleton<GlobalData>.Inst._raceResult;
        if (raceResult == null)
            return;

        UpdateChangeChannelLevel();

        // Kept for the later animation choice; UpdateChangeChannelLevel above reads the same level
        // from GlobalData.
        _nChannelLevel = Singleton<GlobalData>.Inst.GetChannelLevel();

        RESULTBESTWINNER_LINE_CHECK = 1;

        /// 1위 기수의 데이터 입니다. 1위 기수 번호를 기반으로 계산합니다.
        int nTotalHorseCount = (int)MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;

        RESULTBESTWINNER_LINE_CHECK = 2;

        RESULTBESTWINNER_LINE_CHECK = 3;
        // Lane numbers are 1-based, so every array lookup below subtracts 1. WinnerHorseInfo must
        // hold at least three entries, because places 1 to 3 are read.
        int nWinner1stHorseNo = raceResult.WinnerHorseInfo[0].nLaneNumber;

        RESULTBESTWINNER_LINE_CHECK = 4;
        // The odd/even group comes from the winner's lane alone; the high/low group also depends
        // on the field size.
        EXOTIC_OE_DATA exoticOEData = MonoSingleton<Global>.Inst.GetExoticOEData(nWinner1stHorseNo);
        EXOTIC_HL_DATA exoticHLData = MonoSingleton<Global>.Inst.GetExoticHLData(nTotalHorseCount, nWinner1stHorseNo);

        /// 일단 다음 리스트가 기본으로 초기화 시킨다! 뒤에 Add를 위해!!
        Cmd_HorseRace_BettingResult_Sig stBettingResult = new Cmd_HorseRace_BettingResult_Sig();

        // With a received betting result, its own counts and earnings are shown; otherwise a new
        // object gets only the race's total money and the two group numbers.
        if (Singleton<GlobalData>.Inst._bReceiveBettingResult == true)
        {
            stBettingResult = Singleton<GlobalData>.Inst._bettingResult;
        }
        else
        {
            // 없으면 기본 G만 계산해서 결과정보 표시
            stBettingResult.llTotalMoney = raceResult.llTotalMoney;
            stBettingResult.ResultInfoOE.nHorseNo1 = exoticOEData.exoticOENum;
            stBettingResult.ResultInfoHL.nHorseNo1 = exoticHLData.exoticHLNum;
        }

        // Rebuilt on every call; AddBettingInfo appends one entry per row that earned money, in
        // row order.
        Singleton<GlobalData>.Inst._vecWinBettingInfo.Clear();

        RESULTBESTWINNER_LINE_CHECK = 5;

        // 짝홀
        stBettingResult.ResultInfoOE.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[stBettingResult.ResultInfoOE.nHorseNo1 - 1]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_ODDEVEN, stBettingResult.ResultInfoOE.fDistributionRatio, stBettingResult.ResultInfoOE.llEarnMoney);

        // 대소
        RESULTBESTWINNER_LINE_CHECK = 6;
        stBettingResult.ResultInfoHL.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[stBettingResult.ResultInfoHL.nHorseNo1 - 1]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_HIGHLOW, stBettingResult.ResultInfoHL.fDistributionRatio, stBettingResult.ResultInfoHL.llEarnMoney);

        // 단승
        RESULTBESTWINNER_LINE_CHECK = 8;
        stBettingResult.ResultInfoW.nHorseNo1 = raceResult.WinnerHorseInfo[0].nLaneNumber;
        stBettingResult.ResultInfoW.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_W_BetInfo[stBettingResult.ResultInfoW.nHorseNo1 - 1]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_WIN, stBettingResult.ResultInfoW.fDistributionRatio, stBettingResult.ResultInfoW.llEarnMoney);

        RESULTBESTWINNER_LINE_CHECK = 9;
        stBettingResult.ResultInfoP1.nHorseNo1 = raceResult.WinnerHorseInfo[0].nLaneNumber;
        // The raw show-place value is kept in _llP1Ratio before conversion; second and third place
        // do the same with _llP2Ratio and _llP3Ratio.
        _llP1Ratio = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[stBettingResult.ResultInfoP1.nHorseNo1 - 1];
        stBettingResult.ResultInfoP1.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[stBettingResult.ResultInfoP1.nHorseNo1 - 1]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_SHOW, stBettingResult.ResultInfoP1.fDistributionRatio, stBettingResult.ResultInfoP1.llEarnMoney);

        RESULTBESTWINNER_LINE_CHECK = 10;
        stBettingResult.ResultInfoP2.nHorseNo1 = raceResult.WinnerHorseInfo[1].nLaneNumber;
        _llP2Ratio = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[stBettingResult.ResultInfoP2.nHorseNo1 - 1];
        stBettingResult.ResultInfoP2.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[stBettingResult.ResultInfoP2.nHorseNo1 - 1]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_SHOW, stBettingResult.ResultInfoP2.fDistributionRatio, stBettingResult.ResultInfoP2.llEarnMoney);

        RESULTBESTWINNER_LINE_CHECK = 11;
        stBettingResult.ResultInfoP3.nHorseNo1 = raceResult.WinnerHorseInfo[2].nLaneNumber;
        _llP3Ratio = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[stBettingResult.ResultInfoP3.nHorseNo1 - 1];
        stBettingResult.ResultInfoP3.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[stBettingResult.ResultInfoP3.nHorseNo1 - 1]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_SHOW, stBettingResult.ResultInfoP3.fDistributionRatio, stBettingResult.ResultInfoP3.llEarnMoney);

        // 연승
        RESULTBESTWINNER_LINE_CHECK = 12;
        stBettingResult.ResultInfoQ.nHorseNo1 = raceResult.WinnerHorseInfo[0].nLaneNumber;
        stBettingResult.ResultInfoQ.nHorseNo2 = raceResult.WinnerHorseInfo[1].nLaneNumber;
        // Quinella odds sit in one array addressed by a combined index that GetHorseIndex builds
        // from the zero-based lanes of the first two finishers.
        int nQuinella = MonoSingleton<Global>.Inst.GetHorseIndex(stBettingResult.ResultInfoQ.nHorseNo1 - 1, stBettingResult.ResultInfoQ.nHorseNo2 - 1);
        stBettingResult.ResultInfoQ.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nQuinella]);
        AddBettingInfo(ENUM_BETTING_TYPE.BT_QUINELLA, stBettingResult.ResultInfoQ.fDistributionRatio, stBettingResult.ResultInfoQ.llEarnMoney);

        RESULTBESTWINNER_LINE_CHECK = 13;
        // nBettingStartOE is the group's first horse and nBettingEndOE the highest horse number in
        // the race; both variables are reused below for high/low.
        int nBettingStartOE = (int)stBettingResult.ResultInfoOE.nHorseNo1; /// 짝
        int nBettingEndOE = nTotalHorseCount; /// 홀
        _labelExoticOvsE.text = exoticOEData.exoticOETag.ToString();
        // Odd/even groups step by two from the group's first number, up to five slots. Example: 9
        // horses and group 2 show 2, 4, 6, 8 and hide slot 4 (it would be 10); group 1 fills all
        // five with 1, 3, 5, 7, 9.
        for (int i = 0; i < 5; i++)
        {
            RESULTBESTWINNER_LINE_CHECK = (100 + i * 10 + 1);
            int nCnt = (int)nBettingStartOE + 2 * i;

            if (nCnt > nBettingEndOE)
            {
                _spriteHorseIdxNumExoticOvsE[i].gameObject.SetActive(false);
            }
            else
            {
                _spriteHorseIdxNumExoticOvsE[i].gameObject.SetActive(true);
                // The collection marker follows RaceInfo._bCollection for that horse, indexed by
                // number minus 1.
                _spriteHorseCollecExoticOvsE[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[nCnt - 1]);
                _spriteHorseIdxNumExoticOvsE[i].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nCnt);
            }
        }

        // Row indices for the odds and winnings labels: 0 odd/even, 1 high/low, 2 win, 3 to 5 show
        // places 1 to 3, 6 quinella, the same order as the best winner rows.
        int nResultIndex = 0;
        SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoOE.llBetCount, stBettingResult.ResultInfoOE.fDistributionRatio, stBettingResult.ResultInfoOE.llEarnMoney);

        //대소 배당률 계산
        _labelExoticHvsL.text = exoticHLData.exoticHLChar.ToString();
        // High/low groups are consecutive blocks of exoticHLUnitNum horses. Example: unit 3 and
        // group 2 give horses 4 to 6; unit 2 and group 2 give 3 to 4, and the third slot is
        // hidden.
        nBettingStartOE = (exoticHLData.exoticHLNum - 1) * exoticHLData.exoticHLUnitNum + 1; //대소 기수 첫 번째
        nBettingEndOE = exoticHLData.exoticHLNum * exoticHLData.exoticHLUnitNum;
        //대소는 무조건 3 마리만 보여준다.
        for (int i = 0; i < 3; i++)
        {
            RESULTBESTWINNER_LINE_CHECK = (200 + i * 10 + 1);
            int nCnt = (int)nBettingStartOE + i;
            if (nCnt > nBettingEndOE)
            {
                _spriteHorseIdxNumExoticHvsL[i].gameObject.SetActive(false);
            }
            else
            {
                _spriteHorseIdxNumExoticHvsL[i].gameObject.SetActive(true);
                _spriteHorseCollecExoticHvsL[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[nCnt - 1]);
                _spriteHorseIdxNumExoticHvsL[i].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nCnt);
            }
        }
        RESULTBESTWINNER_LINE_CHECK = 301;
        nResultIndex = 1;
        SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoHL.llBetCount, stBettingResult.ResultInfoHL.fDistributionRatio, stBettingResult.ResultInfoHL.llEarnMoney);

        //단승 배당률 계산
        RESULTBESTWINNER_LINE_CHECK = 302;
        _spriteHorseIdxNumWin.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(stBettingResult.ResultInfoW.nHorseNo1);
        _spriteHorseCollecWin.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[stBettingResult.ResultInfoW.nHorseNo1 - 1]);
        nResultIndex = 2;
        SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoW.llBetCount, stBettingResult.ResultInfoW.fDistributionRatio, stBettingResult.ResultInfoW.llEarnMoney);

        //복승 배당률 계산
        bool bShowWinningInfo = false;
        // The chain makes bShowWinningInfo true when any of the three show places has its
        // bExistWin flag set.
        if (raceResult.clAddRatioInfo.bExistWinP1 == true)
        {
            bShowWinningInfo = true;
        }
        else if(raceResult.clAddRatioInfo.bExistWinP2 == true)
        {
            bShowWinningInfo = true;
        }
        else if (raceResult.clAddRatioInfo.bExistWinP3 == true)
        {
            bShowWinningInfo = true;
        }

        RESULTBESTWINNER_LINE_CHECK = 303;
        _spriteHorseIdxNumShow1.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(stBettingResult.ResultInfoP1.nHorseNo1);
        _spriteHorseCollecShow1.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[stBettingResult.ResultInfoP1.nHorseNo1 - 1]);
        // nResultIndex goes from 2 to 3, 4 and 5 for show places 1, 2 and 3.
        nResultIndex++;
        // A flagged place shows its odds normally. An unflagged place shows the Result_NoWinner
        // text when another place is flagged, and plain odds when no place is. Example: only P1
        // flagged gives odds on row 3 and Result_NoWinner on rows 4 and 5.
        if (bShowWinningInfo == true && raceResult.clAddRatioInfo.bExistWinP1 == true)
        {
            SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoP1.llBetCount, stBettingResult.ResultInfoP1.fDistributionRatio, stBettingResult.ResultInfoP1.llEarnMoney);
        }
        else
        {
            SetResultShowTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoP1.llBetCount, stBettingResult.ResultInfoP1.fDistributionRatio, stBettingResult.ResultInfoP1.llEarnMoney, bShowWinningInfo);
        }

        RESULTBESTWINNER_LINE_CHECK = 304;
        _spriteHorseIdxNumShow2.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(stBettingResult.ResultInfoP2.nHorseNo1);
        _spriteHorseCollecShow2.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[stBettingResult.ResultInfoP2.nHorseNo1 - 1]);
        nResultIndex++;
        if (bShowWinningInfo == true && raceResult.clAddRatioInfo.bExistWinP2 == true)
        {
            SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoP2.llBetCount, stBettingResult.ResultInfoP2.fDistributionRatio, stBettingResult.ResultInfoP2.llEarnMoney);
        }
        else
        {
            SetResultShowTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoP2.llBetCount, stBettingResult.ResultInfoP2.fDistributionRatio, stBettingResult.ResultInfoP2.llEarnMoney, bShowWinningInfo);
        }

        RESULTBESTWINNER_LINE_CHECK = 305;
        _spriteHorseIdxNumShow3.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(stBettingResult.ResultInfoP3.nHorseNo1);
        _spriteHorseCollecShow3.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[stBettingResult.ResultInfoP3.nHorseNo1 - 1]);
        nResultIndex++;
        if (bShowWinningInfo == true && raceResult.clAddRatioInfo.bExistWinP3 == true)
        {
            SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoP3.llBetCount, stBettingResult.ResultInfoP3.fDistributionRatio, stBettingResult.ResultInfoP3.llEarnMoney);
        }
        else
        {
            SetResultShowTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoP3.llBetCount, stBettingResult.ResultInfoP3.fDistributionRatio, stBettingResult.ResultInfoP3.llEarnMoney, bShowWinningInfo);
        }

        //연승 배당률 계산
        RESULTBESTWINNER_LINE_CHECK = 306;
        _horseIdxNumQuinella[0].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(stBettingResult.ResultInfoQ.nHorseNo1);
        _horseIdxNumQuinella[1].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(stBettingResult.ResultInfoQ.nHorseNo2);

        _horseCollecQuinella[0].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[stBettingResult.ResultInfoQ.nHorseNo1 - 1]);
        _horseCollecQuinella[1].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[stBettingResult.ResultInfoQ.nHorseNo2 - 1]);

        // Quinella is set to row 6 directly; after the show places nResultIndex is 5.
        nResultIndex = 6;
        SetResultTicketOddsWinningG(nResultIndex, stBettingResult.ResultInfoQ.llBetCount, stBettingResult.ResultInfoQ.fDistributionRatio, stBettingResult.ResultInfoQ.llEarnMoney);

        //환불 분배금

        RESULTBESTWINNER_LINE_CHECK = 307;
        // The refund counts only when a void-bet refund was received; otherwise it adds 0.
        long llTotalRefundMoney = 0;
        if (Singleton<GlobalData>.Inst._bVoidBettingTypeRefund == true)
        {
            llTotalRefundMoney = Singleton<GlobalData>.Inst._voidBettingTypeRefund.llTotalRefundMoney;
        }

        //최종 분배금
        RESULTBESTWINNER_LINE_CHECK = 308;
        // Example: earnings 120,000 plus payback 5,000 plus refund 0 give 125,000, which falls in
        // payout tier 1 of GetResultBestWinnerAniType.
        _llMoney = stBettingResult.llTotalEarnMoney + stBettingResult.llPaybackMoney + llTotalRefundMoney;

        // 왜인지, 아마추어 이하에서는 채널 레벨 보너스가 적용이 안된 상태이다. 백엔드 문제.. 이렇게 보여줄수는 없으니 임시처리.
        if (_llMoney == 0)
        {
            // A zero total hides the bonus even if UpdateChangeChannelLevel has just shown it.
            _goBonus.SetActive(false);
        }

        RESULTBESTWINNER_LINE_CHECK = 309;

        /// 베스트 위너 7 분족 닉네임 및 정보
        SetBestWinner(raceResult);

        RESULTBESTWINNER_LINE_CHECK = 310;

        /// 컵 이미지 사용.
        SetCupType(MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceType);

        RESULTBESTWINNER_LINE_CHECK = 311;

        // This reset matches TestShowResult. It has to run before the coroutine starts, because
        // the coroutine only switches objects on.
        _ExoticOE.SetActive(false);
        _ExoticHL.SetActive(false);
        _Win.SetActive(false);
        _Show1.SetActive(false);
        _Show2.SetActive(false);
        _Show3.SetActive(false);
        _Quinnela.SetActive(false);

        RESULTBESTWINNER_LINE_CHECK = 312;

        _aniOutBG.Stop();
        _aniOutBG.enabled = false;
        _aniOutBG.transform.localPosition = new Vector3(0.0f, -224, 0.0f);

        RESULTBESTWINNER_LINE_CHECK = 313;

        for (int i = 0; i < _animCoin1.Length; i++)
        {
            _animCoin1[i].gameObject.SetActive(false);
            _animCoin1[i].transform.localPosition = new Vector3(10000, 0, 0);
        }

        for (int i = 0; i < _animCoin2.Length; i++)
        {
            _animCoin2[i].gameObject.SetActive(false);
            _animCoin2[i].transform.localPosition = new Vector3(10000, 0, 0);
        }

        for (int i = 0; i < _animCoin3.Length; i++)
        {
            _animCoin3[i].gameObject.SetActive(false);
            _animCoin3[i].transform.localPosition = new Vector3(10000, 0, 0);
        }

        RESULTBESTWINNER_LINE_CHECK = 314;

        _ResultIdle.SetActive(true);
        _ResultSuccess.SetActive(false);
        _ResultBigSuccess.SetActive(false);
        _ResultFail.SetActive(false);

        RESULTBESTWINNER_LINE_CHECK = 315;

        // The coroutine reads _llMoney after its delays, so it sees the total computed above.
        StartCoroutine(PlayBestWinnerContentAni());

        RESULTBESTWINNER_LINE_CHECK = 316;

        // Hides the race info button on a LobbyRaceInfo in the scene; if none is found this step
        // is skipped.
        LobbyRaceInfo goRaceInfo = FindObjectOfType<LobbyRaceInfo>();

        RESULTBESTWINNER_LINE_CHECK = 317;

        if (goRaceInfo != null)
        {
            RESULTBESTWINNER_LINE_CHECK = 318;

            goRaceInfo.ShowRaceInfoBtn(false);

            RESULTBESTWINNER_LINE_CHECK = 319;
        }

        RESULTBESTWINNER_LINE_CHECK = 320;
    }

    /// <summary>
    /// Records a bet type and its odds in GlobalData only when it earned more than 0; the three
    /// show places can each add their own BT_SHOW entry.
    /// </summary>
    void AddBettingInfo(ENUM_BETTING_TYPE eBetType, float fOdds, long llEarnMoney)
    {
        if (llEarnMoney > 0)
        {
            Win_BettingInfo stBetting = new Win_BettingInfo();
            stBetting.eBetType = eBetType;
            stBetting.fOdds = fOdds;
            Singleton<GlobalData>.Inst._vecWinBettingInfo.Add(stBetting);
        }
    }

    /// <summary>
    /// 컵 이름 스프라이트 설정. Derby = 1, Queens = 2, Kings = 3, Royal = 4
    /// </summary>
    /// <param name="nRaceType">nRaceType</param>
    void SetCupType(int nRaceType)
    {
        // Integer division keeps the hundreds: race type 305 gives 3 and the Kings sprite; a
        // result outside 1 to 4 leaves the sprite as it was.
        int nCupType = nRaceType / 100; /// RaceType / 100 으로 컵 종류를 구한다. 1(Derby), 2(Queens), 3(Kings), 4(Royal)

        if (nCupType == 1)
        {
            _spriteCupName.spriteName = "RaceCup_ImFont_Derby";
        }
        else if (nCupType == 2)
        {
            _spriteCupName.spriteName = "RaceCup_ImFont_Queens";
        }
        else if (nCupType == 3)
        {
            _spriteCupName.spriteName = "RaceCup_ImFont_Kings";
        }
        else if (nCupType == 4)
        {
            _spriteCupName.spriteName = "RaceCup_ImFont_Royal";
        }
    }

    /// <summary>
    /// 상금 리스트에서 베팅이 0보다 큰 베팅에 대해서 상위 1명만 뿌려준다!
    /// 
    /// 오. 채널 리스트에서의 내 닉네임이 있으면 그것으로 그걸 보여주고, 0보다 상위에 있더라도 닉네임 뒤에 ... 을 붙여준다.
    /// </summary>
    /// <param name="vecTopWinInfo">상위 당첨자 리스트</param>
    HorseRace_TopWinInfoNickName GetTopWinInfoNickName(List<HorseRace_TopWinInfoNickName> vecTopWinInfo)
    {
        // 사이즈가 0이면 기본적으로 0,- 으로 처리하자!!
        if (vecTopWinInfo.Count == 0)
        {
            // An empty list yields an empty nickname and 0, which SetBestWinner shows as "-" with
            // no amount.
            HorseRace_TopWinInfoNickName stTopWinInfoNickName = new HorseRace_TopWinInfoNickName();
            stTopWinInfoNickName.strNick = string.Empty;
            stTopWinInfoNickName.llEarnMoney = 0;
            return stTopWinInfoNickName;
        }

        bool bGetMyNickReceived = false;

        // Defaults to the first entry, the highest earner, because SetBestWinner sorts each list
        // descending before calling here.
        string strNick = vecTopWinInfo[0].strNick;
        long llMoney = vecTopWinInfo[0].llEarnMoney;

        // 내 닉네임이 있으면 무조건 내 닉네임을 리턴한다!!
        for (int i = 0; i < vecTopWinInfo.Count; i++)
        {
            // Your own nickname takes priority over the highest earner; the first match ends the
            // search.
            if (vecTopWinInfo[i].strNick == Singleton<GlobalData>.Inst.GetMyNickname())
            {
                bGetMyNickReceived = true;

                strNick = vecTopWinInfo[i].strNick;
                llMoney = vecTopWinInfo[i].llEarnMoney;

                break;
            }
        }

        // 내 닉네임이 없어도 이명의 1등(정보상의) 이 있으면, "..." 을 붙여서 보여줘 달라고 해서 붙입니다.
        if (vecTopWinInfo.Count > 1)
        {
            // The "..." suffix is added whenever the list has more than one entry, found or not.
            // Example: [A 500, Me 300, B 100] returns "Me..." with 300; [A 500] returns "A" with
            // 500.
            strNick += "...";
        }

        HorseRace_TopWinInfoNickName info;
        info = new HorseRace_TopWinInfoNickName();
        info.strNick = strNick;
        info.llEarnMoney = llMoney;

        return info;
    }

    /// <summary>
    /// 베스트 위너 데이터를 7개 항목에 할당합니다.
    /// </summary>
    void SetBestWinner(Cmd_HorseRace_RaceResult_Sig raceResultSig)
    {
        List<HorseRace_TopWinInfoNickName> listTopWinInfo = new List<HorseRace_TopWinInfoNickName>();

        // 그런후 이 7개에 대해서 또 내림차순 으로 sort 해버린다.
        raceResultSig.vecTopWinInfoOE.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            // Each sort is in place and descending by earnings, so the lists inside the race
            // result object stay reordered after this call.
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        raceResultSig.vecTopWinInfoHL.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        raceResultSig.vecTopWinInfoW.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        raceResultSig.vecTopWinInfoP1.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        raceResultSig.vecTopWinInfoP2.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        raceResultSig.vecTopWinInfoP3.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        raceResultSig.vecTopWinInfoQ.Sort((HorseRace_TopWinInfoNickName a, HorseRace_TopWinInfoNickName b)
            =>
        {
            return b.llEarnMoney.CompareTo(a.llEarnMoney);
        });

        // 이제 각각 1위에 놈 들만 대입시킨다.
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoOE));
        // The Add order fixes the row mapping: OE, HL, W, P1, P2, P3, Q fill label indices 0 to 6,
        // the same order as the result rows.
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoHL));
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoW));
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoP1));
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoP2));
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoP3));
        listTopWinInfo.Add(GetTopWinInfoNickName(raceResultSig.vecTopWinInfoQ));

        // Runs nItemCount times, so listTopWinInfo and every best-winner label and marker array
        // need at least seven entries.
        for (int a = 0; a < nItemCount; a++)
        {
            // 그런데, 0/- 이거나 (이건 닉네임을 "-" 로 표시해준다)
            if (listTopWinInfo[a].strNick == string.Empty)
            {
                _labelBestWinnerNick[a].text = "-";
                _labelBestWinnerG[a].text = string.Empty;
                _spriteMyWinner[a].gameObject.SetActive(false);
            }
            else
            {
                // The winner marker shows when the displayed nickname contains your own, which
                // also matches the "..."-suffixed form from GetTopWinInfoNickName.
                if (listTopWinInfo[a].strNick.Contains(Singleton<GlobalData>.Inst.GetMyNickname()) == true)
                {
                    _spriteMyWinner[a].gameObject.SetActive(true);
                }
                else
                {
                    _spriteMyWinner[a].gameObject.SetActive(false);
                }

                _labelBestWinnerNick[a].text = listTopWinInfo[a].strNick;
                // Example: 1234567 is shown as "1,234,567G".
                _labelBestWinnerG[a].text = string.Format("{0:#,##0}G", listTopWinInfo[a].llEarnMoney);
            }
        }
    }

    /// <summary>
    /// Fills a show-place row. Anchor and alignment are reset first because an earlier call may
    /// have left this reused label centered at 650.
    /// </summary>
    public void SetResultShowTicketOddsWinningG(int idx, long llBetCount, float Odds, long llEarnMoney, bool bShowWin)
    {
        _labelOdds[idx].rightAnchor.absolute = 590;
        _labelOdds[idx].alignment = NGUIText.Alignment.Right;

        if (bShowWin == true)
        {
            _labelOdds[idx].rightAnchor.absolute = 650;
            _labelOdds[idx].alignment = NGUIText.Alignment.Center;
            // When bShowWin is set, a centered localized Result_NoWinner text takes the place of
            // the odds.
            _labelOdds[idx].text = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinner");
        }
        else
        {
            if (Odds.Equals(0f))
            {
                // The "0.0" format rounds to one decimal: 2.46 shows as "x 2.5".
                _labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
            }
            else
            {
                _labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
            }
        }
        // Winnings are written in both cases with thousands separators: 25000 shows as "25,000 G".
        _labelWinningG[idx].text = string.Format("{0:#,##0} G", llEarnMoney);
    }

    /// <summary>
    /// Like SetResultShowTicketOddsWinningG without the Result_NoWinner case: restores right
    /// alignment at 590, then prints the odds and winnings.
    /// </summary>
    public void SetResultTicketOddsWinningG(int idx, long llBetCount, float Odds, long llEarnMoney)
    {
        _labelOdds[idx].rightAnchor.absolute = 590;
        _labelOdds[idx].alignment = NGUIText.Alignment.Right;

        if (Odds.Equals(0f))
        {
            _labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
        }
        else
        {
            _labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
        }
        _labelWinningG[idx].text = string.Format("{0:#,##0} G", llEarnMoney);
    }

    /// <summary>
    /// Shows the given text centered in the odds label together with the winnings, or clears both
    /// labels when bShowWinningInfo is false.
    /// </summary>
    public void SetResultTicketOddsNoWinningInfo(int idx, string strWinningInfo, long llEarnMoney, bool bShowWinningInfo = true)
    {
        if (bShowWinningInfo == true)
        {
            _labelOdds[idx].rightAnchor.absolute = 650;
            _labelOdds[idx].alignment = NGUIText.Alignment.Center;
            _labelOdds[idx].text = strWinningInfo;
            _labelWinningG[idx].text = string.Format("{0:#,##0} G", llEarnMoney);
        }
        else
        {
            _labelOdds[idx].text = string.Empty;
            _labelWinningG[idx].text = string.Empty;
        }
    }

    /// <summary>
    /// Starts the count-up on _labelTotalMoney: stores the target and duration, enables the
    /// component so Update runs, and sets randomIndex to the digit count.
    /// </summary>
    private void RandomText(string text, float time)
    {
        this.text = text;
        this.randomTime = time;
        enabled = true;
        this.startTime = Time.time;
        this.randomIndex = text.Length;
    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so the index always falls inside
    /// randamText.
    /// </summary>
    char GetRandChar()
    {
        int rand = UnityEngine.Random.Range(0, randamText.Length);
        return randamText[rand];
    }

    /// <summary>
    /// Each frame while randomIndex is positive, shows a random number with as many digits as the
    /// target; once randomTime has passed, the same frame overwrites it with the real value and
    /// lowers randomIndex by one.
    /// </summary>
    void Update()
    {
        string randText = string.Empty;

        if (randomIndex <= 0)
            return;

        for (int i = 0; i < randomIndex; ++i)
            randText += GetRandChar();

        // Example: target "1500000" shows seven random digits, for instance "3,829,104", for 0.4
        // seconds, then "1,500,000" on each of the next seven frames until randomIndex hits 0. A
        // scramble with leading zeros parses to a shorter number.
        _labelTotalMoney.text = string.Format("{0:#,##0}", Convert.ToInt64(randText));

        if (Time.time - startTime > randomTime)
        {
            randomIndex--;

            randText = text;
            _labelTotalMoney.text = string.Format("{0:#,##0}", Convert.ToInt64(randText));
        }
    }

    /// <summary>
    /// Builds the three types for the current channel level and picks one by payout, storing the
    /// tier in _nIdx for PlayAni; with _nChannelLevel outside 1..3 the list stays empty and the
    /// final lookup throws.
    /// </summary>
    ANI_TYPE GetResultBestWinnerAniType()
    {
        _listAniType.Clear();

        if (_nChannelLevel == 1) // Amateur
        {
            _listAniType.Add(ANI_TYPE.V01_01);
            _listAniType.Add(ANI_TYPE.V01_02);
            _listAniType.Add(ANI_TYPE.V01_03);
        }
        else if (_nChannelLevel == 2) // Pro
        {
            _listAniType.Add(ANI_TYPE.V02_01);
            _listAniType.Add(ANI_TYPE.V02_02);
            _listAniType.Add(ANI_TYPE.V02_03);
        }
        else if (_nChannelLevel == 3) // Master
        {
            _listAniType.Add(ANI_TYPE.V03_01);
            _listAniType.Add(ANI_TYPE.V03_02);
            _listAniType.Add(ANI_TYPE.V03_03);
        }

        // Below 100,000 is tier 0, below 1,000,000 tier 1, anything larger tier 2. Example:
        // 250,000 on level 2 gives V02_02.
        if (_llMoney < 100000)
        {
            _nIdx = 0;
        }
        else if (_llMoney < 1000000)
        {
            _nIdx = 1;
        }
        else
        {
            _nIdx = 2;
        }

        return _listAniType[_nIdx];

    }

    /// <summary>
    /// Runs the reveal after a reset: the seven rows appear 0.2 seconds apart, then after another
    /// 0.2 seconds the idle amount label gives way to the total label.
    /// </summary>
    IEnumerator PlayBestWinnerContentAni()
    {
        // 하나씩 차례대로 0.2 첫개시. 나중에 알아서 최적화 시킴
        float fTime = 0.2f;

        _labelIdleTotalAmount.gameObject.SetActive(true);
        _labelTotalMoney.gameObject.SetActive(false);

        // 연출 시작
        yield return new WaitForSeconds(fTime);
        _ExoticOE.SetActive(true);

        yield return new WaitForSeconds(fTime);
        _ExoticHL.SetActive(true);

        yield return new WaitForSeconds(fTime);
        _Win.SetActive(true);

        yield return new WaitForSeconds(fTime);
        _Show1.SetActive(true);

        yield return new WaitForSeconds(fTime);
        _Show2.SetActive(true);

        yield return new WaitForSeconds(fTime);
        _Show3.SetActive(true);

        yield return new WaitForSeconds(fTime);
        _Quinnela.SetActive(true);

        // 연출 시작 끝
        yield return new WaitForSeconds(fTime);

        _labelIdleTotalAmount.gameObject.SetActive(false);
        _labelTotalMoney.gameObject.SetActive(true);

        // 당첨금이 없었다 -> 0입니다.
        if (_llMoney == 0)
        {
            // No payout switches to the fail state and shows "0" with no count-up and no coins.
            _ResultIdle.SetActive(false);
            _ResultSuccess.SetActive(false);
            _ResultBigSuccess.SetActive(false);
            _ResultFail.SetActive(true);

            if (_bTestResultEffect == false)
                MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTNOMONEY);

            _labelTotalMoney.text = "0";
        }
        else
        {
            // The scramble lasts 0.4 seconds, and the coroutine waits the same time, so the bar
            // starts as the real total settles.
            RandomText(_llMoney.ToString(), fTime * 2);

            yield return new WaitForSeconds(fTime * 2);
         
            //Bar Animation Play//
            _aniOutBG.enabled = true;

            _aniOutBG.Play();

            // On channel level 1 the coins start three frames after the bar animation.
            if (Singleton<GlobalData>.Inst.GetChannelLevel() == 1)
            {
                yield return null;
                yield return null;
                yield return null;
            }

            // Must come before PlayAni, which reads the _nIdx set here.
            ANI_TYPE _aniType = GetResultBestWinnerAniType();

            PlayAni(_aniType);
            
            yield return null;
        }
    }

    /// <summary>
    /// Shows the coin animator for the chosen tier within the type's channel group, sets that
    /// type's Emit bool, plays a tier sound unless in test mode, and switches to the big success
    /// state. The three branches differ only in the coin array and the sound set.
    /// </summary>
    public void PlayAni(ANI_TYPE _aniType)
    {
        string strEmit = "Emit ";

        if (_aniType.ToString().Contains("V01"))
        {
            _animCoin1[_nIdx].gameObject.SetActive(true);
            _animCoin1[_nIdx].transform.localPosition = Vector3.zero;

            for (int i = 0; i < _listAniType.Count; i++)
            {
                // The parameter name is "Emit " plus the enum name, for example "Emit V01_02".
                string strAniType = string.Format("{0}{1}", strEmit, _aniType.ToString());

                // _nIdx is the chosen type's position in _listAniType, so only the animator at
                // _nIdx, the one just made visible, gets true; the others get false for the same
                // parameter.
                if (_listAniType[i] == _aniType)
                {
                    _animCoin1[i].SetBool(strAniType, true);
                }
                else
                {
                    _animCoin1[i].SetBool(strAniType, false);
                }
            }

            if (_bTestResultEffect == false)
            {
                // Tier 2 (_03) plays EFFECTBMONEY, tier 1 (_02) EFFECTMMONEY and tier 0
                // EFFECTSMONEY, each in the channel's variant.
                if (_aniType == ANI_TYPE.V01_03)
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTBMONEY_AMATEUR);
                }
                else if (_aniType == ANI_TYPE.V01_02)
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTMMONEY_AMATEUR);
                }
                else
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTSMONEY_AMATEUR);
                }
            }
            // Each channel group ends in the big success state; the fail state is set only by the
            // coroutine.
            _ResultIdle.SetActive(false);
            _ResultSuccess.SetActive(false);
            _ResultBigSuccess.SetActive(true);
            _ResultFail.SetActive(false);
        }
        else if (_aniType.ToString().Contains("V02"))
        {
            _animCoin2[_nIdx].gameObject.SetActive(true);
            _animCoin2[_nIdx].transform.localPosition = Vector3.zero;

            for (int i = 0; i < _listAniType.Count; i++)
            {
                string strAniType = string.Format("{0}{1}", strEmit, _aniType.ToString());

                if (_listAniType[i] == _aniType)
                {
                    _animCoin2[i].SetBool(strAniType, true);
                }
                else
                {
                    _animCoin2[i].SetBool(strAniType, false);
                }
            }

            if (_bTestResultEffect == false)
            {
                if (_aniType == ANI_TYPE.V02_03)
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTBMONEY_PRO);
                }
                else if (_aniType == ANI_TYPE.V02_02)
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTMMONEY_PRO);
                }
                else
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTSMONEY_PRO);
                }
            }
            _ResultIdle.SetActive(false);
            _ResultSuccess.SetActive(false);
            _ResultBigSuccess.SetActive(true);
            _ResultFail.SetActive(false);
        }
        else if (_aniType.ToString().Contains("V03"))
        {
            _animCoin3[_nIdx].gameObject.SetActive(true);
            _animCoin3[_nIdx].transform.localPosition = Vector3.zero;

            for (int i = 0; i < _listAniType.Count; i++)
            {
                string strAniType = string.Format("{0}{1}", strEmit, _aniType.ToString());

                if (_listAniType[i] == _aniType)
                {
                    _animCoin3[i].SetBool(strAniType, true);
                }
                else
                {
                    _animCoin3[i].SetBool(strAniType, false);
                }
            }

            if (_bTestResultEffect == false)
            {
                if (_aniType == ANI_TYPE.V03_03)
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTBMONEY_MASTER);
                }
                else if (_aniType == ANI_TYPE.V03_02)
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTMMONEY_MASTER);
                }
                else
                {
                    MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTSMONEY_MASTER);
                }
            }
            _ResultIdle.SetActive(false);
            _ResultSuccess.SetActive(false);
            _ResultBigSuccess.SetActive(true);
            _ResultFail.SetActive(false);
        }
    }

    /// <summary>
    /// ViewResults 버튼.
    /// </summary>
    /// <returns>go</returns>
    public GameObject GetViewResultsBtn()
    {
        // Returns the button object itself, so changes made by the caller act on the scene object.
        return _btnViewResults;
    }
}
