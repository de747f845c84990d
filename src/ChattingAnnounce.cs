/*
 * Shows the announcement log with the same hand-placed 30-row scroll list as the general chat, fed
 * from GlobalData's announcement list. It shares the add-chat update with other listeners but
 * reacts only to overall-service messages. It also listens for ticket updates to refresh the
 * waiting-sequence and owned-ticket line. Sending uses an announcement request, and buying a
 * ticket with gems goes through a confirm box.
 */
using System;
using System.Collections;
using UnityEngine;

public class ChattingAnnounce : ChatScrollViewBasic
{
	[SerializeField]
	private UIPanel _panelScrollView;

	[SerializeField]
	private UIScrollBar _scrollBar;
	[SerializeField]
	private UIDragScrollView _dragScrollView;

	public UILabel _labelOwnedUseTicket;
	public UIInput _inputAnnounce;
	public UILabel _labelGemMsg;

	float _scrollBarValue;

	int _nReuseIdx;
	/// <summary>
	/// Depth captured in Awake; OnEnable sets the panel to 0 and RestorePanelDepth restores this
	/// value a frame later.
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
			Global.Inst.AddDelegate(UPDATE_TYPE.AnnounceInfoSig, UpdateAnnouceInfoSig);
			_panelScrollView.depth = 0;
			UpdateAnnouceInfoSig();
			UpdateAllChatSig();

