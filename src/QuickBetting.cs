/*
 * Shows, for one horse picked by SetHorseIdx or SetHorseInfo, the odds and the player's ticket
 * totals for five bet types (odd/even, high/low, win, show, quinella), and opens the betting popup
 * from those buttons. UpdateDistributeOdds reads GlobalData.Inst._raceSyncInfo and
 * _vecUserBettingInfo and runs again when the horse changes and on Global's RaceSyncInfo and
 * BettingInfo notifications, which are registered while the object is enabled. The quinella pair
 * is the cheapest pair with this horse in it, and its "a-b" label text is parsed back by
 * OnClickQuickBettingQuinella and AnimationMyBet, which ties the three to that format. BettingEnd
 * closes message boxes and the popup, and NewRaceInfo may clear bet history.
 */
using UnityEngine;
using System;
using XDR;

public class QuickBetting : MonoBehaviour 
{
    /// <summary>
    /// Each bet type has odds labels, a group shown only while the player holds tickets on it, and
    /// a ticket-count label; element 0 of each odds array is hidden while that group shows.
    /// </summary>
    [SerializeField] UILabel[] labelOddEven_Odds = null;
    [SerializeField] GameObject goBetting_OddEven = null;
    [SerializeField] UILabel labelOddEven_Tickets = null;

    [SerializeField] UILabel[] labelHighLow_Odds = null;
    [SerializeField] GameObject goBetting_HighLow = null;
    [SerializeField] UILabel labelHighLow_Tickets = null;

    [SerializeField] UILabel[] labelWin_Odds = null;
    [SerializeField] GameObject goBetting_Win = null;
    [SerializeField] UILabel labelWin_Tickets = null;

    [SerializeField] UILabel[] labelShow_Odds = null;
    [SerializeField] GameObject goBetting_Show = null;
    [SerializeField] UILabel labelShow_Tickets = null;

    [SerializeField] UILabel[] labelQuinella_Odds = null;
    [SerializeField] GameObject goBetting_Quinella = null;
    [SerializeField] UILabel labelQuinella_Tickets = null;

    [SerializeField] UILabel labelQuinellaHorseNum = null;
    [SerializeField] UISprite spriteQuinellaHorseNumber = null;

    /// <summary>
    /// AnimationMyBet indexes these 0 to 4 in the order odd/even, high/low, win, show, quinella.
    /// </summary>
    [SerializeField] GameObject[] objBetButtons;
    [SerializeField] BetAniEffect aniEffect = null;

    /// <summary>
    /// Lane number starting at 1; at 0, UpdateDistributeOdds returns without touching any label.
    /// </summary>
    int _nHorseIndex = 1;

