using UnityEngine;

/// <summary>
/// Title bar of the quick menu, with the button back to the previous window.
/// </summary>
public class QuickMenuTitle : MonoBehaviour
{
	[SerializeField]
	private GameObject _goBtnPrev;

	public void ShowBtnPrev(bool bShow)
	{
		_goBtnPrev.SetActive(bShow);
	}
}
