using UnityEngine;

/// <summary>
/// The quick menu bar: one toggle button per quick menu window.
/// </summary>
public class QuickMenu : MonoBehaviour
{
	/// <summary>
	/// Indexed by ENUM_QUICKMENU_TYPE.
	/// </summary>
	[SerializeField]
	private UIToggle[] _toggleMenu;

	/// <summary>
	/// Sets each button to whether its window is open, e.g. after a window was closed.
	/// </summary>
	public void SettingQuickMenu()
	{
		for (int i = 0; i < _toggleMenu.Length; ++i)
		{
			_toggleMenu[i].value = QuickMenuManager.IsShowQuickMenuWnd((ENUM_QUICKMENU_TYPE)i);
		}
	}
}
