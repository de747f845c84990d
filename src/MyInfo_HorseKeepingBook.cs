/*
 * Shows the player's betting history as a paged list. Enabling resets the page to 1, clears the
 * cached history in GlobalData and requests page 1. Each UserBettingHistory update advances the
 * page counter and rebuilds the whole list from everything cached so far. When GlobalData reports
 * more history, a trailing continue row is appended.
 */
using UnityEngine;
using System.Collections;

public class MyInfo_HorseKeepingBook : MonoBehaviour
{
    [SerializeField]
    private DerbyInfiniteListPopulator _infiniteListPanel;
    private int _nPageNum = 1;
    private int _nItemCount;

    void OnEnable()
    {
	    if(Global.Inst.IsLogined() == true)
	    {
            Global.Inst.AddDelegate(UPDATE_TYPE.UserBettingHistory, new Global.CallFunc(UpdateUserBettingHistory));
	    }

	    // The reset and request happen even without a login, but then no callback is registered to
	    // handle the reply.
	    _nPageNum = 1;
        GlobalData.Inst.ClearListBetHistory();
	    SendPacketProcessing.Inst.Cmd_HorseRace_UserBettingHistory_Req(GlobalData.Inst.GetMyUserNo(), _nPageNum);
    }

    void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
            Global.Inst.RemoveDelegate(UPDATE_TYPE.UserBettingHistory, new Global.CallFunc(UpdateUserBettingHistory));
		}
	}

    public void UpdateUserBettingHistory()
    {
        // The counter is incremented before rows are built, so after the reply to page 1 every row
        // carries nPageNum 2.
        _nPageNum++;
        InsertUserBettingHistory();
    }

    public void InsertUserBettingHistory()
    {
        _nItemCount = Singleton<GlobalData>.Inst._listBetHistory.Count;

        ArrayList listData = new ArrayList();

        // With no cached history only the indicator is hidden, and the table is left as it was.
        if (_nItemCount == 0)
        {
            GlobalCamera.Inst.HideIndicator();
            return;
        }

        for (int i = 0; i < _nItemCount; i++)
        {
            HorseRace_BettingHistory bettingHistory = Singleton<GlobalData>.Inst._listBetHistory[i];
            ItemHorseKeepingBookList.Data data = new ItemHorseKeepingBookList.Data();
            data.bettingHistory = bettingHistory;
            data.bContinue = false;
            data.nPageNum = _nPageNum;

            listData.Add(data);
        }

        // 이어서 조회하기 버튼 추가.
        if (Singleton<GlobalData>.Inst._bContinueBetHistory)
        {
            string continueDesc = string.Format("{0}|{1}", "continue", _nPageNum);

            // The continue row carries no history entry; bContinue is what marks it for the list
            // item.
            ItemHorseKeepingBookList.Data data = new ItemHorseKeepingBookList.Data();
            data.bettingHistory = null;
            data.bContinue = true;
            data.nPageNum = _nPageNum;

            listData.Add(data);
        }

        // The table is rebuilt from all cached rows each time, not just the newest page.
        _infiniteListPanel.InitTableView(listData, null, 0);
        GlobalCamera.Inst.HideIndicator();
    }
}