			// Fills the localized gem-cost text with the integer value of the buy-ticket gem
			// requirement.
			_labelGemMsg.text = string.Format(Global.Inst.GetLocalizationValue("Chat_UseTicketGemCount"), (int)eAnnounceTicketInfo.E_ANNOUNCE_BUY_TICKET_REQUIRE_GEM);
		}
	}

	void OnDisable()
	{
		// Both delegates added in OnEnable are removed here.
		if (Global.GetInstance() != null)
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.AddChatSig, UpdateChatSig);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.AnnounceInfoSig, UpdateAnnouceInfoSig);
		}
	}

	public void UpdateAllChatSig()
	{
		// Trims announcements to the newest 30 before the rows are rebuilt.
		while (GlobalData.Inst._vecAnnounceMsgInfo.Count > 30)
		{
			GlobalData.Inst._vecAnnounceMsgInfo.RemoveAt(0);
		}
		int nListCount = GlobalData.Inst._vecAnnounceMsgInfo.Count;
		// Rows that fit the panel; a longer list turns dragging on with the bar at 1.
		int nItemCount = Convert.ToInt32(_panelScrollView.height / _nItemHeight);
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
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);

					_listItemInfoBar[nIdx].GetComponent<ChatContent>().SetData(GlobalData.Inst._vecAnnounceMsgInfo[i]);
				}
				else
				{
					Vector3 vec = Vector3.zero;
					_listItemInfoBar[nIdx].transform.localScale = Vector3.one;
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);

					_listItemInfoBar[nIdx].SetData(GlobalData.Inst._vecAnnounceMsgInfo[i]);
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

					_listItemInfoBar[nIdx].SetData(GlobalData.Inst._vecAnnounceMsgInfo[i]);
				}
				else
				{
					Vector3 vec = Vector3.zero;
					_listItemInfoBar[nIdx].transform.localScale = Vector3.one;
					_listItemInfoBar[nIdx].transform.localPosition = new Vector3(vec.x, -_nItemHeight * nIdx, vec.z);

					_listItemInfoBar[nIdx].SetData(GlobalData.Inst._vecAnnounceMsgInfo[i]);
				}
				nIdx++;
			}
		}

		_scrollView.ResetPosition();

		if (nListCount > nItemCount)
		{
			_scrollBar.value = 1f;
			_scrollBarValue = _scrollBar.value;
			StartCoroutine(ScrollBarUpdate());
			_dragScrollView.enabled = true;
		}
		else
		{
			_scrollBar.value = 0f;
			_dragScrollView.enabled = false;
			StartCoroutine(ScrollBarUpdate());
		}

		StartCoroutine(RestorePanelDepth());
	}

	IEnumerator RestorePanelDepth()
	{
		yield return null;
		_panelScrollView.depth = _nCurScrollViewPanelDepth;
	}

	IEnumerator ScrollBarUpdate()
	{
		yield return null;
		// The bar visits the opposite end before returning to the stored value, so the final
		// assignment always differs from the current one: 0.3 goes to 1, then back to 0.3.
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
		// Every add-chat update reaches this handler, so messages that are not overall-service
		// type are ignored and leave the rows untouched.
		if (GlobalData.Inst._curChatMsgInfo.chatMsgInfo.nChatType != (int)ENUM_CHAT_TYPE.SERVICE_OVERALL)
			return;

		bool bReuse = false;
		// Trimming means the list was full, so nListCount is 30 and a row is recycled instead of
		// added.
		while (GlobalData.Inst._vecAnnounceMsgInfo.Count > 30)
		{
			bReuse = true;
			GlobalData.Inst._vecAnnounceMsgInfo.RemoveAt(0);
		}
		int nListCount = GlobalData.Inst._vecAnnounceMsgInfo.Count;
		float scrollBarValue = _scrollBar.value;

		AdjustListItemCount(nListCount);

		if (bReuse)
		{
			float fLocalPositionY = 0f;
			// The recycled row goes one row height below the newest: with h = 50 and slot 29 at
			// -1450, slot 0 moves to -1500.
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

			_listItemInfoBar[_nReuseIdx].SetData(GlobalData.Inst._vecAnnounceMsgInfo[nListCount - 1]);

			_nReuseIdx++;

			// Wraps so the next recycle starts again at slot 0 after slot 29.
			if (_nReuseIdx == 30)
			{
				_nReuseIdx = 0;
			}
			_scrollView.UpdateScrollbars(true);
		}
		else
		{
			Vector3 vec = Vector3.zero;
			// Needs at least one announcement; the newest goes in the last slot at y =
			// -h*(count-1).
			_listItemInfoBar[nListCount - 1].transform.localScale = Vector3.one;
			_listItemInfoBar[nListCount - 1].transform.localPosition = new Vector3(vec.x, -_nItemHeight * (nListCount - 1), vec.z);

			_listItemInfoBar[nListCount - 1].SetData(GlobalData.Inst._vecAnnounceMsgInfo[nListCount - 1]);
		}

		int nItemTotalCount = Convert.ToInt32(_panelScrollView.height / _nItemHeight);
		// A full panel turns dragging on and jumps to 1; if dragging was already on, the view
		// follows only when the bar was above 0.95.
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

	public void UpdateAnnouceInfoSig()
	{
		// Reads as "<wait label> : <sequence>     <owned label> : <count>".
		_labelOwnedUseTicket.text = string.Format("{0} : {1}     {2} : {3}",
			Global.Inst.GetLocalizationValue("Chat_ReserveWait"),
			GlobalData.Inst._nWaitSeq,
			Global.Inst.GetLocalizationValue("Chat_OwnedUseTicket"),
			GlobalData.Inst.GetAnnounceMentTicketCount());
	}

	public void OnClickSend()
	{
		// The field is cleared even when it is empty; only non-empty text is requested.
		string strAnnounce = _inputAnnounce.value;
		_inputAnnounce.value = string.Empty;

		if (strAnnounce != string.Empty)
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_Announcement_Req(strAnnounce);
		}
	}

	public void OnClickAnnounceByGem()
	{
		MsgBox msgbox = PopupManager.CreateMsgBox();
		// Button type and message are set before showing; confirming sends the gem purchase
		// request with no local gem check.
		msgbox.SetButtonType(1);
		msgbox.SetMsg(Global.Inst.GetLocalizationValue("Megaphone_Purchase"));
		msgbox.InstantShow();
		msgbox.YESBtnDelegate += OnOKAnnounceByGem;
	}

	public void OnOKAnnounceByGem()
	{
		SendPacketProcessing.Inst.Cmd_HorseRace_Buy_AnnouncementTicket_Req();
	}

	public void OnClickInputMessage()
	{
		_inputAnnounce.value = string.Empty;
	}
}
