/*
 * Builds the online-user list from GlobalData's chat user list each time the object is enabled. It
 * skips the local player's own nickname and stacks one item per remaining user at a fixed height
 * step. Init first destroys the previous items through OnDisable, then refills _itemInfoBar.
 * UpdateUserList rewinds the scroll bar to the top before rebuilding.
 */
using UnityEngine;

public class UserList : MonoBehaviour
{
    public struct Rank
    {
        public int id;
        public float fRecord;
        public int nRank;
    };

    public int _ItemHeight;
    public GameObject ItemCloneParent;
    public GameObject ItemPrefab;
    public GameObject ScrollBar;
    public UIScrollView _scrollView;
    public GameObject PopupMenu;
    public GameObject selectedObject;

    bool bAscendingOrder = true;

    public GameObject[] _itemInfoBar;

    Vector3 _thisPos;
    private bool _bInit = false;
    private int _onlineUserCnt = 0;

    public bool IsInit
    {
        get { return _bInit; }
    }

    void OnEnable()
    {
        Init();
    }

    void OnDisable()
    {
        if (_itemInfoBar == null)
            return;

        for (int i = 0; i < _itemInfoBar.Length; i++)
        {
            Destroy( _itemInfoBar[i]);
        }
    }

    public void UpdateUserList()
    {
        ScrollBar.GetComponent<UIScrollBar>().barSize = 1f;
        ScrollBar.GetComponent<UIScrollBar>().value = 0f;

        // Calling OnEnable runs Init, which rebuilds the whole list rather than updating it in
        // place.
        OnEnable();
    }

    public void Init()
    {
        _bInit = true;
        _thisPos = this.gameObject.transform.localPosition;

        // The count includes the local player, so the array has one unused trailing slot whenever
        // the player's own entry is skipped.
        _onlineUserCnt = Singleton<GlobalData>.Inst._listChatUser.Count;

        // Old items must be destroyed before the array is replaced; otherwise the previous objects
        // would be orphaned.
        OnDisable();

        _itemInfoBar = new GameObject[_onlineUserCnt];

		SetScrollView();

        int nIdx = 0;
        for (int i = 0; i < _onlineUserCnt; i++)
        {
            HorseRace_UserInfo info = Singleton<GlobalData>.Inst._listChatUser[i];
			if(info.strNickName == Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.strNickName)
				continue;

            GameObject newObj = (GameObject)Instantiate(ItemPrefab);
            newObj.transform.parent = ItemCloneParent.transform;

            Vector3 itemScale = Vector3.zero;
            // nIdx counts only the users actually added, so rows stay contiguous. With height 30,
            // the third row sits at y -60.
            newObj.transform.localPosition = new Vector3(itemScale.x, -_ItemHeight * nIdx, itemScale.z);
			newObj.transform.localScale = Vector3.one;

			_itemInfoBar[nIdx] = newObj;

            OnlineUserItem item = _itemInfoBar[nIdx].GetComponent<OnlineUserItem>();
            item.SetFriend( MonoSingleton<Global>.Inst.IsExistFriendList( info.strNickName  ) );

            nIdx++;
        }
    }
	public void SetScrollView()
	{
		// Scrolling is enabled from 6 users upward, counting the local player.
		if(_onlineUserCnt < 6)
		{
			ScrollBar.SetActive(false);
			_scrollView.enabled = false;
		}
		else
		{
			ScrollBar.SetActive(true);
			_scrollView.enabled = true;
		}
	}

    public void ShowPopupMenu(GameObject gameObject)
    {
        this.PopupMenu.SetActive(true);
        // Selecting the popup in NGUI gives it input focus, and the clicked row is marked as
        // selected.
        UICamera.selectedObject = PopupMenu;

        gameObject.GetComponent<OnlineUserItem>().SetSelect(true);
    }
}
