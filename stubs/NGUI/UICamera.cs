// Part of the replacement for the NGUI toolkit: UICamera, the event camera's shared state (current touch, selected object).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	/// <summary>One finger or the mouse.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// <summary>The camera that sent the current event.</summary>
	public static Camera currentCamera;

	/// <summary>The touch of the current event.</summary>
	public static MouseOrTouch currentTouch = new MouseOrTouch();

	/// <summary>The id of the current touch (-1 is the left mouse button).</summary>
	public static int currentTouchID = -1;

	/// <summary>Where the last touch hit, in world space.</summary>
	public static Vector3 lastWorldPosition = Vector3.zero;

	static GameObject mSelected;

	/// <summary>The object that has the focus. Changing it sends OnSelect(false) to the old one and OnSelect(true) to the new one.</summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject old = mSelected;
			mSelected = value;
			if (old != null) old.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (mSelected != null && mSelected == value) mSelected.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