    /// <summary>
    /// Subscribes only when logged in, and refreshes at once so the labels match current data
    /// before the next notification.
    /// </summary>
    void OnEnable()
    {
        if (MonoSingleton<Global>.Inst.IsLogined())
        {
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RaceSyncInfo, UpdateDistributeOdds);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.BettingInfo, UpdateBettingInfo);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.BettingEnd, UpdateBettingEnd);

            UpdateDistributeOdds();
        }

        aniEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// NewRaceInfo is registered in Start and removed in OnDestroy, so it stays active while the
    /// object is disabled, unlike the three handlers tied to OnEnable.
    /// </summary>
    void Start()
    {
        MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo);
    }

    void OnDestroy()
    {
        MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo);
    }

    void OnDisable()
    {
        // Global may already be gone during shutdown, so removal is skipped when no instance
        // exists.
        if (MonoSingleton<Global>.GetInstance()) // 로비 선물상자 이벤트에서 hack 접속종료할때 Global.Inst로 호출하니까 PopupBase.OnDestroy에러 나네?..
        {
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RaceSyncInfo, UpdateDistributeOdds);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.BettingInfo, UpdateBettingInfo);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.BettingEnd, UpdateBettingEnd);
        }
    }

    /// <summary>
    /// Fills the odds labels first, then the quinella pair label, then the ticket totals and group
    /// visibility. An index error returns early and leaves the ticket part unchanged.
    /// </summary>
    void UpdateDistributeOdds()
    {
        if (_nHorseIndex == 0)
            return;

        int nOddEvenIndex = 0;
        int nHighLowIndex = 0;

        int nQuinellaHorseNum = 0;
        int nQuinellaHorseNum2 = 1;

        // Without sync data every filled label gets 9990, which SetStringOdds shows as "x 99.9" in
        // white because the lowest passed is 0. Odd/even labels are left as they were, and the
        // quinella label becomes "0-1".
        if (GlobalData.Inst._raceSyncInfo == null)
        {
            for (int i = 0; i < labelHighLow_Odds.Length; i++)
                SetStringOdds(labelHighLow_Odds[i], 9990, 0);

            for (int i = 0; i < labelHighLow_Odds.Length; i++)
                SetStringOdds(labelWin_Odds[i], 9990, 0);

            for (int i = 0; i < labelHighLow_Odds.Length; i++)
                SetStringOdds(labelShow_Odds[i], 9990, 0);

            for (int i = 0; i < labelQuinella_Odds.Length; i++)
                SetStringOdds(labelQuinella_Odds[i], 9990, 0);
        }
        else
        {
            // OddEven
            nOddEvenIndex = GetOddEvenIndex();
            if (-1 == nOddEvenIndex)
            {
                Debug.LogError(string.Format("QuickBetting OddEven Index wrong {0}", _nHorseIndex));
                return;
            }
            // array_OddEven is read with the 1-based group index, and its lowest is the smaller of
            // its first two entries.
            for (int i = 0; i < labelOddEven_Odds.Length; i++)
                SetStringOdds(labelOddEven_Odds[i], GlobalData.Inst._raceSyncInfo.array_OddEven[nOddEvenIndex - 1], GlobalData.Inst._raceSyncInfo.array_OddEven[0] < GlobalData.Inst._raceSyncInfo.array_OddEven[1] ? GlobalData.Inst._raceSyncInfo.array_OddEven[0] : GlobalData.Inst._raceSyncInfo.array_OddEven[1]);

            // HighLow
            nHighLowIndex = GetHighLowIndex();
            if (-1 == nHighLowIndex)
            {
                Debug.LogError(string.Format("QuickBetting HighLow Index wrong {0} {1}", _nHorseIndex, nHighLowIndex));
                return;
            }

            // These lowest values only decide the highlight colour in SetStringOdds.
            long llHighLowLowest = MonoSingleton<Global>.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_HighLow);
            long llWinLowest = MonoSingleton<Global>.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_W_BetInfo);
            long llShowLowest = MonoSingleton<Global>.Inst.GetLowestOdds(GlobalData.Inst._raceSyncInfo.array_P_BetInfo);

            for (int i = 0; i < labelHighLow_Odds.Length; i++)
                SetStringOdds(labelHighLow_Odds[i], GlobalData.Inst._raceSyncInfo.array_HighLow[nHighLowIndex - 1], llHighLowLowest);

            for (int i = 0; i < labelWin_Odds.Length; i++)
                SetStringOdds(labelWin_Odds[i], GlobalData.Inst._raceSyncInfo.array_W_BetInfo[_nHorseIndex - 1], llWinLowest);

            for (int i = 0; i < labelShow_Odds.Length; i++)
                SetStringOdds(labelShow_Odds[i], GlobalData.Inst._raceSyncInfo.array_P_BetInfo[_nHorseIndex - 1], llShowLowest);

            // Quinella
            int nQuinellIndex = 1;
            long llQuinellaOdds = 99900;
            long llQuinellaLowest = 99900;
            // Each entry stands for a pair, with i / 8 and i % 8 as zero-based horse indices. Zero
            // entries are skipped, the overall minimum is tracked for colouring, and the cheapest
            // entry involving this horse is kept.
            for (int i = 0; i < GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo.Length; i++)
            {
                long llOdds = GlobalData.Inst._raceSyncInfo.array_9_8_Q_BetInfo[i];
                if (0 == llOdds)
                    continue;

                if (llOdds < llQuinellaLowest)
                    llQuinellaLowest = llOdds;

                // For example, i = 10 gives 10 / 8 = 1 and 10 % 8 = 2, so the entry counts for
                // lanes 2 and 3.
                if (i / 8 == _nHorseIndex - 1 || i % 8 == _nHorseIndex - 1)
                {
                    if (llOdds < llQuinellaOdds)
                    {
                        nQuinellIndex = i;
                        llQuinellaOdds = llOdds;
                    }
                }
            }

            for (int i = 0; i < labelQuinella_Odds.Length; i++)
                SetStringOdds(labelQuinella_Odds[i], llQuinellaOdds, llQuinellaLowest);

            // Index 10 becomes pair "3-2". If no entry involves the horse, the index stays 1 and
            // the odds stay 99900, giving "2-1" shown as "x 999.0".
            nQuinellaHorseNum = nQuinellIndex % 8 + 1;
            nQuinellaHorseNum2 = nQuinellIndex / 8 + 1;
        }

        // The number sprite follows the first horse, and pairs starting with 1 or 2 get dark text
        // while all others get white.
        spriteQuinellaHorseNumber.spriteName = string.Format("skin_quine_num_{0}", nQuinellaHorseNum);
        if (nQuinellaHorseNum == 1 || nQuinellaHorseNum == 2)
            labelQuinellaHorseNum.color = new Color(16.0f / 255.0f, 38.0f / 255.0f, 70.0f / 255.0f);
        else
            labelQuinellaHorseNum.color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);

        labelQuinellaHorseNum.text = string.Format("{0}-{1}", nQuinellaHorseNum, nQuinellaHorseNum2);

        // My Betting Ticket Count From Horse Number Button
        long ticket_OddEven = 0;    long ticket_HighLow = 0;    long ticket_Win = 0;    long ticket_Show = 0;   long ticket_Quinella = 0;
        for (int i = 0; i < GlobalData.Inst._vecUserBettingInfo.Count; i++)
        {
            HorseRace_BettingInfo _bettingInfo = GlobalData.Inst._vecUserBettingInfo[i];
            if (GlobalData.Inst._vecUserBettingInfo[i].nBettingType == ((int)ENUM_BETTING_TYPE.BT_ODDEVEN))
            {
                // Odd/even and high/low bets store the group index (odd 1, even 2; speed band) in
                // nHorse1, so they are compared with the group index, not the lane.
                if (nOddEvenIndex == _bettingInfo.nHorse1)
                    ticket_OddEven += _bettingInfo.llBetCount;
            }
            else if (GlobalData.Inst._vecUserBettingInfo[i].nBettingType == ((int)ENUM_BETTING_TYPE.BT_HIGHLOW))
            {
                if (nHighLowIndex == _bettingInfo.nHorse1)
                    ticket_HighLow += _bettingInfo.llBetCount;
            }
            else if (GlobalData.Inst._vecUserBettingInfo[i].nBettingType == ((int)ENUM_BETTING_TYPE.BT_WIN))
            {
                if (_nHorseIndex == _bettingInfo.nHorse1)
                    ticket_Win += _bettingInfo.llBetCount;
            }
            else if (GlobalData.Inst._vecUserBettingInfo[i].nBettingType == ((int)ENUM_BETTING_TYPE.BT_SHOW))
            {
                if (_nHorseIndex == _bettingInfo.nHorse1)
                    ticket_Show += _bettingInfo.llBetCount;
            }
            else if (GlobalData.Inst._vecUserBettingInfo[i].nBettingType == ((int)ENUM_BETTING_TYPE.BT_QUINELLA))
            {
                int nTempHorseNum = _bettingInfo.nHorse1;
                int nTempHorseNum2 = _bettingInfo.nHorse2;

                // Quinella bets may store either order, and so may the displayed pair. The pair is
                // matched in either order.
                if (nTempHorseNum > nTempHorseNum2)
                {
                    int nTemp = nTempHorseNum;
                    nTempHorseNum = nTempHorseNum2;
                    nTempHorseNum2 = nTemp;
                }

                // The displayed pair is not sorted (i % 8 + 1 first), so the sorted bet is still
                // compared in both orders.
                if ((nQuinellaHorseNum == nTempHorseNum && nQuinellaHorseNum2 == nTempHorseNum2) || (nQuinellaHorseNum == nTempHorseNum2 && nQuinellaHorseNum2 == nTempHorseNum))
                    ticket_Quinella += _bettingInfo.llBetCount;
            }
        }

        // With tickets the group shows and the first odds label hides; with none the reverse.
        // Counts use thousands separators, e.g. 12345 as "12,345".
        goBetting_OddEven.SetActive(ticket_OddEven != 0);
        labelOddEven_Odds[0].gameObject.SetActive(ticket_OddEven == 0);
        labelOddEven_Tickets.text = string.Format("{0:#,##0}", ticket_OddEven);

        goBetting_HighLow.SetActive(ticket_HighLow != 0);
        labelHighLow_Odds[0].gameObject.SetActive(ticket_HighLow == 0);
        labelHighLow_Tickets.text = string.Format("{0:#,##0}", ticket_HighLow);

        goBetting_Win.SetActive(ticket_Win != 0);
        labelWin_Odds[0].gameObject.SetActive(ticket_Win == 0);
        labelWin_Tickets.text = string.Format("{0:#,##0}", ticket_Win);

        goBetting_Show.SetActive(ticket_Show != 0);
        labelShow_Odds[0].gameObject.SetActive(ticket_Show == 0);
        labelShow_Tickets.text = string.Format("{0:#,##0}", ticket_Show);

        goBetting_Quinella.SetActive(ticket_Quinella != 0);
        labelQuinella_Odds[0].gameObject.SetActive(ticket_Quinella == 0);
        labelQuinella_Tickets.text = string.Format("{0:#,##0}", ticket_Quinella);
    }

    /// <summary>
    /// Animates the bet just received before the refresh rebuilds the labels.
    /// </summary>
    void UpdateBettingInfo()
    {
        AnimationMyBet( GlobalData.Inst._bettingInfo.clBetInfo );
        UpdateDistributeOdds();
    }

    void UpdateNewRaceInfo()
    {
        // Clears the stored bet history only when Global's reset flag is set.
        if (MonoSingleton<Global>.Inst._bResetMyBet)
        {
            MonoSingleton<Global>.Inst.ClearUserBetHistoryAndRatio();
        }
    }

    void UpdateBettingEnd()
    {
        PopupManager.RemoveAllMsgBoxes();
        BettingPopup.Destroy();
    }

    /// <summary>
    /// The colour check uses the raw values before scaling. The last digit is then dropped by
    /// integer division and one decimal is kept: 12345 becomes 1234, then 123.4, shown as "x
    /// 123.4".
    /// </summary>
    void SetStringOdds(UILabel label, long llOdds, long llLowest)
    {
        if (llOdds == llLowest)
            label.color = new Color(205.0f / 255.0f, 112.0f / 255.0f, 158.0f / 255.0f);
        else
            label.color = Color.white;

        llOdds /= 10;
        float floatOdds = llOdds / 10.0f;
        label.text = string.Format("x {0}", floatOdds.ToString("N1"));
    }

    /// <summary>
    /// Lanes 1 to 9 map to 1 for odd and 2 for even; any other value returns -1.
    /// </summary>
    int GetOddEvenIndex()
    {
        int nOddEvenIndex = -1;

        if (_nHorseIndex == 1 || _nHorseIndex == 3 || _nHorseIndex == 5 || _nHorseIndex == 7 || _nHorseIndex == 9)
            nOddEvenIndex = 1;  // 홀수
        else if (_nHorseIndex == 2 || _nHorseIndex == 4 || _nHorseIndex == 6 || _nHorseIndex == 8)
            nOddEvenIndex = 2;  // 짝수

        return nOddEvenIndex;
    }

    /// <summary>
    /// With 9 horses lanes 1–3, 4–6 and 7–9 give bands 1, 2 and 3. With 8 horses the loop pairs
    /// lanes into 4 bands. Any other horse count or a lane out of range returns -1.
    /// </summary>
    int GetHighLowIndex()
    {
        int nHighLowIndex = -1;
        if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount == 9)
        {
            // 저속이 1 ~ 3
            if (_nHorseIndex <= 3)
                nHighLowIndex = 1;
            // 중속이 4 ~ 6
            else if (_nHorseIndex <= 6)
                nHighLowIndex = 2;
            // 고속이 7 ~ 9
            else if (_nHorseIndex <= 9)
                nHighLowIndex = 3;
            else
            // Error
                nHighLowIndex = -1; 
        }
        else if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount == 8)
        {
            // For lane 5: 5 <= 2 fails, 5 <= 4 fails, 5 <= 6 holds at i = 2, so the band is 3.
            for (int i = 0; i < 4; ++i)
            {
                if (_nHorseIndex <= (i + 1) * 2)
                {
                    nHighLowIndex = i + 1;
                    break;
                }
            }
        }
        
        return nHighLowIndex;    
    }

    #region Inspector UI
    public void SetHorseIdx(int idx)
    {
        _nHorseIndex = idx;
        UpdateDistributeOdds();
    }

    public void SetHorseInfo(HorseRace_SIM_HorseInfo horseInfo)
    {
        // The lane number becomes the horse index, and the object is activated before the refresh.
        _nHorseIndex = horseInfo.nLaneNumber;
        gameObject.SetActive(true);
        UpdateDistributeOdds();
    }
    #endregion

    #region Quick Betting Button
    /// <summary>
    /// Picks the bet type by comparing the clicked label's text with localized strings, so the
    /// button labels must hold exactly those values. Odd/even and high/low send the group index as
    /// the horse number; quinella here sends the lane with 0 as the second horse.
    /// </summary>
    public void OnClickQuickBetting(UILabel label)
    {
        int nHorseNum = _nHorseIndex;
        ENUM_BETTING_TYPE eBetType;
        if (label.text == MonoSingleton<Global>.Inst.GetLocalizationValue("MyBettingInfo_Exotic_OE_Short"))
        {
            nHorseNum = GetOddEvenIndex();
            eBetType = ENUM_BETTING_TYPE.BT_ODDEVEN;
        }
        else if (label.text == MonoSingleton<Global>.Inst.GetLocalizationValue("MyBettingInfo_Exotic_HL_Short"))
        {
            nHorseNum = GetHighLowIndex();
            eBetType = ENUM_BETTING_TYPE.BT_HIGHLOW;
        }
        else if (label.text == MonoSingleton<Global>.Inst.GetLocalizationValue("Win"))
        {
            eBetType = ENUM_BETTING_TYPE.BT_WIN;
        }
        else if (label.text == MonoSingleton<Global>.Inst.GetLocalizationValue("Show"))
        {
            eBetType = ENUM_BETTING_TYPE.BT_SHOW;
        }
        else if (label.text == MonoSingleton<Global>.Inst.GetLocalizationValue("Quinella"))
        {
            eBetType = ENUM_BETTING_TYPE.BT_QUINELLA;
        }
        else
        {
            Debug.LogError("Wrong OnClickBetting BetType");
            return;
        }

        ShowBettingPopup(eBetType, nHorseNum, 0, false, true);
    }

    /// <summary>
    /// Parses the "a-b" pair text set by UpdateDistributeOdds, e.g. "3-2" gives horses 3 and 2.
    /// Text without a dash or with non-numeric parts makes Substring or Convert.ToInt32 throw.
    /// </summary>
    public void OnClickQuickBettingQuinella(UILabel label)
    {
        ENUM_BETTING_TYPE eBetType = ENUM_BETTING_TYPE.BT_QUINELLA;
        string strQuinellStr = label.text;

        int nDashIndex = strQuinellStr.IndexOf("-");

        int nHorseNum = Convert.ToInt32(strQuinellStr.Substring(0, nDashIndex));
        int nHorseNum2 = Convert.ToInt32(strQuinellStr.Substring(nDashIndex + 1, strQuinellStr.Length - (nDashIndex + 1)));

        ShowBettingPopup(eBetType, nHorseNum, nHorseNum2, false, true);
    }

    /// <summary>
    /// Removes any open popup first so only one exists, then opens a new one with the stored
    /// pre-bet ticket count.
    /// </summary>
    public void ShowBettingPopup(ENUM_BETTING_TYPE eBetType, int nHorseNum1, int nHorseNum2, bool bAutoBetting, bool bQuickBetting)
    {
        aniEffect.gameObject.SetActive(false);

        if (null != BettingPopup.Inst)
        {
            BettingPopup.Destroy();
        }

        BettingPopup.Create();
        BettingPopup.Inst.SetEnv(eBetType, nHorseNum1, nHorseNum2, GlobalData.Inst._llPreBetTicketCount, bAutoBetting, bQuickBetting);
        BettingPopup.Inst.InstantShow();
    }

    /// <summary>
    /// Does nothing while BettingMain exists. Otherwise it plays the bet effect on the button whose
    /// content matches the new bet, and bets for other horses or groups leave nIndex at -1 and play
    /// nothing.
    /// </summary>
    public void AnimationMyBet(HorseRace_BettingInfo clBetInfo)
    {
        if (BettingMain.Inst != null)
            return;

        ENUM_BETTING_TYPE BetType = (ENUM_BETTING_TYPE)clBetInfo.nBettingType;
        int nIndex = -1;

        // OddEven
        if (BetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
        {
            if (GetOddEvenIndex() == clBetInfo.nHorse1)
                nIndex = 0;
        }
        else if (BetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
        {
            if (GetHighLowIndex() == clBetInfo.nHorse1)
                nIndex = 1;
        }
        else if (BetType == ENUM_BETTING_TYPE.BT_WIN)
        {
            if (_nHorseIndex == clBetInfo.nHorse1)
                nIndex = 2;
        }
        else if (BetType == ENUM_BETTING_TYPE.BT_SHOW)
        {
            if (_nHorseIndex == clBetInfo.nHorse1)
                nIndex = 3;
        }
        else if (BetType == ENUM_BETTING_TYPE.BT_QUINELLA)
        {
            // Reads the pair from the label, so the bet is compared with the pair last shown, in
            // either order.
            string strQuinellStr = labelQuinellaHorseNum.text;

            int nDashIndex = strQuinellStr.IndexOf("-");

            int nHorseNum = Convert.ToInt32(strQuinellStr.Substring(0, nDashIndex));
            int nHorseNum2 = Convert.ToInt32(strQuinellStr.Substring(nDashIndex + 1, strQuinellStr.Length - (nDashIndex + 1)));

            if ((nHorseNum == clBetInfo.nHorse1 && nHorseNum2 == clBetInfo.nHorse2) || (nHorseNum == clBetInfo.nHorse2 && nHorseNum2 == clBetInfo.nHorse1))
                nIndex = 4;
        }
        else
            return;


        if( -1 == nIndex)
            return;

        // The effect is moved under the matching button and placed 29 units below its origin
        // before playing with the bet's count.
        aniEffect.transform.parent = objBetButtons[nIndex].transform;
        aniEffect.gameObject.SetActive(true);

        aniEffect.transform.localPosition = new Vector3(0.0f, -29.0f, 0.0f);

        aniEffect.SetBetType(true, BetType, clBetInfo.llBetCount);
    }
    #endregion
}
