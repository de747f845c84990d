// Part of the replacement for the NGUI toolkit: UIToggledObjects, which shows and hides objects as the toggle beside it switches (the tab pages prefabs set up).
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	/// <summary>Shown while the toggle is on.</summary>
	public List<GameObject> activate = new List<GameObject>();
	/// <summary>Hidden while the toggle is on.</summary>
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) toggle.onChange.Add(new EventDelegate(this, "Toggle"));
	}

	public void Toggle()
	{
		bool on = UIToggle.current.value;
		foreach (GameObject go in activate) if (go != null) go.SetActive(on);
		foreach (GameObject go in deactivate) if (go != null) go.SetActive(!on);
	}
}
