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
	/// The dropped-down part, one line per item.
	/// </summary>
	[SerializeField]
	private GameObject _goDropDown;
	[SerializeField]
	private UILabel _labelItems;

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

	public void Show()
	{
		_bOpen = true;
		_labelItems.text = string.Join("\n", items.ToArray());
		_goDropDown.SetActive(true);
	}

	private void Close()
	{
		_bOpen = false;
		_goDropDown.SetActive(false);
	}
}
