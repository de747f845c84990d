/*
 * Renders one row of the player's betting history in an infinite scroll list. SetData unpacks a
 * Data value into UpdateData. UpdateData either fills the race, bet type, picked horses, tickets,
 * stake and payout columns, or turns the row into a continue row that requests the given history
 * page on click. CheckVisibilty toggles the collider with the background sprite's visibility and
 * reports the row to the list populator when it goes out of view.
 */
using UnityEngine;

public class ItemHorseKeepingBookList : DerbyInfiniteItemBehavior
{
	private const int _nWinBettingTypeWin = 0x00000001;
	private const int _nWinBettingTypeShow = 0x00000002;
	private const int _nWinBettingTypeQ = 0x00000004;
	private const int _nWinBettingTypeOddEven = 0x00000008;
	private const int _nWinBettingTypeHighLow = 0x00000010;

	private const int nSpriteVCount = 5;

    [SerializeField]
    private UILabel _labelRaceNo;
    [SerializeField]
    private UILabel _labelBetting;
    [SerializeField]
    private UILabel _labelHorseNo;
    [SerializeField]
    private UILabel _labelTicket;
    [SerializeField]
    private UILabel _labelBettingG;
    [SerializeField]
    private UILabel _labelPayoutG;
    [SerializeField]
    private UILabel _labelContinue;
    [SerializeField]
    private UISprite _spriteBG;

    public GameObject[] spriteLineV;

    /// <summary>
    /// Page requested by OnClick; it is set to 0 for history rows, so clicking them sends nothing.
    /// </summary>
    private int _nContinuePageNum;

    public struct Data
    {
        public HorseRace_BettingHistory bettingHistory;
        public bool bContinue;
        public int nPageNum;
    }

    public override bool verifyVisibility()
    {
        return (panel.IsVisible(_labelRaceNo));
    }

    protected override void CheckVisibilty()
    {
        // Acts only when visibility changes; becoming invisible starts
        // listPopulator.ItemIsInvisible for this item number.
        bool isV = panel.IsVisible(_spriteBG);

        if (isV != isVisible)
        {
            isVisible = isV;
            thisCollider.enabled = isVisible;

            if (!isVisible)
            {
                StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
            }
        }
    }

    public override void SetData(object data)
    {
        // data must be an ItemHorseKeepingBookList.Data; any other type makes the unboxing cast
        // throw.
        ItemHorseKeepingBookList.Data d = (ItemHorseKeepingBookList.Data)data;
        HorseRace_BettingHistory bettingHistory = d.bettingHistory;

        UpdateData(bettingHistory, d.bContinue, d.nPageNum);
    }

	public void UpdateData(HorseRace_BettingHistory bettingHistory, bool bContinue, int nPageNum)
	{
		if (!bContinue)
		{
			SetBettinResult(bettingHistory.nSeqNo, bettingHistory.nRaceSeason, bettingHistory.nRaceOrder, bettingHistory.nRaceType,
							bettingHistory.nBetType, bettingHistory.nBetHorseNo1, bettingHistory.nBetHorseNo2, bettingHistory.nBetCount, 
							bettingHistory.llBetMoney, bettingHistory.llWinMoney);
			_nContinuePageNum = 0;
		}
		else
		{
			SetContinue();
			_nContinuePageNum = nPageNum;
		}
	}

    public void SetContinue()
    {
        // spriteLineV must have at least nSpriteVCount (5) entries or this loop throws.
        for (int i = 0; i < nSpriteVCount; i++)
        {
            spriteLineV[i].SetActive(false);
        }
        _labelRaceNo.gameObject.SetActive(false);
        _labelBetting.gameObject.SetActive(false);
        _labelHorseNo.gameObject.SetActive(false);
        _labelTicket.gameObject.SetActive(false);
        _labelBettingG.gameObject.SetActive(false);
        _labelPayoutG.gameObject.SetActive(false);
        _labelContinue.gameObject.SetActive(true);
    }

    public void SetBettinResult(int nSeqNo, int nRaceSeason, int nRaceOrder,
									 int nRaceType, int nBetType, int nBetHorseNo1, int nBetHorseNo2, 
									 int nBetCount, long llBetMoney, long llWinMoney) 
    {
        for (int i = 0; i < nSpriteVCount; i++) 
        {
            spriteLineV[i].SetActive(true);
        }
        _labelRaceNo.gameObject.SetActive(true);
        _labelBetting.gameObject.SetActive(true);
        _labelHorseNo.gameObject.SetActive(true);
        _labelTicket.gameObject.SetActive(true);
        _labelBettingG.gameObject.SetActive(true);
        _labelPayoutG.gameObject.SetActive(true);
        _labelContinue.gameObject.SetActive(false);

        _labelRaceNo.text = string.Format("DK{0} - {1}", nRaceSeason, nRaceOrder);
        _labelTicket.text = string.Format("{0:#,##0}", nBetCount);

		string strBetType = string.Empty;
		// GlobalData turns the raw nBetType into an ENUM_BETTING_TYPE and then into its display
		// name.
		strBetType = Singleton<GlobalData>.Inst.GetBettingTypeStr(Singleton<GlobalData>.Inst.GetBettingTypeEnum(nBetType));

		string strBetHorseNo1 = string.Empty;

		// The picks column depends on the bet type. Odd/even maps 1 and 2 to Odd and Even,
		// high/low maps 1 to 4 to A to D, and any other value for those types leaves it empty.
		// Other types show horse 1, plus horse 2 when it is nonzero: picks 3 and 7 give "3, 7",
		// and picks 5 and 0 give "5".
		if (nBetType == (int)ENUM_BETTING_TYPE.BT_ODDEVEN)
		{
			if (nBetHorseNo1 == 1)
			{
				strBetHorseNo1 = "Odd";
			}
			else if (nBetHorseNo1 == 2)
			{
				strBetHorseNo1 = "Even";
			}
		}
		else if (nBetType == (int)ENUM_BETTING_TYPE.BT_HIGHLOW)
		{
			if (nBetHorseNo1 == 1)
			{
				strBetHorseNo1 = "A";
			}
			else if (nBetHorseNo1 == 2)
			{
				strBetHorseNo1 = "B";
			}
			else if (nBetHorseNo1 == 3)
			{
				strBetHorseNo1 = "C";
			}
			else if (nBetHorseNo1 == 4)
			{
				strBetHorseNo1 = "D";
			}
		}
		else
		{
			strBetHorseNo1 = nBetHorseNo1.ToString();

			if (nBetHorseNo2 != 0)
			{
				strBetHorseNo1 = strBetHorseNo1 + ", " + nBetHorseNo2.ToString();
			}
		}


        _labelBetting.text = strBetType;
        _labelHorseNo.text = strBetHorseNo1;

		long llBettingG = nBetCount * 1000; // Betting G CostG는 티켓수당 1000G가 필요하다 했으니 역으로 계산해준다
        // Example: 12 tickets give 12000, shown as "12,000 G".
        _labelBettingG.text = string.Format("{0:#,##0} G", llBettingG);
		_labelPayoutG.text = string.Format("{0:#,##0} G", llWinMoney);
    }

    public void OnClick()
    {
        if (_nContinuePageNum != 0)
        {
			// Unlike the win history row, this request carries no sort type.
			SendPacketProcessing.Inst.Cmd_HorseRace_UserBettingHistory_Req(Singleton<GlobalData>.Inst.GetMyUserNo(), _nContinuePageNum);
        }
    }
}
