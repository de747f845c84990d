/*
 * Moves the desktop window by dragging the title bar when not in full screen. OnDrag moves it only
 * while mPressed is set and the touch ID matches, passing the mouse offset from the press point to
 * WindowsFunction.SetWindowPos. The y offset is subtracted because Unity's mouse y grows upward
 * while window y grows downward.
 */
using UnityEngine;

public class WindowsMoveByTitleBar : MonoBehaviour {
	private bool	mPressed						= false;
	private int		mTouchID						= 0;

	float			screenPosX						= 0;
	float			screenPosY						= 0;
	float			screenWidth						= 0;
	float			screenHeight					= 0;
	Vector3 mLastPos;

	float	mousePressX;
	float	mousePressY;

	private void OnDoubleClick()
	{
	}

	void OnPress (bool pressed)
	{
	}

	void OnDrag (Vector2 delta)
	{
		if (MonoSingleton<Global>.Inst._bFullScreen)
			return;

		Vector3 mousePos = Input.mousePosition;
		if (mPressed && mTouchID == UICamera.currentTouchID && enabled && mousePos != mLastPos)
		{
			screenPosX = mousePos.x + screenPosX - mousePressX;
			screenPosY = screenPosY - mousePos.y + mousePressY;

			WindowsFunction.SetWindowPos(screenPosX, screenPosY, 0, 0);
		}
		 mLastPos = mousePos;
	}


}
