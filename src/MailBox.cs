/*
 * Builds the mailbox list by instantiating one ItemMail prefab for each memo in
 * GlobalData._vecRecvMemoList whenever the MailList update fires. Enabling the box requests the
 * memo list and shows a loading indicator. UpdateMailList hides the indicator, destroys the old
 * rows, creates new ones and turns on receive-all if any memo has type 1 or 3. After a rebuild a
 * flag is set, and from then on LateUpdate re-assigns the scroll bar value every frame.
 */
using UnityEngine;
using XDR;

public class MailBox : MonoBehaviour
{
	public int _ItemHeight;

	public GameObject ItemCloneParent;

	public GameObject ItemPrefab;

	public int _nItemCount;

	public GameObject[] _itemInfoBar;

	private Vector3 _thisPos = default(Vector3);

	private bool _bInit;

	public GameObject _labelNoMsg;

	[SerializeField]
	private UIScrollBar _scrollBar;

	[SerializeField]
	private UITable _table;

	[SerializeField]
	private UIScrollView _scrollView;

	[SerializeField]
	protected GameObject _goBtnReceiveAll;

	[SerializeField]
	protected GameObject _goBtnReceiveAllDisable;

	[SerializeField]
	protected AniMailIconReceive _aniMailIconReceive;

	protected float _fPreScrollBarValue;

	protected float _fPreScrollBarSize;

	protected bool _bScrollBarValueChange;

	public bool IsInit
	{
		get
		{
			return _bInit;
		}
	}

	private void OnEnable()
	{
		// The delegate is registered only when logged in, but the memo request below is sent in
		// every case.
		if (MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.MailList, UpdateMailList);
			_scrollView.transform.localPosition =  Vector3.zero;
		}
		_scrollView.ResetPosition();
		_aniMailIconReceive.gameObject.SetActive(false);
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_MemoList_Req();
		GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
	}

	private void OnDisable()
	{
		if ((bool)MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.MailList, UpdateMailList);
		}
	}

	public void DeleteItemInfoBar()
	{
		if (_itemInfoBar == null)
		{
			return;
		}
		for (int i = 0; i < _itemInfoBar.Length; i++)
		{
			// Destroys the old rows; UpdateMailList replaces the array afterwards.
			Object.Destroy(_itemInfoBar[i]);
		}
	}

	public void UpdateMailList()
	{
		GlobalCamera.Inst.HideIndicator();
		DeleteItemInfoBar();
		_bInit = true;
		_thisPos = base.gameObject.transform.localPosition;
		_nItemCount = Singleton<GlobalData>.Inst._vecRecvMemoList.Count;
		// An empty list hides both receive-all buttons and shows the no-message label.
		if (_nItemCount == 0)
		{
			_goBtnReceiveAll.SetActive(false);
			_goBtnReceiveAllDisable.SetActive(false);
			_labelNoMsg.SetActive(true);
			return;
		}
		_labelNoMsg.SetActive(false);
		_itemInfoBar = new GameObject[_nItemCount];
		bool bReceivable = false;
		for (int i = 0; i < _nItemCount; i++)
		{
			GameObject goItem = Object.Instantiate<GameObject>(ItemPrefab);
			goItem.transform.parent = ItemCloneParent.transform;
			Vector3 pos = Vector3.zero;
			// Row i sits at y = -_ItemHeight * i; a height of 120, for example, puts row 3 at
			// -360.
			goItem.transform.localPosition = new Vector3(pos.x, -_ItemHeight * i, pos.z);
			goItem.transform.localScale =  Vector3.one;
			_itemInfoBar[i] = goItem;
			SetInfo(i, Singleton<GlobalData>.Inst._vecRecvMemoList[i]);
			// Memo types 1 and 3 make receive-all active.
			if (Singleton<GlobalData>.Inst._vecRecvMemoList[i].nMemoType == 1 || Singleton<GlobalData>.Inst._vecRecvMemoList[i].nMemoType == 3)
			{
				bReceivable = true;
			}
		}
		_goBtnReceiveAll.SetActive(bReceivable);
		_goBtnReceiveAllDisable.SetActive(!bReceivable);
		_scrollBar.value = 0f;
		_bScrollBarValueChange = true;
	}

	public void SetInfo(int i, HorseRace_MemoInfo memoInfo)
	{
		ItemMail itemMail = _itemInfoBar[i].GetComponent<ItemMail>();
		itemMail.SetInfo(memoInfo);
	}

	public void OnValueChanged()
	{
		// A bar size above 0.95 resets the value to 0 and turns on the per-frame update.
		if (_scrollBar.barSize.CompareTo(0.95f) > 0)
		{
			_scrollBar.value = 0f;
			_bScrollBarValueChange = true;
		}
	}

	private void LateUpdate()
	{
		if (_bScrollBarValueChange)
		{
			ScrollBarUpdate();
		}
	}

	private void ScrollBarUpdate()
	{
		float value = _scrollBar.value;
		// Sets the value to the opposite end and then back, so it ends unchanged but is assigned
		// twice: 0.3 becomes 1 and then 0.3 again.
		if (value < 0.5f)
		{
			_scrollBar.value = 1f;
		}
		else
		{
			_scrollBar.value = 0f;
		}
		_scrollBar.value = value;
	}

	public void OnClickClose()
	{
		gameObject.SetActive(false);
	}

	public void OnClickNewMessage()
	{
		PopupFriendList.Create().InstantShow();
	}

	public void OnClickAllAcceptGift()
	{
		MonoSingleton<Global>.Inst.ShowMailAniReceiveAllGift(true);
		// Uses the same claim request as a single row does, with 0L in place of a memo number.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Memo_GetItem_Req(0L);
	}

	public void OnClickPrev()
	{
		MonoSingleton<Global>.Inst.HideQuickMenuWnd(true);
		QuickMenu quickMenu = Object.FindObjectOfType<QuickMenu>();
		if (quickMenu != null)
		{
			quickMenu.SettingQuickMenu();
		}
	}
}
