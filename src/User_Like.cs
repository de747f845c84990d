/*
 * Shows a fixed set of 30 like slots for one user and fills them when like data arrives. When
 * enabled while logged in, it registers update callbacks, and InitLikeList rebuilds the slots,
 * resets the scroll bar and requests like info for the user and _likeListType. UpdateLikeList1 and
 * UpdateLikeList2 copy entries from GlobalData into the slots and empty the rest, each acting only
 * when _likeListType matches its list. Both callbacks are removed on disable.
 */
using UnityEngine;
using System.Collections.Generic;
using XDR;

public class User_Like : MonoBehaviour {

    [SerializeField] private GameObject _prefabItemFriendLike   = null;
    [SerializeField] private UITable _table                     = null;
    [SerializeField] private UIScrollBar _scrollBar             = null;

    /// <summary>
    /// InitLikeList creates exactly this many slots, and the update methods index the slot list up
    /// to it, so they depend on InitLikeList having run first.
    /// </summary>
    private const int nMaxCount = 30;

    [System.NonSerialized] public HorseRace_UserDetailInfo _userDetailInfo = null;
    [System.NonSerialized] public LIKELIST_TYPE _likeListType = LIKELIST_TYPE.LIST1;
    [System.NonSerialized] public List<ItemLikeFriend> _listItemLikeFriend = new List<ItemLikeFriend>();

    public void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.LikeList1, UpdateLikeList1);
            Global.Inst.AddDelegate(UPDATE_TYPE.LikeList2, UpdateLikeList2);
            InitLikeList();
        }
    }

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.LikeList1, UpdateLikeList1);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.LikeList2, UpdateLikeList2);
        }
    }

    public void DeleteItemInfoBar()
    {
        for (int i = 0; i < _listItemLikeFriend.Count; ++i)
        {
            // Unity's Destroy takes effect later in the frame, so each slot is detached first to
            // keep the table from still laying it out.
            _listItemLikeFriend[i].transform.parent = null;
            Destroy(_listItemLikeFriend[i].gameObject);
        }

        _listItemLikeFriend.Clear();
    }

    public void InitLikeList()
    {
        if (_userDetailInfo == null)
        {
            return;
        }

        DeleteItemInfoBar();

        for (int i = 0; i < nMaxCount; ++i)
        {
            GameObject itemLike = Instantiate(_prefabItemFriendLike);
            itemLike.transform.parent = _table.transform;
            itemLike.transform.localScale = Vector3.one;

            // The last slot (index 29) starts as a GIFT entry, and every other slot starts EMPTY.
            if (i == 29)
            {
                itemLike.GetComponent<ItemLikeFriend>().SetTargetUserNo(_userDetailInfo.llUserNo);
                itemLike.GetComponent<ItemLikeFriend>().InitLikeFriend(LIKE_TYPE.GIFT);
            }
            else
            {
                itemLike.GetComponent<ItemLikeFriend>().SetTargetUserNo(_userDetailInfo.llUserNo);
                itemLike.GetComponent<ItemLikeFriend>().InitLikeFriend(LIKE_TYPE.EMPTY);
            }

            _listItemLikeFriend.Add(itemLike.GetComponent<ItemLikeFriend>());
        }

        // Lays out the fresh slots and sets the scroll bar to 0 before any data arrives.
        _table.Reposition();
        _scrollBar.value = 0.0f;

        // The reply comes back later, and the registered UpdateLikeList method for this list type
        // fills the slots.
        SendPacketProcessing.Inst.Cmd_HorseRace_Get_LikeInfo_Req(_userDetailInfo.llUserNo, _likeListType);
    }

    public void UpdateLikeList1()
    {
        if (_likeListType != LIKELIST_TYPE.LIST1)
        {
            return;
        }

        if (GlobalData.Inst._vecLikeInfo1 == null)
        {
            return;
        }

        // Slots beyond the received count are emptied, and any entries past the 30th are ignored.
        for (int i = 0; i < nMaxCount; ++i)
        {
            if (i < GlobalData.Inst._vecLikeInfo1.Count)
            {
                _listItemLikeFriend[i].SetLikeItem(GlobalData.Inst._vecLikeInfo1[i]);
            }
            else
            {
                _listItemLikeFriend[i].EmptyLikeItem();
            }

            _listItemLikeFriend[i].SetLikeListType(_likeListType);
        }
    }

    public void UpdateLikeList2()
    {
        // The loading indicator is hidden before the list-type check, so it closes even when this
        // component shows list 1.
        GlobalCamera.Inst.HideIndicator();

        if (_likeListType != LIKELIST_TYPE.LIST2)
        {
            return;
        }

        if (GlobalData.Inst._vecLikeInfo2 == null)
        {
            return;
        }

        // Same fill as list 1: received entries go into the first slots, leftovers are emptied,
        // and each slot is tagged with the list type.
        for (int i = 0; i < nMaxCount; ++i)
        {
            if (i < GlobalData.Inst._vecLikeInfo2.Count)
            {
                _listItemLikeFriend[i].SetLikeItem(GlobalData.Inst._vecLikeInfo2[i]);
            }
            else
            {
                _listItemLikeFriend[i].EmptyLikeItem();
            }

            _listItemLikeFriend[i].SetLikeListType(_likeListType);
        }
    }
}
