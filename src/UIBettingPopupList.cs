using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drop-down list of bet types, in the manner of NGUI's UIPopupList. Choosing an item sets value,
/// which closes the list and, when the value changes, runs onChange with current set to this list.
/// </summary>
public class UIBettingPopupList : MonoBehaviour
{
	/// <summary>
	/// The list whose onChange is running; null at other times.
	/// </summary>
	public static UIBettingPopupList current;

	public List<string> items = new List<string>();

	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>
	/// Shows the chosen item.
	/// </summary>
	[SerializeField]
	private UILabel _labelValue;

	/// <summary>
	/// The dropped-down part, one line per item: _labelItems is the first line, each further one a
	/// copy of it below the one before.
	/// </summary>
	[SerializeField]
	private GameObject _goDropDown;
	[SerializeField]
	private UILabel _labelItems;

	private List<UILabel> _listItemLabel = new List<UILabel>();

	private string _strValue;
	private bool _bOpen = false;

	public bool isOpen
	{
		get { return _bOpen; }
	}

	public string value
	{
		get { return _strValue; }
		set
		{
			Close();

			if (_strValue == value)
				return;

			_strValue = value;
			_labelValue.text = value;

			UIBettingPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}

	/// <summary>
	/// As NGUI's list does at its start, the value (the first item when none is set yet) is set
	/// again, so onChange runs once for it; the popups holding the list skip that first change.
	/// </summary>
	private void Start()
	{
		string strValue = string.IsNullOrEmpty(_strValue) && items.Count > 0 ? items[0] : _strValue;
		_strValue = null;
		value = strValue;
	}

	public void Show()
	{
		_bOpen = true;
		for (int i = 0; i < items.Count; ++i)
		{
			if (i == _listItemLabel.Count)
				_listItemLabel.Add(i == 0 ? _labelItems : Instantiate(_labelItems, _labelItems.transform.parent));
			_listItemLabel[i].transform.localPosition = _labelItems.transform.localPosition + new Vector3(0f, -i * _labelItems.height, 0f);
			_listItemLabel[i].text = items[i];
			_listItemLabel[i].gameObject.SetActive(true);
		}
		for (int i = items.Count; i < _listItemLabel.Count; ++i)
			_listItemLabel[i].gameObject.SetActive(false);
		_goDropDown.SetActive(true);
	}

	/// <summary>
	/// A press on a line of the open list: its item becomes the value.
	/// </summary>
	public void OnClickItem(UILabel label)
	{
		value = label.text;
	}

	private void Close()
	{
		_bOpen = false;
		_goDropDown.SetActive(false);
	}
}
