using UnityEngine;

/// <summary>
/// The lobby's package event button.
/// </summary>
public class ButtonEvent : MonoBehaviour
{
	[SerializeField]
	private UIButton _button;

	/// <summary>
	/// When the package offer was last shown (Global.GetCheckPopupShowPackageTime).
	/// </summary>
	private long _llEventStartTime;

	public void Show(bool bShow)
	{
		gameObject.SetActive(bShow);
	}

	public void SetEventStartTime(long llEventStartTime)
	{
		_llEventStartTime = llEventStartTime;
	}

	public void EnableButton(bool bEnable)
	{
		_button.isEnabled = bEnable;
	}
}
