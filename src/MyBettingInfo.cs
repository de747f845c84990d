/*
 * Lists the logged-in user's bets for the current race in a horizontal scroll view, with the total
 * ticket count. OnEnable registers UpdateBettingInfo for BettingInfo updates and rebuilds at once;
 * OnDisable removes the registration. Each rebuild sizes the item bars to the bet list, places
 * them side by side and writes a type label and ticket count into each bar's ItemBettingResult.
 * Update enables the left and right buttons from the scroll bar position, and ScrollUp and
 * ScrollDown page the bar by its visible size.
 */
using System.Text;
using UnityEngine;

public class MyBettingInfo : ScrollViewBasic
{
    /// <summary>
    /// With this many item bars or fewer, Update pins the scroll bar to 0 and disables both arrow
    /// buttons.
    /// </summary>
    private const int _nEmptyItemCount = 3;

    [SerializeField]
    private UILabel _labelTicketCount;

    [SerializeField]
    private UILabel _labelNoBettingList;

    [SerializeField]
    private UIButton _btnLeft;
    [SerializeField]
    private UIButton _btnRight;

    [SerializeField]
    private UIScrollBar _scrollBar;

    [SerializeField]
    private GameObject _bettingInfoListView;

    /// <summary>
    /// Horizontal spacing between item bars; bar i is placed at x = _itemWidth * i, so with 200 the
    /// third bar sits at 400.
    /// </summary>
    [SerializeField]
    private int _itemWidth;

    int _nCurShowRaceNo = 0;
    int _nCurMyBetCount = 0;

    float _fScrollBarValue = 0;

