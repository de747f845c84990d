// Part of the replacement for the NGUI toolkit: UIToggle, an on/off switch; toggles sharing a group are exclusive.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	/// <summary>Every enabled toggle (for the groups).</summary>
	static readonly List<UIToggle> list = new List<UIToggle>();

	/// <summary>The toggle whose onChange is running.</summary>
	public static UIToggle current;

	/// <summary>Toggles with the same non-zero group are exclusive: turning one on turns the others off.</summary>
	public int group = 0;

	/// <summary>Shown (alpha 1) when on, hidden (alpha 0) when off.</summary>
	public UIWidget activeSprite;

	/// <summary>Whether a grouped toggle may be switched off through value, leaving none on.</summary>
	public bool optionCanBeNone = false;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool mIsActive = false;
	bool mStarted = false;

	/// <summary>
	/// On or off. Switching a grouped toggle off this way is ignored once it has started, unless optionCanBeNone;
	/// turning one on turns the rest of its group off.
	/// </summary>
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (group == 0 || value || optionCanBeNone || !mStarted) Set(value, true);
		}
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		// the toggle announces its first state once it starts
		mStarted = true;
		bool state = mIsActive;
		mIsActive = !state;
		Set(state, true);
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}

	/// <summary>Switches the toggle; notify runs onChange (once the toggle has started).</summary>
	public void Set(bool state, bool notify)
	{
		if (!mStarted)
		{
			mIsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mIsActive == state) return;

		if (group != 0 && state)
		{
			foreach (UIToggle other in list.ToArray())
				if (other != this && other != null && other.group == group) other.Set(false, notify);
		}

		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

		if (notify && current == null)
		{
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = null; }
		}
	}
}
