/*
 * Creates and destroys quick-menu windows by type, keeping at most one instance per type in
 * _goObject. Both static methods find the manager with FindObjectOfType and do nothing, or report
 * false, when there is none. Showing instantiates the type's prefab as a child at unit scale only
 * if no window exists for that type; hiding destroys the window and clears its slot.
 */
using UnityEngine;


public class QuickMenuManager : MonoBehaviour
{
	/// <summary>
	/// Number of slots; enum values cast to int must stay below 7 to index _goPrefab and _goObject.
	/// </summary>
	private	const	int						MAX_QUICKMENU_TYPE	= 7;

	[SerializeField]
	private	GameObject[]					_goPrefab;

	public	PanelQuickMenuTitle				_quickMenuTitle;
	public	PanelChattingNoti				_panelChattingNoti;


	public	PanelBG							_panelBG;

	private	GameObject[]					_goObject		= new GameObject[MAX_QUICKMENU_TYPE];


	void Awake()
	{

		for (int nType = 0; nType < MAX_QUICKMENU_TYPE; ++nType)
		{
			_goObject[nType] = null;
		}
	}

	public static void ShowQuickMenuWnd(ENUM_QUICKMENU_TYPE quickMenuType, bool bShow)
	{
		QuickMenuManager qmm = FindObjectOfType<QuickMenuManager>();
		if (qmm != null)
		{
			if (bShow)
			{
				if (qmm._goObject[(int)quickMenuType] == null)
				{
					qmm._goObject[(int)quickMenuType] = Instantiate(qmm._goPrefab[(int)quickMenuType]) as GameObject;
					qmm._goObject[(int)quickMenuType].transform.parent = qmm.transform;
					qmm._goObject[(int)quickMenuType].transform.localScale = Vector3.one;
				}
			}
			else
			{
				if (qmm._goObject[(int)quickMenuType] != null)
				{
					Destroy(qmm._goObject[(int)quickMenuType]);
					qmm._goObject[(int)quickMenuType] = null;
				}
			}
		}
	}

	public static bool IsShowQuickMenuWnd(ENUM_QUICKMENU_TYPE quickMenuType)
	{
		bool bShow = false;
		QuickMenuManager qmm = FindObjectOfType<QuickMenuManager>();
		if (qmm != null)
		{
			bShow = qmm._goObject[(int)quickMenuType] != null;
			
		}
		return	bShow;
	}
}
