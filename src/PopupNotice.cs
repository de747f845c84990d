/*
 * Fetches notices from a web service when the popup is enabled and shows them as a scrollable list
 * with a detail view. OnEnable shows the loading indicator and starts GetNoticeContents, which
 * builds a language-specific request, waits up to ten seconds and hands the answer to
 * SetNoticeContents; that fills _listNotice, and UpdateNoticeInfo turns each entry into a list
 * item. Items call OnClickDetail with their index, swapping the list panel for the detail panel
 * until OnClickDetailExit swaps back. OnValueChanged flags scroll bar pinning, which LateUpdate
 * completes.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;


public class PopupNotice : PopupBase
{
	/// <summary>
	/// GetNoticeContents appends one of the language codes below to this query, which ends with its
	/// lang parameter.
	/// </summary>
	const string NOTICE_COTENT_URL = "http://www.notice-service.example/api/notice?req=1&serviceId=YOUR_SERVICE_ID&lang=";

	const string EXT_LANG_KOREAN = "ko";
	const string EXT_LANG_ENGLISH = "en";
	const string EXT_LANG_JAPANESE = "ja";
	const string EXT_LANG_SIMPLIFIEDCHINESE = "zh";
	const string EXT_LANG_TRADITIONALCHINESE = "zht";
	const string EXT_LANG_BAHASAMALAYSIA = "ms";

	/// <summary>
	/// Vertical step between items: item i sits at y = -_nItemHeight*i, so a height of 80 puts the
	/// third item (i = 2) at -160.
	/// </summary>
	[SerializeField] protected int _nItemHeight;
	[SerializeField] protected Transform _parent;
	[SerializeField] protected GameObject _prefab;
	[SerializeField] protected UIScrollBar _scrollBar;
	[SerializeField] protected UIGrid _grid;
	[SerializeField] protected NoticeDetail _noticeDetail;

	/// <summary>
	/// Index-aligned with _listNotice; DeleteList destroys these before a rebuild.
	/// </summary>
	protected GameObject[] _itemInfoBar;
	protected int _nItemCount;

	protected bool _bInit = false;

	[SerializeField] protected UIPanel _panelChild;

	/// <summary>
	/// The end OnValueChanged pins the bar to when the bar size changes: 1 while chatting, 0
	/// otherwise.
	/// </summary>
	protected float _fPreScrollBarValue;
	protected float _fPreScrollBarSize;

	/// <summary>
	/// Set when OnValueChanged moves the bar; LateUpdate clears it and finishes the move.
	/// </summary>
	protected bool _bScrollBarValueChange;

	protected Vector3 _thisPos = Vector3.zero;

	public bool _bChatting = true;

	List<NoticeData> _listNotice = new List<NoticeData>();

	void DeleteList()
	{
		if(_itemInfoBar == null)
			return;

		for(int i = 0; i < _itemInfoBar.Length; i++)
		{
			Destroy(_itemInfoBar[i]);
		}
	}

	void UpdateNoticeInfo()
	{
		ShowLoading(false);
		_thisPos = gameObject.transform.localPosition;
		_nItemCount = _listNotice.Count;

		// An empty answer returns here, after the indicator is hidden, leaving any existing items
		// in place.
		if(_nItemCount == 0)
			return;

		DeleteList();

		_itemInfoBar = new GameObject[_nItemCount];

		for(int i = 0; i < _nItemCount; i++)
		{
			GameObject obj = Instantiate(_prefab) as GameObject;
			obj.transform.parent = _parent;
			Vector3 vPos = Vector3.zero;
			obj.transform.localPosition = new Vector3(vPos.x,-_nItemHeight*i, vPos.z);
			obj.transform.localScale = Vector3.one;
			// The back-reference is set before SetNoticeData so the item can call OnClickDetail
			// with its index i.
			obj.GetComponent<NoticeListItem>()._popupNotice = this;
			obj.GetComponent<NoticeListItem>().SetNoticeData(_listNotice[i], i);

			_itemInfoBar[i] = obj;
		}
		_grid.Reposition();
	}

	protected override void OnEnable()
	{
		ShowLoading(true);
		_panelChild.gameObject.SetActive(true);
		_noticeDetail.gameObject.SetActive(false);
		// One above the popup's own panel so the list draws over it.
		_panelChild.depth = GetComponent<UIPanel>().depth + 1;
		// looking at the notices is the rookie mission's notice check
		Singleton<RookieMissionManager>.Inst.CheckRookieMissionSend(ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_NOTICE);
		StartCoroutine(GetNoticeContents());
	}

	private IEnumerator GetNoticeContents()
	{
		string strURL = NOTICE_COTENT_URL;

		// Localization language names map to codes; any other language falls back to English.
		if(Localization.language == "Korean")
		{
			strURL += EXT_LANG_KOREAN;
		}
		else if(Localization.language == "English")
		{
			strURL += EXT_LANG_ENGLISH;
		}
		else if(Localization.language == "Japanese")
		{
			strURL += EXT_LANG_JAPANESE;
		}
		else if(Localization.language == "SimplifiedChinese")
		{
			strURL += EXT_LANG_SIMPLIFIEDCHINESE;
		}
		else if(Localization.language == "TraditionalChinese")
		{
			strURL += EXT_LANG_TRADITIONALCHINESE;
		}
		else
		{
			strURL += EXT_LANG_ENGLISH;
		}

		WWW noti = new WWW(strURL);

		float elapsedTime = 0.0f;

		// Polls once per frame; after ten seconds of summed frame time it stops waiting, which at
		// 60 fps is about 600 frames.
		while(noti.isDone == false)
		{
			elapsedTime += Time.deltaTime;
			
			if(elapsedTime >= 10.0f)
				break;
			
			yield return null;
		}

		if(string.IsNullOrEmpty(noti.error) == false || noti.bytes.Length <= 0)
			yield break;

		string response = noti.text;

		SetNoticeContents(response);
	}

	/// <summary>
	/// The service answers {"notices":[{"title", "content", "lang", "regDate", ...}, ...]}: one NoticeData a notice,
	/// in the order of the answer.
	/// </summary>
	private void SetNoticeContents(string strContents)
	{
		Dictionary<string, object> dicJson = Facebook.MiniJSON.Json.Deserialize(strContents) as Dictionary<string, object>;

		// Clearing first makes a reopened popup replace the list rather than append to it.
		_listNotice.Clear();
		// Every notice must carry all keys read below, or the dictionary indexer throws; numbers
		// are converted with Convert.ToInt32 because the parser boxes them as numeric types other
		// than int.
		foreach(object item in (List<object>)dicJson["notices"])
		{
			Dictionary<string, object> notice = (Dictionary<string, object>)item;
			NoticeData data = new NoticeData();
			data.strTitle = (string)notice["title"];
			data.strContent = (string)notice["content"];
			data.strLang = (string)notice["lang"];
			data.regDate = (string)notice["regDate"];
			data.registerDate = (string)notice["registerDate"];
			data.serviceId = (string)notice["serviceId"];
			data.seq = Convert.ToInt32(notice["seq"]);
			data.prevNoticeNo = Convert.ToInt32(notice["prevNoticeNo"]);
			data.nextNoticeNo = Convert.ToInt32(notice["nextNoticeNo"]);
			_listNotice.Add(data);
		}

		UpdateNoticeInfo();
	}

	public void OnClickExit()
	{
		Hide();
	}
	private void ShowLoading(bool bShow)
	{
		if( bShow == true )
		{
			GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
		}
		else
		{
			GlobalCamera.Inst.HideIndicator();
		}	
	}

	public void OnClickDetail(int idx)
	{
		_noticeDetail.gameObject.SetActive(true);
		_panelChild.gameObject.SetActive(false);
		_noticeDetail.SetNoticeData(_listNotice[idx]);
	}

	public void OnClickDetailExit()
	{
		_noticeDetail.gameObject.SetActive(false);
		_panelChild.gameObject.SetActive(true);
	}

	public void OnValueChanged()
	{
		if(!_bInit)
		{
			// While the bar size exceeds 0.95 the value is held at 0 and init stays pending; once
			// smaller, the starting target is chosen from _bChatting.
			if(_scrollBar.barSize.CompareTo(0.95f) > 0)
			{
				_scrollBar.value = 0f;
				_fPreScrollBarValue = 0f;
				_bScrollBarValueChange = true;
			}
			else
			{
				if(_bChatting)
					_fPreScrollBarValue = 1f;
				else
					_fPreScrollBarValue = 0f;
				_bInit = true;
			}
		}

		// Only a change in bar size triggers pinning.
		if(_fPreScrollBarSize.Equals(_scrollBar.barSize))
		{
		}
		else
		{
			if(_bChatting)
			{
				if(_fPreScrollBarValue.Equals(1f))
				{
					_scrollBar.value = 1f;
					_bScrollBarValueChange = true;
				}
			}
			else
			{
				if(_fPreScrollBarValue.Equals(0f))
				{
					_scrollBar.value = 0f;
					_bScrollBarValueChange = true;
				}
			}
		}
	}

	void LateUpdate()
	{
		if(_bScrollBarValueChange)
		{
			// After one pin the target flips to the opposite end, so later size changes leave the
			// bar alone until the target is reset.
			if(_bChatting)
				_fPreScrollBarValue = 0f;
			else 
				_fPreScrollBarValue = 1f;
			_bScrollBarValueChange = false;
			ScrollBarUpdate();
		}
	}

	private void ScrollBarUpdate()
	{
		// Moves the value to the other half, then restores it; for example 0.2 becomes 1, then 0.2
		// again.
		float tmp = _scrollBar.value;
		if(tmp < 0.5f)
		{
			_scrollBar.value = 1f;
		}
		else
		{
			_scrollBar.value = 0f;
		}
		_scrollBar.value = tmp;
	}
}
