/*
 * Shows recommended friends as scroll view rows and lets the player search for a user by nickname.
 * Enabling registers the RecommendFriendList handler, requests the list, clears the search box and
 * hides the search result. The handler fills the rows with online recommendations first, then
 * offline ones. A search registers a one-shot SearchFriendInfo handler; it shows the result card
 * and, the first time, shifts the panel down to make room for it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendInfo_Recommend : ScrollViewBasic
{
    [SerializeField]
    protected UIPanel _panel;
    
    public UIInput _inputNick;

    public ItemSearchFriend _itemSearchFriend;
    public bool _bSearchFriend = false;
    /// <summary>
    /// Panel top-anchor offset used while the search card is shown; OnEnable puts the anchor back
    /// to 0.
    /// </summary>
    int _nSearchFriendHeight = -130;

    List<HorseRace_FriendInfo> listFriendInfo = new List<HorseRace_FriendInfo>();

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.RecommendFriendList, UpdateRecommendFriendList);
        }
    }

    protected override void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.RecommendFriendList, UpdateRecommendFriendList);
        }

        SendPacketProcessing.Inst.Cmd_HorseRace_Recommend_FriendList_Req();

        _inputNick.value = string.Empty;

        _panel.topAnchor.absolute = 0;
        _itemSearchFriend.gameObject.SetActive(false);

        _bInit = false;
    }

    public void UpdateRecommendFriendList()
    {
        if (!this.gameObject.activeSelf)
            return;

        if (Singleton<GlobalData>.Inst.IsReceiveRecommendFriendList())
        {
            InsertRecommendFriendList();
            // Also refreshes the search card from GlobalData's stored search result.
            _itemSearchFriend.SetUserData();
        }
    }

    public void InsertRecommendFriendList()
    {
        _nItemCount = Singleton<GlobalData>.Inst._vecRecommendFriendList.Count;

        if (_nItemCount == 0)
        {
            DeleteItemInfoBar();
            return;
        }

        AdjustListItemCount(_nItemCount);
        int nItemCount = 0;

        listFriendInfo.Clear();

        // Each row sits one item height below the last. listFriendInfo follows the same order, so
        // OnBtnClick's index matches the row.
        for (int i = 0; i < Singleton<GlobalData>.Inst._vecOnlineRecommendFriendList.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            _listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, _nItemHeight * -nItemCount, pos.z);
            _listItemInfoBar[nItemCount].Transform.localScale = Vector3.one;
            _listItemInfoBar[nItemCount].GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.Recommend, Singleton<GlobalData>.Inst._vecOnlineRecommendFriendList[i]);

            listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOnlineRecommendFriendList[i]);

            nItemCount++;
        }

        for (int i = 0; i < Singleton<GlobalData>.Inst._vecOfflineRecommendFriendList.Count; i++)
        {
            Vector3 pos = Vector3.zero;
            _listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, _nItemHeight * -nItemCount, pos.z);
            _listItemInfoBar[nItemCount].Transform.localScale = Vector3.one;
            _listItemInfoBar[nItemCount].GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.Recommend, Singleton<GlobalData>.Inst._vecOfflineRecommendFriendList[i]);

            listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOfflineRecommendFriendList[i]);

            nItemCount++;
        }
        _scrollView.ResetPosition();
    }

    virtual public void OnBtnClick(int index)
    {
        PopupNewMessage.CreateInstantShow(listFriendInfo[index].strNickName);
    }

    public void OnClickSearch()
    {
        // Searching for one's own nickname shows the UserSearch error with code 1; an empty box
        // does nothing.
        if (_inputNick.value == Singleton<GlobalData>.Inst.GetMyNickname())
        {
            Global.Inst.ErrorMsgBox("UserSearch", 1);
            return;
        }

        if (_inputNick.value == string.Empty)
        {
            return;
        }

        string strNick = _inputNick.value;
        // The box is cleared before the request goes out, so its text is captured in strNick
        // first.
        _inputNick.value = string.Empty;

        // Added for each search and removed by UpdateSearchUserInfo on its first call, so each
        // request is handled once.
        Global.Inst.AddDelegate(UPDATE_TYPE.SearchFriendInfo, UpdateSearchUserInfo);
        SendPacketProcessing.Inst.Cmd_HorseRace_Search_Friend_Req(strNick);
    }

    public void UpdateSearchUserInfo()
    {
        Global.Inst.RemoveDelegate(UPDATE_TYPE.SearchFriendInfo, UpdateSearchUserInfo);

        _itemSearchFriend.gameObject.SetActive(true);
        _itemSearchFriend.SetUserData();

        // Shifts only once: a later search with the anchor already at -130 just refreshes the
        // card. Example: a panel at y 0 springs to y -130 with strength 8.
        if (_panel.topAnchor.absolute != _nSearchFriendHeight)
        {
            _panel.topAnchor.absolute = _nSearchFriendHeight;
            Vector3 pos = _panel.transform.localPosition;
            pos.y += _nSearchFriendHeight;
            SpringPanel.Begin(_panel.gameObject, pos, 8f);
            _bSearchFriend = true;
        }
    }

    void Update()
    {
        // The flag drops back to false on any frame where the box is empty. That includes the
        // frames right after a search, since OnClickSearch clears the box.
        if (_itemSearchFriend && _inputNick.value.Length == 0)
            _bSearchFriend = false;
    }
}
