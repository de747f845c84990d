// Part of the replacement for the NGUI toolkit: UILocalize, which puts the localized text of its key into the label on its object.
using System.Collections.Generic;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	static readonly List<UILocalize> mActive = new List<UILocalize>();

	[SerializeField] string mKey;

	/// <summary>The localization key; setting it shows its value at once.</summary>
	public string key
	{
		get { return mKey; }
		set { mKey = value; Localize(); }
	}

	void OnEnable()
	{
		mActive.Add(this);
		Localize();
	}

	void OnDisable()
	{
		mActive.Remove(this);
	}

	void Localize()
	{
		if (string.IsNullOrEmpty(mKey)) return;
		UILabel label = GetComponent<UILabel>();
		if (label != null) label.text = Localization.Get(mKey);
	}

	/// <summary>Shows every enabled UILocalize again (the language changed).</summary>
	internal static void LocalizeAll()
	{
		foreach (UILocalize loc in mActive.ToArray())
			if (loc != null) loc.Localize();
	}
}
