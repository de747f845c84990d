// Part of the replacement for the NGUI toolkit: the button family (UIButtonColor, UIButton, UIImageButton, UIButtonScale) and UIEventTrigger.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The base of buttons: keeps the button's state (normal, pressed, disabled ...).</summary>
public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	protected State mState = State.Normal;

	public State state
	{
		get { return mState; }
		set { mState = value; }
	}

	/// <summary>Whether the button reacts; a disabled component does not.</summary>
	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (isEnabled) mState = isPressed ? State.Pressed : State.Normal;
	}
}

/// <summary>A button: runs its onClick list when clicked (an OnClick message), while enabled.</summary>
public class UIButton : UIButtonColor
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] bool mEnabled = true;
	[SerializeField] string mNormalSprite;

	/// <summary>Whether the button can be clicked.</summary>
	public override bool isEnabled
	{
		get { return enabled && mEnabled; }
		set
		{
			mEnabled = value;
			mState = value ? State.Normal : State.Disabled;
		}
	}

	/// <summary>The sprite the button shows; setting it shows it on the button's sprite.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite != null) sprite.spriteName = value;
		}
	}

	protected virtual void OnClick()
	{
		if (isEnabled) EventDelegate.Execute(onClick);
	}
}

/// <summary>The older image button (only referenced).</summary>
public class UIImageButton : MonoBehaviour
{
}

/// <summary>Scales its target when pressed (a look only; only referenced).</summary>
public class UIButtonScale : MonoBehaviour
{
}

/// <summary>Runs delegate lists on the object's events: onClick on a click, onRelease when a press ends.</summary>
public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}

	void OnPress(bool pressed)
	{
		if (!pressed) EventDelegate.Execute(onRelease);
	}
}
