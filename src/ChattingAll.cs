/*
 * Shows the general chat log as at most 30 hand-placed rows inside an NGUI scroll view. Enabling
 * while logged in rebuilds every row from GlobalData's message list and subscribes UpdateChatSig
 * to new-message updates. Each new message then fills the next slot or, once the list is full,
 * recycles the oldest row below the newest. Scroll bar value and dragging follow whether the rows
 * overflow the panel, and a coroutine re-applies the value one frame later.
 */
using System;
using System.Collections;
using UnityEngine;

public class ChattingAll : ChatScrollViewBasic
{
	[SerializeField]
	private UIInput _inputMsg;

	[SerializeField]
	private UIPanel _panelScrollView;

	[SerializeField]
	private UIScrollBar _scrollBar;
	[SerializeField]
	private UIDragScrollView _dragScrollView;

	long _llChatAddLineCount;
	bool bInit;

	float _scrollBarValue;

	/// <summary>
	/// Ring index of the row holding the oldest message once the list is full; each full rebuild
	/// resets it to 0.
	/// </summary>
	int _nReuseIdx;
	/// <summary>
	/// Depth captured in Awake; OnEnable drops the panel to 0 and RestorePanelDepth puts this value
	/// back one frame later.
	/// </summary>
	int _nCurScrollViewPanelDepth;

	private void Awake()
	{
		_nCurScrollViewPanelDepth = _panelScrollView.depth;
	}

