// Part of the replacement for the NGUI toolkit: UIRoot, the top of a UI hierarchy, with the height the UI is laid out for.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	/// <summary>Every enabled root.</summary>
	public static List<UIRoot> list = new List<UIRoot>();

	/// <summary>The height, in UI units, the screen shows.</summary>
	public int manualHeight = 720;

	public int activeHeight { get { return manualHeight; } }

	protected virtual void OnEnable()
	{
		list.Add(this);
	}

	protected virtual void OnDisable()
	{
		list.Remove(this);
	}
}
