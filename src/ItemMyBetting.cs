/*
 * Shows one placed bet: its type label or tag, the horse number sprites it covers, its odds and
 * ticket count, and a highlight when current standings make it a winner. SetBettingInfo resets
 * through Init, then per bet type fills the horse sprites with SetBettingIdx and records which
 * horses must place for the bet to win. UpdateChangeHorseRank compares those records with the
 * first three horses and toggles between the highlighted and normal objects. OnEnable calls it
 * with the horses holding grades 1 to 3, so it reflects the bet last set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemMyBetting : MonoBehaviour
{
    HorseRace_BettingInfo _bettingInfo = null;

    [SerializeField]
    private UILabel _labelType;
    [SerializeField]
    private UILabel[] _labelOdds;

    [SerializeField]
    private UISprite[] _spriteHorseIdxNum;
    [SerializeField]
    private UISprite[] _spriteHorseCollection;
    
    [SerializeField]
    private UILabel _labelTicketCount;

    [SerializeField]
    private UISprite _spriteTag;
    [SerializeField]
    private UILabel _labelTag;

    [SerializeField]
    private GameObject _goBettingOn;

    [SerializeField]
    private GameObject _goBettingNormal;

    [SerializeField]
    private GameObject _goExoticHL;

    /// <summary>
    /// Winning conditions filled by SetBettingInfo: any winner in _listRank1 lights the item (win,
    /// odd/even, high/low), _nRankShow must finish in the top three, and the two quinella horses
    /// must take first and second in either order. 0 marks an unused condition.
    /// </summary>
    List<int> _listRank1 = new List<int>();
    int _nRankShow;
    int _nRankQuinella1;
    int _nRankQuinella2;

    /// <summary>
    /// Returns early until the current race info and RaceBorder exist; otherwise re-evaluates the
    /// highlight with the horses holding grades 1, 2 and 3.
    /// </summary>
    void OnEnable()
    {
        if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() == null)
        {
            return;
        }

        if (MonoSingleton<Global>.Inst.RaceInfo.RaceBorder == null)
        {
            return;
        }

        UpdateChangeHorseRank(MonoSingleton<Global>.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(1), MonoSingleton<Global>.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(2), MonoSingleton<Global>.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(3));
    }

    public void SetBettingInfo(HorseRace_BettingInfo bettingInfo)
    {
        // Init clears the previous bet's horses and sprites first, so a second call does not keep
        // them.
        Init();

        _bettingInfo = bettingInfo;

        float fRatio = 0.0f;

        // Horse count of the current race; it decides whether horse 9 joins the odd set and how
        // high/low groups split.
        int nAllow = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;

        ENUM_BETTING_TYPE betTypeEnum = Singleton<GlobalData>.Inst.GetBettingTypeEnum(bettingInfo.nBettingType);
        if (betTypeEnum == ENUM_BETTING_TYPE.BT_ODDEVEN)
        {
            _spriteTag.gameObject.SetActive(true);
            _spriteTag.spriteName = "icon_exotic_ovse_bg";

            // nHorse1 picks the side: 1 covers odd horses 1, 3, 5, 7 (and 9 with more than 8
            // horses), 2 covers even horses 2, 4, 6, 8; the ratio is read from
            // array_OddEven[nHorse1 - 1].
            if (bettingInfo.nHorse1 == 1)
            {
                _labelTag.text = ENUM_EXOTIC_OE_TAG.O.ToString();
                SetBettingIdx(0, 1);
                SetBettingIdx(1, 3);
                SetBettingIdx(2, 5);
                SetBettingIdx(3, 7);

                _listRank1.Add(1);
                _listRank1.Add(3);
                _listRank1.Add(5);
                _listRank1.Add(7);

                if (nAllow > 8)
                {
                    SetBettingIdx(4, 9);

                    _listRank1.Add(9);
                }
            }
            else if (bettingInfo.nHorse1 == 2)
            {
                _labelTag.text = ENUM_EXOTIC_OE_TAG.E.ToString();

                SetBettingIdx(0, 2);
                SetBettingIdx(1, 4);
                SetBettingIdx(2, 6);
                SetBettingIdx(3, 8);

                _listRank1.Add(2);
                _listRank1.Add(4);
                _listRank1.Add(6);
                _listRank1.Add(8);
            }

            fRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[bettingInfo.nHorse1 - 1]);
        }
        else if (betTypeEnum == ENUM_BETTING_TYPE.BT_HIGHLOW)
        {
            _spriteTag.gameObject.SetActive(true);
            _spriteTag.spriteName = "icon_exotic_hvsl_bg";

            int nA = 65;
            // 65 is the char code of 'A', so group 1 shows "A" and group 2 shows "B".
            string str = ((char)(nA + bettingInfo.nHorse1 - 1)).ToString();
            _labelTag.text = str;
            
            _goExoticHL.SetActive(true);

            _labelType.gameObject.SetActive(false);

            fRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[bettingInfo.nHorse1 - 1]);

            // Groups are consecutive horses: with 8 horses, group 2 covers 3 and 4; with 9, group
            // 3 covers 7, 8 and 9. Any other horse count sets no horse sprites and no winning
            // horses.
            if (nAllow == 8)
            {
                for (int i = 0; i < 2; ++i)
                {
                    int nHorseID = (bettingInfo.nHorse1 - 1) * 2 + 1 + i;
                    SetBettingIdx(i, nHorseID);

                    _listRank1.Add(nHorseID);
                }
            }
            else if (nAllow == 9)
            {
                for (int i = 0; i < 3; ++i)
                {
                    int nHorseID = (bettingInfo.nHorse1 - 1) * 3 + 1 + i;
                    SetBettingIdx(i, nHorseID);

                    _listRank1.Add(nHorseID);
                }
            }
        }
        else if (betTypeEnum == ENUM_BETTING_TYPE.BT_WIN)
        {
            _labelType.text = Singleton<GlobalData>.Inst.GetBettingTypeStr(betTypeEnum, false);

            fRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_W_BetInfo[bettingInfo.nHorse1 - 1]);

            SetBettingIdx(0, bettingInfo.nHorse1);

            _listRank1.Add(bettingInfo.nHorse1);
        }
        else if (betTypeEnum == ENUM_BETTING_TYPE.BT_SHOW)
        {
            _labelType.text = Singleton<GlobalData>.Inst.GetBettingTypeStr(betTypeEnum, false);

            fRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[bettingInfo.nHorse1 - 1]);

            SetBettingIdx(0, bettingInfo.nHorse1);

            // A show bet is kept apart from _listRank1 because it wins in any of the top three
            // places.
            _nRankShow = bettingInfo.nHorse1;
        }
        else if (betTypeEnum == ENUM_BETTING_TYPE.BT_QUINELLA)
        {
            _labelType.text = Singleton<GlobalData>.Inst.GetBettingTypeStr(betTypeEnum, false);

            // Horse numbers are 1-based, so both are shifted to 0-based before looking up the
            // pair's index into array_9_8_Q_BetInfo.
            int nIdx = MonoSingleton<Global>.Inst.GetHorseIndex(bettingInfo.nHorse1 - 1, bettingInfo.nHorse2 - 1);

            fRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIdx]);

            SetBettingIdx(0, bettingInfo.nHorse1);
            SetBettingIdx(1, bettingInfo.nHorse2);

            _nRankQuinella1 = bettingInfo.nHorse1;
            _nRankQuinella2 = bettingInfo.nHorse2;
        }

        // Every odds label gets the same ratio with one decimal and thousands grouping: 12.34
        // shows as "x 12.3".
        for (int i = 0; i < _labelOdds.Length; ++i)
        {
            _labelOdds[i].text = string.Format("x {0:#,##0.0}", fRatio);
        }

        _labelTicketCount.text = string.Format("{0:#,##0}", bettingInfo.llBetCount);
    }

    void Init()
    {
        // Up to 10 horse number sprites are hidden, limited to the array length so a shorter array
        // is not overrun.
        for (int i = 0; i < 10; ++i)
        {
            if (i < _spriteHorseIdxNum.Length)
            {
                _spriteHorseIdxNum[i].gameObject.SetActive(false);
            }
        }

        _spriteTag.gameObject.SetActive(false);
        _goExoticHL.SetActive(false);
        _labelType.gameObject.SetActive(true);

        _listRank1.Clear();
        _nRankShow = 0;
        _nRankQuinella1 = 0;
        _nRankQuinella2 = 0;
    }

    /// <summary>
    /// A spriteIndex past the sprite array is ignored; horseID is 1-based, so its collection flag
    /// is _bCollection[horseID - 1].
    /// </summary>
    void SetBettingIdx(int spriteIndex, int horseID)
    {
        if (spriteIndex < _spriteHorseIdxNum.Length)
        {
            _spriteHorseIdxNum[spriteIndex].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(horseID);

            _spriteHorseCollection[spriteIndex].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[horseID - 1]);
            _spriteHorseIdxNum[spriteIndex].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Sets bContains if any recorded condition matches: the winner in _listRank1, _nRankShow among
    /// the three, or the quinella pair filling first and second. Quinella 3 and 5 with first 5 and
    /// second 3 lights the item; first 5 and second 7 does not.
    /// </summary>
    public void UpdateChangeHorseRank(int nWinNum, int nSecondNum, int nThirdNum)
    {
        bool bContains = false;
        for (int i = 0; i < _listRank1.Count; ++i)
        {
            if (_listRank1[i] == nWinNum)
            {
                bContains = true;
                break;
            }
        }

        if (_nRankShow == nWinNum || _nRankShow == nSecondNum || _nRankShow == nThirdNum)
        {
            bContains = true;
        }

        if( (_nRankQuinella1 == nWinNum && _nRankQuinella2 == nSecondNum) || (_nRankQuinella1 == nSecondNum && _nRankQuinella2 == nWinNum) )
        {
            bContains = true;
        }

        // Exactly one of the highlighted and normal objects stays active.
        _goBettingNormal.SetActive(!bContains);
        _goBettingOn.SetActive(bContains);
    }
}
