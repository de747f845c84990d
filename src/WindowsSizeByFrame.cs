/*
 * Lets a window-frame edge resize the desktop window when not in full screen. The edge comes from
 * the game object's name, tested as Left, Right, Top and then Bottom, and a point within 8 pixels
 * of the screen's end turns it into a corner, which sets side and the matching resize cursor.
 * OnPress captures the mouse and records the window rect, its outer size and the press point.
 * OnHover sets the cursor when the pointer enters, Update keeps it applied while hovering or
 * pressed, and release or the end of a drag restore the arrow.
 */
using UnityEngine;

public class WindowsSizeByFrame : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom
	};

	bool mPressed = false;
	private	bool	mHover						= false;

	int mTouchID = 0;

	float			screenPosX							= 0;
	float			screenPosY							= 0;
	float			screenWidth							= 0;
	float			screenHeight						= 0;
	float			posLeft													= 0;
	float			posRight												= 0;
	float			posTop													= 0;
	float			posBottom												= 0;
	Vector3 mLastPos;

	float mousePressX;
	float mousePressY;

	/// <summary>
	/// Edge or corner chosen by the last press or hover.
	/// </summary>
	Side side = Side.Left;

	
	int cursor = WindowsFunction.IDC_ARROW;

	private void OnPress (bool pressed)
	{
		if (MonoSingleton<Global>.Inst._bFullScreen)
			return;

		if (enabled == false) return;

		if (pressed) 
		{
			//如果尚未按下
			if (!mPressed) 
			{
				// Only the first press of a drag records state; the mouse is captured so input
				// keeps reaching the window when the pointer leaves it.
				WindowsFunction.SetCapture();

				// 取出觸碰ID
				mTouchID = UICamera.currentTouchID;
				
				//設定已按下
				mPressed = true;
				
				// 取得視窗矩形
				Rect _screenPosition;
				_screenPosition = new Rect();
				WindowsFunction.GetWindowRect(ref _screenPosition);
				
				// Position comes from the outer window rect and size from the client rect, which
				// is widened below by the frame metrics.
				screenPosX = _screenPosition.x;
				screenPosY = _screenPosition.y;


				Rect _screenSize;
				_screenSize = new Rect();
				WindowsFunction.GetClientRect(ref _screenSize);
				
				screenWidth = _screenSize.width;
				screenHeight = _screenSize.height;
				
				Vector3 mousePos = Input.mousePosition;
				mousePressX = mousePos.x;
				mousePressY = mousePos.y;
				mLastPos = mousePos;

				// 計算視窗寬高
				int frameHeight = WindowsFunction.GetSystemMetrics(4);
				int frameWidth = WindowsFunction.GetSystemMetrics(33);
				int borderWidth = WindowsFunction.GetSystemMetrics(33);
				
				// Example: a client area of 800x600 with metric 4 = 23 and metric 33 = 4 gives
				// 800+4+4 = 808 wide and 600+23+4+4 = 631 high.
				screenHeight = screenHeight + frameHeight + borderWidth + borderWidth;
				screenWidth = screenWidth + frameWidth + frameWidth;
				
				// Window edges in screen coordinates: position plus outer size.
				posLeft = screenPosX;
				posRight = screenPosX + screenWidth;
				posTop = screenPosY;
				posBottom = screenPosY + screenHeight;
				string log = string.Format("[PRESS SIZE] {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}", screenPosX, screenPosY,
				                           mousePressX, mousePressY, screenWidth, screenHeight, frameHeight, borderWidth);

				// 判斷視窗各個方向邊際，設定游標
				if(this.gameObject.name.Contains("Left"))
				{
					cursor = WindowsFunction.IDC_SIZEWE;
					side = Side.Left;

					// Input.mousePosition has y = 0 at the bottom, so y < 8 is the lower corner
					// and y > Screen.height - 8 the upper one; with a height of 600, y = 595 gives
					// TopLeft.
					if(mousePressY < 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.BottomLeft;
					}
					else if(mousePressY > Screen.height - 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.TopLeft;
					}
				}
				else if(gameObject.name.Contains ("Right"))
				{
					cursor = WindowsFunction.IDC_SIZEWE;
					side = Side.Right;
					
					if(mousePressY < 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.BottomRight;
					}
					else if(mousePressY > Screen.height - 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.TopRight;
					}
				}
				else if(gameObject.name.Contains ("Top"))
				{
					cursor = WindowsFunction.IDC_SIZENS;
					side = Side.Top;
					
					// Top and bottom edges use x for their corners: with Screen.width 800, x = 3
					// gives TopLeft and x = 795 gives TopRight.
					if(mousePressX < 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.TopLeft;
					}
					else if(mousePressX > Screen.width - 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.TopRight;
					}
				}
				else if(gameObject.name.Contains ("Bottom"))
				{
					cursor = WindowsFunction.IDC_SIZENS;
					side = Side.Bottom;
					
					if(mousePressX < 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.BottomLeft;
					}
					else if(mousePressX > Screen.width - 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.BottomRight;
					}
				}
			}
		} 
		else 
		{
			// Release ends the capture and the pressed state; the cursor is reset later by
			// OnDragEnd or by the next hover.
			WindowsFunction.ReleaseCapture();
			mPressed = false;
		}
	}

	private void OnHover (bool bIsOver)
	{
		if (MonoSingleton<Global>.Inst._bFullScreen)
			return;

		// Hover also overwrites the press coordinates, so the corner tests below use the current
		// pointer position.
		Vector3 mousePos = Input.mousePosition;
		mousePressX = mousePos.x;
		mousePressY = mousePos.y;
		if(enabled)
		{
			if(bIsOver)
			{
				if(gameObject.name.Contains("Left"))
				{
					cursor = WindowsFunction.IDC_SIZEWE;
					side = Side.Left;
					
					if(mousePressY < 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.BottomLeft;
					}
					else if(mousePressY > Screen.height - 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.TopLeft;
					}
				}
				else if(gameObject.name.Contains ("Right"))
				{
					cursor = WindowsFunction.IDC_SIZEWE;
					side = Side.Right;
					
					if(mousePressY < 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.BottomRight;
					}
					else if(mousePressY > Screen.height - 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.TopRight;
					}
				}
				else if(gameObject.name.Contains ("Top"))
				{
					cursor = WindowsFunction.IDC_SIZENS;
					side = Side.Top;
					
					if(mousePressX < 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.TopLeft;
					}
					else if(mousePressX > Screen.width - 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.TopRight;
					}
				}
				else if(gameObject.name.Contains ("Bottom"))
				{
					cursor = WindowsFunction.IDC_SIZENS;
					side = Side.Bottom;
					
					if(mousePressX < 8)
					{
						cursor = WindowsFunction.IDC_SIZENESW;
						side = Side.BottomLeft;
					}
					else if(mousePressX > Screen.width - 8)
					{
						cursor = WindowsFunction.IDC_SIZENWSE;
						side = Side.BottomRight;
					}
				}
				
				// Applies the chosen cursor on entry; Update keeps it applied while mHover is set.
				WindowsFunction.SetCursorName(cursor);
				mHover = true;
			}
			else
			{
				WindowsFunction.SetCursorName(WindowsFunction.IDC_ARROW);
				cursor = WindowsFunction.IDC_ARROW;
				mHover = false;
			}
		}
	}

	void Update()
	{
		if (MonoSingleton<Global>.Inst._bFullScreen)
			return;

		if(mHover || mPressed)
		{
			// Re-applied every frame while hovering or pressed so the resize cursor stays in
			// place.
			WindowsFunction.SetCursorName(cursor);
		}
	}

	private void OnDragEnd()
	{
		if (MonoSingleton<Global>.Inst._bFullScreen)
			return;

		// End of a drag restores the arrow and clears the pressed state.
		WindowsFunction.SetCursorName(WindowsFunction.IDC_ARROW);
		cursor = WindowsFunction.IDC_ARROW;
		mPressed = false;
	}

	private void OnDrag (Vector2 delta)
	{
	}

	private void CalcWidthHeight(ref float fWidth, ref float fHeight)
	{
	}
}
