/*
 * Builds a scroll list with one ItemMyBetting row for each entry in the user's betting info, and
 * passes rank updates to every row. On enable it rebuilds the rows. If a race border exists, it
 * then feeds them the horses at grades 1 to 3. With no bets it clears the rows and shows a
 * placeholder object. Otherwise the rows are stacked downward, one row height apart, and the
 * scroll view is reset.
 */
using UnityEngine;

public class MyBettingInfoWndMy : ScrollViewBasic
{
	const int MAX_ITEM_NOMOVE = 6;
	[SerializeField] GameObject	_goMyBettingNoList;
	[SerializeField] UIScrollBar _scrollBar;
	[SerializeField] BoxCollider _outline;

	ItemMyBetting[] _listMyBetting;

	protected override void OnEnable()
	{
		InitMyBettingInfo();

		if ( Global.Inst.RaceInfo.RaceBorder != null )
		{
			UpdateChangeHorseRank(Global.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(1), Global.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(2), Global.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(3));
		}
	}

	public void InitMyBettingInfo()
	{
		int iCount = Singleton<GlobalData>.Inst._vecUserBettingInfo.Count;

		// Reallocated on every call, so its length always equals the current bet count, zero
		// included. The update loop therefore never reaches rows left over from an earlier list.
		_listMyBetting = new ItemMyBetting[iCount];

		if ( iCount == 0 )
		{
			DeleteItemInfoBar();
			_goMyBettingNoList.SetActive(true);
			return;
		}
		_goMyBettingNoList.SetActive(false);

		AdjustListItemCount(iCount);

		for ( int i = 0 ; i < iCount ; ++i )
		{
			_listMyBetting[i] = _listItemInfoBar[i].GetComponent<ItemMyBetting>();
		}

		for( int i = 0 ; i < iCount ; ++i)
		{
			Vector3 _vPos = Vector3.zero;
			// Row i is placed at y = -_nItemHeight * i. For example, with a height of 80 the third
			// row (i = 2) sits at -160.
			_listItemInfoBar[i].Transform.localPosition = new Vector3(_vPos.x, -_nItemHeight * i);
			_listItemInfoBar[i].Transform.localScale = Vector3.one;
			_listMyBetting[i].SetBettingInfo(Singleton<GlobalData>.Inst._vecUserBettingInfo[i]);

		}

		_scrollView.ResetPosition();

		// The outline collider stays disabled for up to six rows and is enabled from seven rows
		// upward.
		bool bLimit = (iCount <= MAX_ITEM_NOMOVE) ? true : false;
		_outline.enabled = !bLimit;
	}

	public void UpdateChangeHorseRank(int nWinNum, int nSecondNum, int nThirdNum)
	{
		if( !gameObject.activeSelf )
			return;

		if ( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
		{
			return;
		}

		if ( Singleton<GlobalData>.Inst._raceSyncInfo == null )
		{
			return;
		}

		// Null only before the first InitMyBettingInfo. After that it may be empty, and then the
		// loop does nothing.
		if ( _listMyBetting == null )
		{
			return;
		}

		for( int i = 0 ; i < _listMyBetting.Length ; ++i)
		{
			_listMyBetting[i].UpdateChangeHorseRank(nWinNum, nSecondNum, nThirdNum);
		}
	}
}
