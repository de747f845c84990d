/*
 * Builds a fixed table of like slots once, then fills them from GlobalData whenever the MyLikeList
 * update fires. Start instantiates the items, with the last slot a GIFT item and the rest EMPTY,
 * all targeting the player's own user number. Start also registers the callback, and OnDestroy
 * removes it. Each enable scrolls to the top and requests the player's like info.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyInfo_Like : MonoBehaviour
{
    /// <summary>
    /// This is the number of slots created; index 29, the last, is the gift slot.
    /// </summary>
    private const int nMaxCount = 30;

    [SerializeField]
    private GameObject _prefabItemFriendLike;

	[SerializeField]
	private UITable _table;

    [SerializeField]
    private GameObject _loading;

    [SerializeField]
    private UIScrollBar _scrollBar;

    public List<ItemLikeFriend> _listItemLikeFriend = new List<ItemLikeFriend>();

    public void Start()
    {
        for (int i = 0; i < nMaxCount; ++i)
        {
            GameObject itemFriend = GameObject.Instantiate(_prefabItemFriendLike) as GameObject;
            // Assigning transform.parent keeps the world scale, so the local scale is reset to one
            // afterwards.
            itemFriend.transform.parent = _table.transform;
            itemFriend.transform.localScale = Vector3.one;

            // 나로부터 탭한 호감.
            if (i == (nMaxCount - 1))
            {
                itemFriend.GetComponent<ItemLikeFriend>().SetTargetUserNo(GlobalData.Inst.GetMyUserNo());
                itemFriend.GetComponent<ItemLikeFriend>().InitLikeFriend(LIKE_TYPE.GIFT);
            }
            // 다른사람으로부터 탭한 호감.
            else
            {
                itemFriend.GetComponent<ItemLikeFriend>().SetTargetUserNo(GlobalData.Inst.GetMyUserNo());
                itemFriend.GetComponent<ItemLikeFriend>().InitLikeFriend(LIKE_TYPE.EMPTY);
            }

            _listItemLikeFriend.Add(itemFriend.GetComponent<ItemLikeFriend>());
        }

        // The layout is done once, after all slots are added.
        _table.Reposition();

        // The callback is registered in Start rather than OnEnable, so it stays subscribed while
        // the object is disabled until it is destroyed.
        if(Global.Inst.IsLogined() == true)
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.MyLikeList, new Global.CallFunc(UpdateLikeList));
        }
    }

    void OnDestroy()
	{
		if(Global.GetInstance() != null)
		{
            Global.Inst.RemoveDelegate(UPDATE_TYPE.MyLikeList, new Global.CallFunc(UpdateLikeList));
		}
	}

    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so the first request goes out before
    /// the slots are built.
    /// </summary>
    void OnEnable()
    {
        _scrollBar.value = 0;
        SendPacketProcessing.Inst.Cmd_HorseRace_Get_LikeInfo_Req(GlobalData.Inst.GetMyUserNo(), LIKELIST_TYPE.MY);
	}

    public void UpdateLikeList()
    {
        GlobalCamera.Inst.HideIndicator();

        if (GlobalData.Inst._vecMyLikeInfo == null)
        {
            return;
        }

        // Slot i receives entry i, and slots past the entry count keep their previous contents.
        for (int i = 0; i < GlobalData.Inst._vecMyLikeInfo.Count; i++)
        {
            _listItemLikeFriend[i].SetLikeItem(GlobalData.Inst._vecMyLikeInfo[i]);
        }
    }
}
