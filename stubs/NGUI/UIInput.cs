// Part of the replacement for the NGUI toolkit: UIInput, a text field (value shown in its label, onChange and onSubmit lists).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	/// <summary>The input whose onChange or onSubmit is running.</summary>
	public static UIInput current;

	/// <summary>The label that shows the text.</summary>
	public UILabel label;

	/// <summary>The text color while typing.</summary>
	public Color activeTextColor = Color.white;

	/// <summary>The most characters the value holds (0: no limit).</summary>
	public int characterLimit = 0;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = null;

	/// <summary>The text typed; a change shows it in the label and runs onChange.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (mValue == v) return;
			mValue = v;
			UpdateLabel();
			if (current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	/// <summary>The older name of value.</summary>
	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	/// <summary>What the label shows while the value is empty (the label's own text until set).</summary>
	public string defaultText
	{
		get
		{
			if (mDefaultText == null) mDefaultText = label != null ? label.text : "";
			return mDefaultText;
		}
		set
		{
			mDefaultText = value;
			UpdateLabel();
		}
	}

	/// <summary>Whether the field has the focus (is UICamera.selectedObject).</summary>
	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set
		{
			if (value) UICamera.selectedObject = gameObject;
			else if (isSelected) UICamera.selectedObject = null;
		}
	}

	/// <summary>The older name of isSelected.</summary>
	public bool selected
	{
		get { return isSelected; }
		set { isSelected = value; }
	}

	/// <summary>Ends the typing: runs onSubmit.</summary>
	public void Submit()
	{
		if (current != null) return;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = null; }
	}

	void OnSelect(bool isSelected)
	{
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (label == null) return;
		string shown = defaultText;
		if (!string.IsNullOrEmpty(mValue) || isSelected) shown = mValue;
		label.text = shown;
	}
}
