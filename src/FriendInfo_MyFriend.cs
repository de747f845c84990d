/*
 * Shows the player's friends as scroll view rows built from GlobalData's online and offline friend
 * lists. Enabling registers three Global update handlers and requests the list. FriendList
 * rebuilds the rows, RefreshFriendList rewrites existing rows in place, and DeleteFriendList
 * rebuilds them while restoring the scroll bar. SetPreScrollValue has to be called before a
 * deletion for that restore to use the old position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FriendInfo_MyFriend : ScrollViewBasic
{
    [SerializeField]
    private GameObject _noFriend;

    [SerializeField]
    private UIScrollBar _scrollBar;

    float _fPreScrollValue;

    /// <summary>
    /// Friend data in row order, online first and then offline, so OnBtnClick's index i is row i.
    /// </summary>
    List<HorseRace_FriendInfo> listFriendInfo = new List<HorseRace_FriendInfo>();

    public void ShowScrollView(bool bShow)
    {
        _scrollView.gameObject.SetActive(bShow);
    }

    public void SetPreScrollValue()
    {
        _fPreScrollValue = _scrollBar.value;
    }

    protected override void OnEnable()
    {
        // Handlers are registered only while logged in, but the list request below is sent either
        // way.
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.FriendList, UpdateFriendList);
            Global.Inst.AddDelegate(UPDATE_TYPE.RefreshFriendList, UpdateRefreshFriendList);
            Global.Inst.AddDelegate(UPDATE_TYPE.DeleteFriendList, UpdateDeleteFriendList);

            _noFriend.SetActive(false);
        }

        SendPacketProcessing.Inst.Cmd_HorseRace_FriendList_Req(2, 1);

        ShowScrollView(true);
        
        _bInit = false;
    }

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.FriendList, UpdateFriendList);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.RefreshFriendList, UpdateRefreshFriendList);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.DeleteFriendList, UpdateDeleteFriendList);
        }
    }

    public void UpdateFriendList()
    {
        if (!this.gameObject.activeSelf)
            return;

        _scrollView.ResetPosition();

        if (Singleton<GlobalData>.Inst.IsReceiveFriendList())
        {
            InsertFriendList();
        }
        
    }

    public void UpdateRefreshFriendList()
    {
        if(_listItemInfoBar.Count == 0)
            return;

        // Rewrites rows without laying them out again: each shown row takes the online or offline
        // entry with its user number. A user in both lists ends up with the offline entry, since
        // that loop runs second. Rows with no match keep their old data.
        for (int i = 0; i < _listItemInfoBar.Count; i++)
        {
            ItemFriend item = _listItemInfoBar[i].GetComponent<ItemFriend>();

            for (int j = 0; j < Singleton<GlobalData>.Inst._vecOnlineFriendList.Count; j++)
            {
                if (item.GetFriendInfo().llUserNo == Singleton<GlobalData>.Inst._vecOnlineFriendList[j].llUserNo)
                {
                    item.SetFriendItem(ITEMFRIEND_TYPE.MyFriend, Singleton<GlobalData>.Inst._vecOnlineFriendList[j]);
                }
            }

            for (int j = 0; j < Singleton<GlobalData>.Inst._vecOfflineFriendList.Count; j++)
            {
                if (item.GetFriendInfo().llUserNo == Singleton<GlobalData>.Inst._vecOfflineFriendList[j].llUserNo)
                {
                    item.SetFriendItem(ITEMFRIEND_TYPE.MyFriend, Singleton<GlobalData>.Inst._vecOfflineFriendList[j]);
                }
            }
        }        
    }

    public void UpdateDeleteFriendList()
    {
        // InsertFriendList ends with ResetPosition, which moves the view. The saved value is
        // therefore reapplied after it, and again one frame later in ScrollBarUpdate.
        InsertFriendList();
        _scrollBar.value = _fPreScrollValue;
        StartCoroutine(ScrollBarUpdate());
    }

    public void InsertFriendList()
    {
        _nItemCount = Singleton<GlobalData>.Inst._vecOnlineFriendList.Count 
            + Singleton<GlobalData>.Inst._vecOfflineFriendList.Count;

        Global.Inst.TA_traceFriendCount(_nItemCount);

        // With zero friends the rows are deleted and the no-friend notice is shown; the scroll
        // view is not reset in this case.
        if (_nItemCount == 0)
        {
            DeleteItemInfoBar();
            _noFriend.SetActive(true);
            return;
        }

        _noFriend.SetActive(false);

        // The loops below index rows 0 to _nItemCount - 1, so they rely on this call leaving at
        // least that many bars.
        AdjustListItemCount(_nItemCount);
        int nItemCount = 0;

        listFriendInfo.Clear();

        for (int i = 0; i < Singleton<GlobalData>.Inst._vecOnlineFriendList.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            // Rows stack downward one item height apart: with a height of 80, row 2 sits at y =
            // -160.
            _listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, _nItemHeight * -nItemCount, pos.z);
            _listItemInfoBar[nItemCount].Transform.localScale = Vector3.one;
            _listItemInfoBar[nItemCount].GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.MyFriend, Singleton<GlobalData>.Inst._vecOnlineFriendList[i]);

            listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOnlineFriendList[i]);

            nItemCount++;
        }

        for (int i = 0; i < Singleton<GlobalData>.Inst._vecOfflineFriendList.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            _listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, _nItemHeight * -nItemCount, pos.z);
            _listItemInfoBar[nItemCount].Transform.localScale = Vector3.one;
            _listItemInfoBar[nItemCount].GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.MyFriend, Singleton<GlobalData>.Inst._vecOfflineFriendList[i]);

            listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOfflineFriendList[i]);

            nItemCount++;
        }
        _scrollView.ResetPosition();
    }

    virtual public void OnBtnClick(int index)
    {
        PopupNewMessage.CreateInstantShow(listFriendInfo[index].strNickName);
    }

    IEnumerator ScrollBarUpdate()
    {
        // Waits one frame so the values below are set after the frame in which the list was
        // rebuilt.
        yield return null;

        float fPreScroll = _fPreScrollValue;

        // Sends the bar to the far end first so that the final assignment of the saved value is
        // always a change: a saved 0.3 goes to 1.0 and then back to 0.3.
        if (fPreScroll < 0.5f)
        {
            _scrollBar.value = 1.0f;
        }
        else
        {
            _scrollBar.value = 0;
        }

        _scrollBar.value = fPreScroll;
    }
}
