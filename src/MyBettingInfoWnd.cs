/*
 * Toggles a betting summary panel in the race-track scene and switches it between a totals tab and
 * a per-ticket tab. Opening the panel by enabling it, by a click, or through ShowMyBettingBtn
 * selects and refreshes the totals tab. When a simulation UI exists, opening also hides the
 * paddock horse and jockey info. Rank changes are passed to both tab components, and each tab
 * ignores the call while its own object is inactive. _bShow keeps the open state that click
 * toggling reads.
 */
using UnityEngine;

public class MyBettingInfoWnd : MonoBehaviour
{
	enum ENUM_TAB_MYBETTINGINFOWND
	{
		TOTAL,
		MY,
	}

	const int nMyBettingWndLimitCount = 3;

	/// <summary>
	/// Open state of the panel. OnClickShowMyBettingInfoWnd flips it, so it has to match what
	/// ShowMyBettingInfoWnd last applied.
	/// </summary>
	public bool _bShow;

	[SerializeField] UISprite _spriteArrow;
	[SerializeField] UISprite _spriteSelect;
	[SerializeField] UISprite _spriteTriangleGo;
	[SerializeField] GameObject _goMyBettingBtn;

	[SerializeField] private MyBettingInfoWndTotal _myBettingInfoWndTotal;
	[SerializeField] private MyBettingInfoWndMy _myBettingInfoWndMy;

	/// <summary>
	/// Root of the expanded list. When this is unassigned, ShowMyBettingInfoWnd returns before it
	/// changes _bShow or any sprite.
	/// </summary>
	[SerializeField]	private GameObject		_myBettingList;

	private void Start()
	{
		// Outside the race-track scene, Start changes nothing, and the triangle marker keeps its
		// scene state.
		if (Global.Inst.SceneControl.m_CurScene != SCENE.RaceTrackScene ) 
		{
			return;
		}
		_bShow = false;

		if (Global.Inst.RaceInfo.GetCurrentViewRaceInfo() == null)
		{
			return;
		}
		// Reached only in the race-track scene while a race is being viewed.
		ShowTriangleGo(false);


	}

	void OnEnable()
	{
		ShowMyBettingInfoWnd(true);
	}

	public void ShowTriangleGo(bool bShow)
	{
		_spriteTriangleGo.gameObject.SetActive(bShow);
	}

	public void OnClickShowMyBettingInfoWnd()
	{
		ShowMyBettingInfoWnd(!_bShow);
	}

	public void ShowMyBettingInfoWnd (bool bShow) 
	{
		if ( _myBettingList == null)
		{
			return;
		}

		_bShow					= bShow;

		_myBettingList.SetActive(_bShow);
		_spriteArrow.gameObject.SetActive(_bShow);
		_spriteSelect.gameObject.SetActive(_bShow);

		// Collapsing only hides the list, arrow and selection sprites. It leaves the current tab
		// and the paddock info unchanged.
		if ( _bShow == true )
		{
			ShowBettingInfoWnd(ENUM_TAB_MYBETTINGINFOWND.TOTAL);

			if (Global.Inst.RaceInfo.SimUI != null)
			{
				Global.Inst.RaceInfo.SimUI.paddockUI.ShowHorseJockeyInfo(false);
			}
		}
	}

	public void UpdateChangeHorseRank(int nWinNum, int nSecondNum, int nThirdNum)
	{
		// activeSelf reads only this object's own flag, so the call still goes through when a
		// parent is inactive.
		if( !gameObject.activeSelf )
			return;

		_myBettingInfoWndTotal.UpdateChangeHorseRank(nWinNum, nSecondNum, nThirdNum);
		_myBettingInfoWndMy.UpdateChangeHorseRank(nWinNum, nSecondNum, nThirdNum);
	}

	public void OnClickBettingInfoTotal()
	{
		ShowBettingInfoWnd(ENUM_TAB_MYBETTINGINFOWND.TOTAL);
	}

	public void OnClickBettingInfoMY()
	{
		ShowBettingInfoWnd(ENUM_TAB_MYBETTINGINFOWND.MY);
	}

	private void ShowBettingInfoWnd(ENUM_TAB_MYBETTINGINFOWND tabMyBettingInfo)
	{
		if ( tabMyBettingInfo == ENUM_TAB_MYBETTINGINFOWND.TOTAL )
		{
			_myBettingInfoWndTotal.gameObject.SetActive(true);
			_myBettingInfoWndMy.gameObject.SetActive(false);

			// If the totals tab was already active, SetActive(true) fires no OnEnable, so it is
			// refreshed here. The MY tab rebuilds itself in its own OnEnable.
			_myBettingInfoWndTotal.UpdateChangeHorseRank();
		}
		else if ( tabMyBettingInfo == ENUM_TAB_MYBETTINGINFOWND.MY )
		{
			_myBettingInfoWndTotal.gameObject.SetActive(false);
			_myBettingInfoWndMy.gameObject.SetActive(true);
		}
	}

	public void ShowMyBettingBtn (bool bShow) 
	{
		if ( _goMyBettingBtn == null )
		{
			return;
		}

		_goMyBettingBtn.SetActive(bShow);

		// Hiding the button leaves the panel's open state as it is. Showing the button also opens
		// the panel.
		if ( bShow )
		{
			ShowMyBettingInfoWnd(bShow);
		}
	}
}
