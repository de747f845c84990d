/*
 * Displays the whisper history held in GlobalData._vecWhisperMsgInfo as a scrolling list of
 * ChatContent rows, and sends new whispers. When the user is logged in, OnEnable subscribes
 * UpdateChatSig to the AddChatSig update and rebuilds every row with UpdateAllChatSig, while later
 * signals refresh only the newest row. Both paths cap the shared history at its 30 newest entries.
 * They then set the scroll bar and nudge it again one frame later through ScrollBarUpdate.
 * OnDisable removes the subscription.
 */
using UnityEngine;
using System;
using System.Collections;


public class ChattingWhisper : ChatScrollViewBasic
{
	[SerializeField]
	private UIPanel	_panelScrollView = null;
	[SerializeField]
	private UIScrollBar _scrollBar = null;
	[SerializeField]
	private UIDragScrollView _dragScrollView = null;

	public UIInput _inputMsg = null;
	public UIInput _inputNickname = null;

	private long _llChatAddLineCount = 0;
	private float _scrollBarValue = 0.0f;

	private int _nReuseIdx = 0;
	private int _nCurScrollViewPanelDepth = 0;

	private void Awake()
	{
		// The inspector depth is saved here because OnEnable lowers it to 0 and RestorePanelDepth
		// puts it back a frame later.
		_nCurScrollViewPanelDepth = _panelScrollView.depth;
	}

