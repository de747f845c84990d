/*
 * Shows the player's winning-bet history as a paged list, newest first or oldest first. Enabling
 * or choosing a sort resets to page 1, clears the cached history and requests page 1 with the
 * current sort type. Each UserWinBettingHistory update advances the page and rebuilds the list
 * from all cached entries. A continue row is added when GlobalData reports more entries.
 */
using UnityEngine;
using System.Collections;

public class MyInfo_Result : MonoBehaviour
{
	public DerbyInfiniteListPopulator _infiniteListPanel;
	public int _nItemCount;

	/// <summary>
	/// Sort codes passed with the request: 1 for newest first, 2 for oldest first.
	/// </summary>
	private const int SORTTYPE_DESC = 1;
	private const int SORTTYPE_ASC = 2;
	
	/// <summary>
	/// This is kept across enables, so reopening the panel repeats the last chosen order.
	/// </summary>
	private int _nSortType = SORTTYPE_DESC;
	private int _nPageNum = 1;


	public void OnClickSortTypeLastest()
	{
		_nPageNum = 1;
		// This is the same value as SORTTYPE_DESC.
		_nSortType = 1;
		GlobalData.Inst.ClearListWinBetHistory();
		SendPacketProcessing.Inst.Cmd_HorseRace_UserWinBettingHistory_Req(GlobalData.Inst.GetMyUserNo(), _nSortType, _nPageNum);
	}

	public void OnClickSortTypeOldest()
	{
		_nPageNum = 1;
		_nSortType = 2;
		GlobalData.Inst.ClearListWinBetHistory();
		SendPacketProcessing.Inst.Cmd_HorseRace_UserWinBettingHistory_Req(GlobalData.Inst.GetMyUserNo(), _nSortType, _nPageNum);
	}

    public void UpdateUserWinBettingHistory()
    {
        // For example, after the page-1 reply the rows are built with nPageNum 2.
        _nPageNum++;
        InsertUserBettingWinHistory();
    }

	void OnEnable()
    {
	    if(Global.Inst.IsLogined() == true)
	    {
            Global.Inst.AddDelegate(UPDATE_TYPE.UserWinBettingHistory, new Global.CallFunc(UpdateUserWinBettingHistory));
	    }

		_nPageNum = 1;
        GlobalData.Inst.ClearListWinBetHistory();
		SendPacketProcessing.Inst.Cmd_HorseRace_UserWinBettingHistory_Req(GlobalData.Inst.GetMyUserNo(), _nSortType, _nPageNum);
    }

    void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
            Global.Inst.RemoveDelegate(UPDATE_TYPE.UserWinBettingHistory, new Global.CallFunc(UpdateUserWinBettingHistory));
		}
	}

    public void InsertUserBettingWinHistory()
	{
		_nItemCount = GlobalData.Inst._listWinBetHistory.Count;

		ArrayList listData = new ArrayList();

		// With no cached entries only the indicator is hidden, and the table is left untouched.
		if (_nItemCount == 0)
		{
			GlobalCamera.Inst.HideIndicator();
			return;
		}

		for (int i = 0; i < _nItemCount; i++)
		{
			HorseRace_WinBettingHistory winBettingHistory = GlobalData.Inst._listWinBetHistory[i];
			ItemBettingResultList.Data data = new ItemBettingResultList.Data();
			data.winBettingHistory = winBettingHistory;
			data.bContinue = false;
			data.nPageNum = _nPageNum;
			data.nSortType = _nSortType;

			listData.Add(data);
		}

		// 이어서 조회하기 버튼 추가.
		if (GlobalData.Inst._bContinueWinBetHistory)
		{
			// The continue row has no history entry but carries the page and sort type like the
			// other rows.
			ItemBettingResultList.Data data = new ItemBettingResultList.Data();
			data.winBettingHistory = null;
			data.bContinue = true;
			data.nPageNum = _nPageNum;
			data.nSortType = _nSortType;

			listData.Add(data);
		}

		// The table is rebuilt from every cached row, not only the latest page.
		_infiniteListPanel.InitTableView(listData, null, 0);
		GlobalCamera.Inst.HideIndicator();
	}
}
