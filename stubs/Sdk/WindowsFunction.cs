// Part of the stand-in for the Windows native wrapper (WindowsFunction, user32 calls): here the game window is a rectangle held in memory.
using System;
using UnityEngine;

public static class WindowsFunction
{
	// Win32 cursor ids
	public const int IDC_ARROW = 32512;
	public const int IDC_SIZENWSE = 32642;
	public const int IDC_SIZENESW = 32643;
	public const int IDC_SIZEWE = 32644;
	public const int IDC_SIZENS = 32645;

	public static IntPtr _hWnd;

	private static bool s_windowSet = false;
	private static Rect s_window;
	private static int s_cursor = IDC_ARROW;

	/// <summary>
	/// There is no native window: the handle is zero.
	/// </summary>
	public static IntPtr GetActiveWindow()
	{
		return IntPtr.Zero;
	}

	private static Rect Window()
	{
		if (s_windowSet == false)
		{
			s_window = new Rect(0, 0, Screen.width, Screen.height);
			s_windowSet = true;
		}
		return s_window;
	}

	/// <summary>
	/// The window's position and size on the screen.
	/// </summary>
	public static void GetWindowRect(ref Rect rect)
	{
		rect = Window();
	}

	/// <summary>
	/// The window's inner area, at 0,0.
	/// </summary>
	public static void GetClientRect(ref Rect rect)
	{
		Rect window = Window();
		rect = new Rect(0, 0, window.width, window.height);
	}

	/// <summary>
	/// Frame and caption sizes: the window has none.
	/// </summary>
	public static int GetSystemMetrics(int index)
	{
		return 0;
	}

	/// <summary>
	/// Moves the window; a width or height of 0 keeps the size.
	/// </summary>
	public static void SetWindowPos(float x, float y, int width, int height)
	{
		Rect window = Window();
		s_window = new Rect(x, y, (width == 0) ? window.width : width, (height == 0) ? window.height : height);
	}

	public static void ServerWindowPos(int x, int y, int width, int height, bool topMost)
	{
		Window();
		s_window = new Rect(x, y, width, height);
	}

	public static void SetCursorName(int cursor)
	{
		s_cursor = cursor;
	}

	public static void SetCapture()
	{
	}

	public static void ReleaseCapture()
	{
	}

	public static void release()
	{
	}
}