    /// <summary>
    /// Only registers and rebuilds when logged in; _bInit is cleared before UpdateBettingInfo runs.
    /// </summary>
    protected override void OnEnable()
    {
        if (MonoSingleton<Global>.Inst.IsLogined() )
        {
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.BettingInfo, UpdateBettingInfo);

            _bInit = false;

            UpdateBettingInfo();
        }
    }

    public void OnDisable()
    {
        // Checks that the Global instance still exists before removing the delegate, since
        // OnDisable also runs when objects are destroyed.
        if (MonoSingleton<Global>.GetInstance())
        {
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.BettingInfo, UpdateBettingInfo);
        }
    }

    /// <summary>
    /// Rebuilds the whole list from _vecUserBettingInfo on every call, so as the BettingInfo
    /// delegate it keeps the view in step with new bets.
    /// </summary>
    public void UpdateBettingInfo()
    {
        if (!MonoSingleton<Global>.Inst.IsLogined())
        {
            return;
        }

        _nItemCount = Singleton<GlobalData>.Inst._vecUserBettingInfo.Count;

        _nCurShowRaceNo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nRaceOrder;
        _nCurMyBetCount = _nItemCount;

        // With no bets the bars are removed, the empty message replaces the list and the ticket
        // total shows "-".
        if (_nItemCount == 0)
        {
            DeleteItemInfoBar();

            _labelNoBettingList.gameObject.SetActive(true);
            _bettingInfoListView.SetActive(false);

            _labelTicketCount.text = "-";
        }
        else
        {
            // AdjustListItemCount runs before the loop because each bar is then accessed by index
            // up to _nItemCount - 1.
            AdjustListItemCount(_nItemCount);

            _labelNoBettingList.gameObject.SetActive(false);
            _bettingInfoListView.SetActive(true);

            int nHorseCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;

            long llMyBettingCount = 0;

            for (int i = 0; i < _nItemCount; ++i)
            {
                _listItemInfoBar[i].Transform.parent = _parent;

                Vector3 vecPos = Vector3.zero;
                _listItemInfoBar[i].Transform.localPosition = new Vector3(vecPos.x + (_itemWidth) * i, vecPos.y, vecPos.z);
                _listItemInfoBar[i].Transform.localScale = Vector3.one;

                int nFirstNumber = Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nHorse1;
                int nSecondNumber = Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nHorse2;
                long llBetCount = Singleton<GlobalData>.Inst._vecUserBettingInfo[i].llBetCount;

                // Sum of tickets across all bets, shown after the loop; bets of 3 and 1,200
                // tickets show "1,203".
                llMyBettingCount += llBetCount;

                ItemBettingResult itemBettingResult = _listItemInfoBar[i].GetComponent<ItemBettingResult>();

                // Win and show append the horse number to a localized name, quinella appends both
                // numbers, odd/even picks one localized label by nFirstNumber 1 or 2 (any other
                // value writes neither label), and high/low appends a group letter.
                if (Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_WIN)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Win"));
                    strBuilder.Append(" ");
                    strBuilder.Append(nFirstNumber.ToString());
                    itemBettingResult._labelBettingType.text = strBuilder.ToString();

                    itemBettingResult._labelTicketCount.text = string.Format("{0:#,##0}", llBetCount);
                }
                else if (Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_SHOW)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_SHW"));
                    strBuilder.Append(" ");
                    strBuilder.Append(nFirstNumber.ToString());
                    itemBettingResult._labelBettingType.text = strBuilder.ToString();
                    
                    itemBettingResult._labelTicketCount.text = string.Format("{0:#,##0}", llBetCount);
                }
                else if (Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_QUINELLA)
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_QNL"));
                    strBuilder.Append(" ");
                    strBuilder.Append(nFirstNumber.ToString());
                    strBuilder.Append(" ");
                    strBuilder.Append(nSecondNumber.ToString());
                    itemBettingResult._labelBettingType.text = strBuilder.ToString();

                    itemBettingResult._labelTicketCount.text = string.Format("{0:#,##0}", llBetCount);
                }
                else if (Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_ODDEVEN)
                {
                    if (nFirstNumber == 1)
                    {
                        _listItemInfoBar[i].GetComponent<ItemBettingResult>()._labelBettingType.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_ExoticO");
                        _listItemInfoBar[i].GetComponent<ItemBettingResult>()._labelTicketCount.text = string.Format("{0:#,##0}", llBetCount);
                    }
                    else if (nFirstNumber == 2)
                    {
                        _listItemInfoBar[i].GetComponent<ItemBettingResult>()._labelBettingType.text = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_ExoticE");
                        _listItemInfoBar[i].GetComponent<ItemBettingResult>()._labelTicketCount.text = string.Format("{0:#,##0}", llBetCount);
                    }
                }
                else if (Singleton<GlobalData>.Inst._vecUserBettingInfo[i].nBettingType == (int)ENUM_BETTING_TYPE.BT_HIGHLOW)
                {
                    int nA = 65;
                    // 65 is the char code of 'A', so nFirstNumber 2 shows as "B".
                    _listItemInfoBar[i].GetComponent<ItemBettingResult>()._labelBettingType.text = string.Format("{0} {1}", MonoSingleton<Global>.Inst.GetLocalizationValue("Betting_Exotic"), ((char)(nA + nFirstNumber - 1)).ToString());
                    _listItemInfoBar[i].GetComponent<ItemBettingResult>()._labelTicketCount.text = string.Format("{0:#,##0}", llBetCount);
                }
            }

            _scrollView.ResetPosition();

            _labelTicketCount.text = string.Format("{0:#,##0}", llMyBettingCount);
        }
    }

    /// <summary>
    /// Polls the scroll bar every frame to enable the arrow buttons; nothing is done while there
    /// are no bars.
    /// </summary>
    void Update()
    {
        if (_listItemInfoBar.Count == 0)
            return;

        // btn enabled check
        if (_listItemInfoBar.Count <= _nEmptyItemCount)
        {
            _scrollBar.value = 0;

            _btnLeft.isEnabled = false;
            _btnRight.isEnabled = false;
        }
        else
        {
            // Exact comparisons with 0 and 1 hold at the ends because ScrollUp and ScrollDown
            // assign exactly 0 or 1 when they reach them.
            if (_scrollBar.value == 0)
            {
                _btnLeft.isEnabled = false;
            }
            else
            {
                _btnLeft.isEnabled = true;
            }

            if (_scrollBar.value == 1)
            {
                _btnRight.isEnabled = false;
            }
            else
            {
                _btnRight.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Pages left by one visible width: barSize is the visible fraction of the content, so value
    /// 0.5 with barSize 0.3 becomes 0.2, and the next press clamps to 0.
    /// </summary>
    public void ScrollUp()
    {
        UIScrollBar targetScrollBar = _scrollBar;

        // A bar size of 1 means all content fits, so the value is reset to 0 instead of paging.
        if (targetScrollBar.barSize == 1)
        {
            targetScrollBar.value = 0;
            return;
        }

        if (targetScrollBar.value - targetScrollBar.barSize <= 0)
        {
            targetScrollBar.value = 0;
        }
        else
        {
            targetScrollBar.value -= targetScrollBar.barSize;
        }
    }

    /// <summary>
    /// Mirror of ScrollUp: value 0.5 with barSize 0.3 becomes 0.8, and the next press clamps to 1
    /// since 0.8 + 0.3 &gt;= 1.
    /// </summary>
    public void ScrollDown()
    {
        UIScrollBar targetScrollBar = _scrollBar;

        if (targetScrollBar.barSize == 1)
        {
            // As in ScrollUp, when all content fits the value goes to 0, not 1.
            targetScrollBar.value = 0;
            return;
        }

        if (targetScrollBar.value + targetScrollBar.barSize >= 1)
        {
            targetScrollBar.value = 1;
        }
        else
        {
            targetScrollBar.value += targetScrollBar.barSize;
        }
    }
}
