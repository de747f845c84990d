// Part of the replacement for the NGUI toolkit: UIProgressBar and the bars built on it (UISlider, UIScrollBar).
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose onChange is running.</summary>
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	/// <summary>The bar's value, 0 to 1; a change runs onChange.</summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}
}

/// <summary>A bar the user drags.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A scroll view's bar: value is the scroll position, barSize the part of the content in view.</summary>
public class UIScrollBar : UIProgressBar
{
	[SerializeField] float mSize = 1f;

	public float barSize
	{
		get { return mSize; }
		set { mSize = Mathf.Clamp01(value); }
	}
}
