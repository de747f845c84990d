using UnityEngine;

/// <summary>
/// A column header of a race-info tab. It takes the background of the race type and marks the
/// column the list is sorted by, with the sort direction; a press sorts the list by its column.
/// </summary>
public class RaceInfoTitle : MonoBehaviour
{
	[SerializeField]
	private UISprite	_spriteBG;
	[SerializeField]
	private GameObject	_goSortAscending;
	[SerializeField]
	private GameObject	_goSortDescending;
	/// <summary>
	/// The column of this header, and the tab view it heads (the view's own sortType entry for it
	/// is the same).
	/// </summary>
	[SerializeField]
	private RACEINFO_SORTTYPE	_sortType;
	[SerializeField]
	private GameObject	_goView;

	private string strSpriteTitleBG_Live = "skin_raceinfo_livetitle_bg(6.6)(6.6)";
	private string strSpriteTitleBG_Next = "Btn_raceinfo_nexttitle_bg(3.0)(3.0)";

	/// <summary>
	/// bSortType: this column is the sort column. bAscending: GlobalData.bSortTypeValue. A past race
	/// keeps the background it has.
	/// </summary>
	public void ShowType(RACEINFO_ITEMTYPE raceItemType, bool bSortType, bool bAscending)
	{
		if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
		{
			_spriteBG.spriteName = strSpriteTitleBG_Live;
		}
		else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
		{
			_spriteBG.spriteName = strSpriteTitleBG_Next;
		}

		_goSortAscending.SetActive(bSortType && bAscending);
		_goSortDescending.SetActive(bSortType && !bAscending);
	}

	/// <summary>
	/// Sorts by this column: a new column in its basic order (GlobalData._bBasicSortType_AscendingOrder),
	/// the same column again the other way. The view is switched off and on to redraw its rows.
	/// </summary>
	public void OnClickSort()
	{
		GlobalData data = Singleton<GlobalData>.Inst;
		data.bSortTypeValue = data.raceInfoSortType == _sortType ? !data.bSortTypeValue : data._bBasicSortType_AscendingOrder[(int)_sortType];
		data.raceInfoSortType = _sortType;

		_goView.SetActive(false);
		_goView.SetActive(true);
	}
}