	protected override void OnEnable()
	{
		// When not logged in, nothing is subscribed or rebuilt.
		if (MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.AddChatSig, new Global.CallFunc(UpdateChatSig));

			_panelScrollView.depth = 0;
			UpdateAllChatSig();
		}
	}

	private void OnDisable()
	{
		if (MonoSingleton<Global>.GetInstance() != null)
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.AddChatSig, new Global.CallFunc(UpdateChatSig));
		}
	}

	public void UpdateAllChatSig()
	{
		// The oldest entries sit at index 0, so trimming from the front keeps the 30 newest.
		while (Singleton<GlobalData>.Inst._vecWhisperMsgInfo.Count > 30)
		{
			Singleton<GlobalData>.Inst._vecWhisperMsgInfo.RemoveAt(0);
		}

		// Rows beyond index 29 are destroyed first, and AdjustListItemCount then matches the row
		// count to the message count.
		if (_listItemInfoBar.Count >= 31)
		{
			for (int i = (_listItemInfoBar.Count - 1); i >= 30; --i)
			{
                GameObject.Destroy(_listItemInfoBar[i].gameObject);
				_listItemInfoBar.RemoveAt(i);
			}
		}

		int nCount = Singleton<GlobalData>.Inst._vecWhisperMsgInfo.Count;

		// This is the number of rows that fit in the panel, so a height of 310 with 62-pixel rows
		// gives 5.
		int nVisibleCount = Convert.ToInt32(_panelScrollView.height / _nItemHeight);

		// When AdjustListItemCount returns true, every row is also repositioned at y = -row *
		// _nItemHeight, so row 3 sits at -186 for 62-pixel rows.
		bool bCreateItem = AdjustListItemCount(nCount);

		int j = 0;
		if (bCreateItem == false)
		{
			for (int i = 0; i < nCount; i++)
			{
				if (i < _listItemInfoBar.Count)
				{
					_listItemInfoBar[j].SetData(Singleton<GlobalData>.Inst._vecWhisperMsgInfo[i]);
				}
				else
				{
					_listItemInfoBar[j].transform.localScale = Vector3.one;
					_listItemInfoBar[j].SetData(Singleton<GlobalData>.Inst._vecWhisperMsgInfo[i]);
				}
				++j;
			}
		}
		else
		{
			for (int i = 0; i < nCount; i++)
			{
				if (i < _listItemInfoBar.Count)
				{
					_listItemInfoBar[j].transform.localPosition = new Vector3(0, -_nItemHeight * j, 0);
					_listItemInfoBar[j].GetComponent<ChatContent>().SetData(Singleton<GlobalData>.Inst._vecWhisperMsgInfo[i]);
				}
				else
				{
					_listItemInfoBar[j].transform.localScale = Vector3.one;
					_listItemInfoBar[j].transform.localPosition = new Vector3(0, -_nItemHeight * j, 0);
					_listItemInfoBar[j].SetData(Singleton<GlobalData>.Inst._vecWhisperMsgInfo[i]);
				}
				++j;
			}
		}

		_scrollView.ResetPosition();

		// With more messages than visible rows, the bar jumps to 1 and dragging is enabled.
		// Otherwise the bar sits at 0 and dragging is off.
		if (nCount > nVisibleCount)
		{
			_scrollBar.value = 1.0f;
			_scrollBarValue = _scrollBar.value;
            StartCoroutine( ScrollBarUpdate() );
			_dragScrollView.enabled = true;
		}
		else
		{
			_scrollBar.value = 0.0f;
			_dragScrollView.enabled = false;
            StartCoroutine(ScrollBarUpdate());
		}
		StartCoroutine(RestorePanelDepth());
	}

	private IEnumerator RestorePanelDepth()
	{
		yield return null;
		_panelScrollView.depth = _nCurScrollViewPanelDepth;
	}

	IEnumerator ScrollBarUpdate()
	{
		// After one frame the bar is moved to the opposite end and then back to _scrollBarValue.
		// That makes the final assignment a change from a different value instead of a repeat of
		// the current one.
		yield return null;
		float prevScrollValue = _scrollBarValue;

		if (prevScrollValue < 0.5f)
		{
			_scrollBar.value = 1.0f;
		}
		else
		{
			_scrollBar.value = 0f;
		}
		_scrollBar.value = prevScrollValue;
	}

	public void UpdateChatSig()	// sig가 들어올때마다 갱신
	{
		// Only whisper messages (type 1) are handled, and other chat signals are ignored.
		if (Singleton<GlobalData>.Inst._curChatMsgInfo.chatMsgInfo.nChatType != 1)
			return;

		while (Singleton<GlobalData>.Inst._vecWhisperMsgInfo.Count > 30)
		{
			Singleton<GlobalData>.Inst._vecWhisperMsgInfo.RemoveAt(0);
		}

		int nCount = Singleton<GlobalData>.Inst._vecWhisperMsgInfo.Count;
		float prevScrollbarValue = _scrollBar.value;

		AdjustListItemCount(nCount);

		{
			// Only the newest row is refreshed, and this expects the whisper list to hold at least
			// one entry when the signal arrives.
			ChatContent i = _listItemInfoBar[nCount - 1];
			i.transform.localScale = Vector3.one;
			i.transform.localPosition = new Vector3(0, -_nItemHeight * (nCount - 1), 0);
			i.GetComponent<ChatContent>().SetData(Singleton<GlobalData>.Inst._vecWhisperMsgInfo[nCount - 1]);
		}
		int nVisibleCount = Convert.ToInt32(_panelScrollView.height / _nItemHeight);

		// Here a list that exactly fills the panel already counts as scrollable. If dragging was
		// off, the view jumps to the end. If it was on, it follows to the end only when the bar
		// was above 0.95, so a reader who has scrolled back stays in place.
		if (nCount >= nVisibleCount)
		{
			if (_dragScrollView.isActiveAndEnabled == false)
			{
				_dragScrollView.enabled = true;
				_scrollBar.value = 1.0f;
				_scrollBarValue = _scrollBar.value;
                StartCoroutine(ScrollBarUpdate());
			}
			else
			{
				if (prevScrollbarValue > 0.95f)
				{
					_scrollBar.value = 1.0f;
					_scrollBarValue = _scrollBar.value;
                    StartCoroutine(ScrollBarUpdate());
				}
			}
		}
		else
		{
			_scrollBar.value = 0.0f;
			_dragScrollView.enabled = false;
            StartCoroutine(ScrollBarUpdate());
		}
	}

	////////////////////////
	// UI 갱신

	public void OnClickSend()
	{
		// Only an empty message is rejected. The nickname is sent as typed, and the message box is
		// cleared before the request goes out.
		if (_inputMsg.value == string.Empty)
			return;

		string strNickname = _inputNickname.value;
		string strMessage = _inputMsg.value;
		_inputMsg.value = string.Empty;

		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Whisper_Req(strNickname, strMessage);
	}

	public void OnClickInputMessage()
	{
		_inputMsg.value = string.Empty;
	}
}
