/*
 * Renders one row of the winning-bet history in an infinite scroll list. SetData unpacks a Data
 * value into UpdateData. UpdateData either fills the row from a history entry or turns it into a
 * continue row. A continue row hides every column and, when clicked, requests the stored page of
 * history with the stored sort type. CheckVisibilty toggles the row's collider with its visibility
 * and reports the row to the list populator when it leaves view.
 */
using UnityEngine;
using System.Text;

public class ItemBettingResultList : DerbyInfiniteItemBehavior
{
	private const int nSpriteVCount = 4;

	/// <summary>
	/// Bit flags tested against nWinBetType; several can be set at once.
	/// </summary>
	private const int _nWinBettingTypeWin = 0x00000001;
	private const int _nWinBettingTypeShow = 0x00000002;
	private const int _nWinBettingTypeQ = 0x00000004;
	private const int _nWinBettingTypeOddEven = 0x00000008;
	private const int _nWinBettingTypeHighLow = 0x00000010;

	[SerializeField]
	private UILabel _labelNo;
	[SerializeField]
	private UILabel _labelRaceNo;
	[SerializeField]
	private UILabel _labelTicket;
	[SerializeField]
	private UILabel _labelWinBetting;
	[SerializeField]
	private UILabel _labelPayoutG;
	[SerializeField]
	private UILabel _labelContinue;
	[SerializeField]
	private UISprite _spriteBG;
	
	public GameObject[] spriteLineV;

	/// <summary>
	/// Page to request on click; it is 0 for normal rows, which makes OnClick do nothing.
	/// </summary>
	private int _nContinuePageNum;
	private int _nSortType;

	/// <summary>
	/// Payload handed to SetData. bContinue selects a continue row, in which case nPageNum and
	/// nSortType are used instead of the history entry.
	/// </summary>
	public struct Data
	{
		public HorseRace_WinBettingHistory winBettingHistory;
		public bool bContinue;
		public int nPageNum;
		public int nSortType;
	}

	public override bool verifyVisibility()
	{
		return (panel.IsVisible(_labelNo));
	}

	protected override void CheckVisibilty()
	{
		// Visibility is judged by the background sprite, and work is done only when it changes.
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
		// data must be an ItemBettingResultList.Data; any other type makes the unboxing cast
		// throw.
		ItemBettingResultList.Data d = (ItemBettingResultList.Data)data;
		HorseRace_WinBettingHistory winBettingHistory = d.winBettingHistory;

		UpdateData(winBettingHistory, d.bContinue, d.nPageNum, d.nSortType);
	}

	public void UpdateData(HorseRace_WinBettingHistory winBettingHistory, bool bContinue, int nPageNum, int nSorType)
	{
		if (!bContinue)
		{
			SetBettinResult(winBettingHistory.nSeqNo, 
			winBettingHistory.nRaceSeason, winBettingHistory.nRaceOrder, winBettingHistory.nRaceType, 
			winBettingHistory.nBetCount, 
			winBettingHistory.nWinBetType, winBettingHistory.llWinMoney);
			_nContinuePageNum = 0;
		}
		else
		{
			SetContinue();
			_nContinuePageNum = nPageNum;
			_nSortType = nSorType;
		}
	}

	public void SetContinue()
	{
		// spriteLineV must hold at least nSpriteVCount (4) entries.
		for (int i = 0; i < nSpriteVCount; i++)
		{
			spriteLineV[i].SetActive(false);
		}
		_labelNo.gameObject.SetActive(false);
		_labelRaceNo.gameObject.SetActive(false);
		_labelTicket.gameObject.SetActive(false);
		_labelWinBetting.gameObject.SetActive(false);
		_labelPayoutG.gameObject.SetActive(false);
		_labelContinue.gameObject.SetActive(true);
	}

	public void SetBettinResult(int nSeqNo, 
									int nRaceSeason, int nRaceOrder, int nRaceType, 
									int nBetCount, 
									int nWinBetType, long llWinMoney)
	{
		for (int i = 0; i < nSpriteVCount; i++)
		{
			spriteLineV[i].SetActive(true);
		}
		_labelNo.gameObject.SetActive(true);
		_labelRaceNo.gameObject.SetActive(true);
		_labelTicket.gameObject.SetActive(true);
		_labelWinBetting.gameObject.SetActive(true);
		_labelPayoutG.gameObject.SetActive(true);
		_labelContinue.gameObject.SetActive(false);

		_labelNo.text = nSeqNo.ToString();
		// For example, season 3 and order 7 give "DK3 - 7", and a ticket count of 12345 shows as
		// "12,345".
		_labelRaceNo.text = string.Format("DK{0} - {1}", nRaceSeason, nRaceOrder);
		_labelTicket.text = string.Format("{0:#,##0}", nBetCount);

		string strWinBetType = string.Empty;
		
		StringBuilder sb = new StringBuilder();
		int nCount = 0;

		// Names are appended in a fixed order that is not bit order: odd/even, high/low, win,
		// show, quinella, with ", " between them. Example: 0x19 sets the win, odd/even and
		// high/low bits, giving the odd/even, high/low and win names in that order. A value of 0
		// leaves the label empty.
		if ((nWinBetType & _nWinBettingTypeOddEven) != 0)
		{
			if (nCount != 0)
				sb.Append(", ");

			sb.Append(Singleton<GlobalData>.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_ODDEVEN));
			nCount++;
		}

		if ((nWinBetType & _nWinBettingTypeHighLow) != 0)
		{
			if (nCount != 0)
				sb.Append(", ");

			sb.Append(Singleton<GlobalData>.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_HIGHLOW));
			nCount++;
		}

		if ((nWinBetType & _nWinBettingTypeWin) != 0)
		{
			if (nCount != 0)
				sb.Append(", ");

			sb.Append(Singleton<GlobalData>.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_WIN));
			nCount++;
		}

		if ((nWinBetType & _nWinBettingTypeShow) != 0)
		{
			if (nCount != 0)
				sb.Append(", ");

			sb.Append(Singleton<GlobalData>.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_SHOW));
			nCount++;
		}

		if ((nWinBetType & _nWinBettingTypeQ) != 0)
		{
			if (nCount != 0)
				sb.Append(", ");

			sb.Append(Singleton<GlobalData>.Inst.GetBettingTypeStr(ENUM_BETTING_TYPE.BT_QUINELLA));
			nCount++;
		}

		strWinBetType = sb.ToString();

		_labelWinBetting.text = strWinBetType;
		
		// For example, 1500000 shows as "1,500,000 G".
		_labelPayoutG.text = string.Format("{0:#,##0} G", llWinMoney);
	}

	public void OnClick()
	{
		if (_nContinuePageNum != 0)
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_UserWinBettingHistory_Req(Singleton<GlobalData>.Inst.GetMyUserNo(), _nSortType, _nContinuePageNum);
		}
	}
}
