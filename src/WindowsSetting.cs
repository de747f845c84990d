/*
 * Stores the active window handle at start and releases WindowsFunction on disable, ignoring any
 * exception.
 */
using UnityEngine;

public class WindowsSetting : MonoBehaviour {
	void Start ()
	{
		WindowsFunction._hWnd = WindowsFunction.GetActiveWindow();
	}

	void OnDisable ()
	{
		try
		{
			WindowsFunction.release();
		}
		catch(System.Exception)
		{
			return;
		}
	}

	void OnDestroy ()
	{
	}
}
