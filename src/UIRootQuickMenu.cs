using UnityEngine;

/// <summary>
/// Root of the quick menu UI, made once by QuickMenuResourceLauncher. It holds the
/// QuickMenuManager, which the scenes switch off and on.
/// </summary>
public class UIRootQuickMenu : MonoBehaviour
{
	[SerializeField]
	private QuickMenuManager _quickMenuManager;

	public void ShowQuickMenuManager(bool bShow)
	{
		_quickMenuManager.gameObject.SetActive(bShow);
	}
}