	protected override void OnEnable()
	{
		if (Global.Inst.IsLogined())
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.AddChatSig, UpdateChatSig);
			_panelScrollView.depth = 0;
			UpdateAllChatSig();
		}
	}

	void OnDisable()
	{
		if (Global.GetInstance() != null)
			Global.Inst.RemoveDelegate(UPDATE_TYPE.AddChatSig, UpdateChatSig);
	}

	public void UpdateAllChatSig()
	{
		System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
		stopWatch.Start();
		// Trims the shared message list to its newest 30 entries, the most rows the pool holds.
		while (GlobalData.Inst._vecAllChatMsgInfo.Count > 30)
		{
			GlobalData.Inst._vecAllChatMsgInfo.RemoveAt(0);
		}
		int nListCount = GlobalData.Inst._vecAllChatMsgInfo.Count;
		// Rows that fit the panel, rounded to nearest: a 610-high panel with 60-high rows gives
		// 10.
		int nItemTotalCount = Convert.ToInt32(_panelScrollView.height / _nItemHeight);
		bool bAdj = AdjustListItemCount(nListCount);
		int nIdx = 0;
		_nReuseIdx = 0;
		if (bAdj == false)
		{
			for (int i = 0; i < nListCount; i++)
			{
				if (i < _listItemInfoBar.Count)
				{
					Vector3 vec = Vector3.zero;
					// Row i sits at y = -h*i, so with h = 60 the third message is at -120.
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);
					_listItemInfoBar[nIdx].SetData(GlobalData.Inst._vecAllChatMsgInfo[i]);
				}
				else
				{
					Vector3 vec = Vector3.zero;
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);

					ChatContent chatContent = _listItemInfoBar[nIdx].GetComponent<ChatContent>();
					chatContent.SetData(GlobalData.Inst._vecAllChatMsgInfo[i]);
				}

				nIdx++;
			}
		}
		else
		{
			for (int i = 0; i < nListCount; i++)
			{
				if (i < _listItemInfoBar.Count)
				{
					Vector3 vec = Vector3.zero;
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);

					_listItemInfoBar[nIdx].SetData(GlobalData.Inst._vecAllChatMsgInfo[i]);
				}
				else
				{
					Vector3 vec = Vector3.zero;
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);

					ChatContent chatContent = _listItemInfoBar[nIdx].GetComponent<ChatContent>();
					chatContent.SetData(GlobalData.Inst._vecAllChatMsgInfo[i]);
				}

				nIdx++;
			}
		}

		_scrollView.ResetPosition();

		// More messages than fit turns dragging on with the bar at 1; otherwise the bar goes to 0
		// and dragging is off.
		if (nListCount > nItemTotalCount)
		{
			_scrollBar.value = 1f;
			_scrollBarValue = _scrollBar.value;
			_dragScrollView.enabled = true;
			StartCoroutine(ScrollBarUpdate());
		}
		else
		{
			_scrollBar.value = 0f;
			_dragScrollView.enabled = false;
			StartCoroutine(ScrollBarUpdate());
		}

		StartCoroutine(RestorePanelDepth());
		stopWatch.Stop();
	}

	IEnumerator RestorePanelDepth()
	{
		yield return null;
		_panelScrollView.depth = _nCurScrollViewPanelDepth;
	}

	IEnumerator ScrollBarUpdate()
	{
		// After one frame the bar visits the opposite end before returning to the stored value, so
		// the final assignment always differs from the current one: 1 goes to 0, then back to 1.
		yield return null;
		float prevScrollValue = _scrollBarValue;
		if (prevScrollValue < 0.5f)
		{
			_scrollBar.value = 1f;
		}
		else
		{
			_scrollBar.value = 0f;
		}
		_scrollBar.value = prevScrollValue;
	}

	/// <summary>
	/// 채팅ScrollBar를 채팅 갱신시 조정하는 부분은 좌표 혹은 ResetPosition()로 조정하면 안되고
	/// ScrollBar.Value를 변경하여 조정해야한다. 그 이유는 채팅Item UITable Reposition시 UIDragScrollView에 의해 튕겨져
	/// 에러가 발생하기 때문...
	/// 그래서 이를 조정하기 위해 ScrollBar.Value를 변경하여 Reposition함
	/// </summary>
	public void UpdateChatSig()
	{
		bool bReuse = false;
		// A trim only happens when the list was already full, so in that case nListCount is
		// exactly 30 and a row is recycled instead of added.
		while (GlobalData.Inst._vecAllChatMsgInfo.Count > 30)
		{
			bReuse = true;
			GlobalData.Inst._vecAllChatMsgInfo.RemoveAt(0);
		}
		int nListCount = GlobalData.Inst._vecAllChatMsgInfo.Count;

		float scrollBarValue = _scrollBar.value;
		AdjustListItemCount(nListCount);

		if (bReuse)
		{
			float fLocalPositionY = 0f;
			// The recycled row goes one row height below the newest: slot 29 when _nReuseIdx is 0,
			// else the slot just before it. After a rebuild, slot 0 moves from 0 to -29h - h =
			// -30h, then slot 1 to -31h.
			if (_nReuseIdx == 0)
			{
				fLocalPositionY = _listItemInfoBar[nListCount - 1].transform.localPosition.y - _nItemHeight;
			}
			else
			{
				fLocalPositionY = _listItemInfoBar[_nReuseIdx - 1].transform.localPosition.y - _nItemHeight;
			}

			Vector3 vec = Vector3.zero;
			_listItemInfoBar[_nReuseIdx].transform.localPosition = new Vector3(vec.x, fLocalPositionY, vec.z);

			_listItemInfoBar[_nReuseIdx].SetData(GlobalData.Inst._vecAllChatMsgInfo[nListCount - 1]);

			_nReuseIdx++;

			if (_nReuseIdx == 30)
			{
				_nReuseIdx = 0;
			}
			_scrollView.UpdateScrollbars(true);
		}
		else
		{
			Vector3 vec = Vector3.zero;
			// Below 30 the newest message lands in the last slot, which needs at least one message
			// in the list.
			_listItemInfoBar[nListCount - 1].transform.localPosition = new Vector3(vec.x, -_nItemHeight * (nListCount - 1), vec.z);

			_listItemInfoBar[nListCount - 1].SetData(GlobalData.Inst._vecAllChatMsgInfo[nListCount - 1]);
		}


		int nItemTotalCount = Convert.ToInt32(_panelScrollView.height / _nItemHeight);
		if (nListCount >= nItemTotalCount)
		{
			if (_dragScrollView.isActiveAndEnabled == false)
			{
				_dragScrollView.enabled = true;
				_scrollBar.value = 1f;
				_scrollBarValue = _scrollBar.value;
				StartCoroutine(ScrollBarUpdate());
			}
			else
			{
				// With dragging already on, the view follows new messages only if the bar was
				// above 0.95 before this update; otherwise the reader's position is kept.
				if (scrollBarValue > 0.95f)
				{
					_scrollBar.value = 1f;
					_scrollBarValue = _scrollBar.value;
					StartCoroutine(ScrollBarUpdate());
				}
			}
		}
		else
		{
			_scrollBar.value = 0f;
			_dragScrollView.enabled = false;
			StartCoroutine(ScrollBarUpdate());
		}
	}

	public void OnClickSend()
	{
		// Empty input is not sent; the box is cleared before the request goes out.
		if (_inputMsg.value == string.Empty)
			return;

		string strSubmitText = _inputMsg.value;
		_inputMsg.value = string.Empty;

		SendPacketProcessing.Inst.Cmd_HorseRace_Chat_Req(strSubmitText);
	}

	public void OnClickInputMessage()
	{
		_inputMsg.value = string.Empty;
	}
}
