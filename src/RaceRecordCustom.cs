/*
 * Drives the customizable race record table. SetInfo finds each horse's ranks in the inherited
 * ranking lists, matched on the horse id in _nRaceInfoSort at the row index. It then passes those
 * ranks to the row's RaceRecordCustomItem and to the lane number widget. UpdateTitleBar lays out
 * the columns selected in GlobalData and switches the scroll mode. UpdateHorseLaneNum hides lane
 * widgets beyond the race's horse count.
 */
using UnityEngine;
using XDR;

public class RaceRecordCustom : RaceInfoTemplate<RaceRecordCustom>
{
    [SerializeField]
	private RaceInfoTitle[] _raceInfoTitle;
	[SerializeField]
	private RACEINFO_SORTTYPE[] sortType;
	
	[SerializeField]
	private RaceInfo _raceInfo;
	[SerializeField]
	private GameObject _noSelect;
	
	[SerializeField]
	private UIScrollBar _scrollBar;

	[SerializeField]
	private GameObject[] _goItems;
	[SerializeField]
	private UISprite[] _spriteColumns;
	[SerializeField]
	private UISprite _spriteTopLine;

	[SerializeField]
	private CustomHorseLaneNum[] _customHorseLaneNum;
	
	private string strSpriteTitleBG_Live = "skin_raceinfo_livetitle_bg(6.6)(6.6)";
	private string strSpriteTitleBG_Next = "Btn_raceinfo_nexttitle_bg(3.0)(3.0)";
	private string strSpriteCellBG_Live = "skin_raceinfo_livecell_bg(3.3)(3.3)";

	private Vector3 _vecTitleStartPos = new Vector3(-611, -4, 0);
	
	/// <summary>
	/// Disabling the page hides the no-selection notice and closes the custom record popup.
	/// </summary>
	private void OnDisable()
	{
		_noSelect.SetActive(false);
		_raceInfo.ShowRaceRecordCustomPopup(false);
	}
	
	public override void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo)
	{
		RaceRecordCustomItem _customRecordItem = _itemInfoList[idx].GetComponent<RaceRecordCustomItem>();
		
		// Stays 0 unless the horse's best-record entry has rank 1 to 3.
		int nBestRecRank = 0;
		for (int i=0; i<_rankBestRecordCount; ++i)
        {
			if (_rankBestRecord[i].id == _nRaceInfoSort[idx])
			{
				if(_rankBestRecord[i].nRank <= 3)
				{
			        nBestRecRank = _rankBestRecord[i].nRank;
					break;
				}
			}
        }
		
		bool bFrontRunnerPower = false;
		bool bCloserPower = false;
		for (int i=0; i<_frontRunnerPowerCount; ++i)
        {
			if (_FrontRunnerPower[0].id == _nRaceInfoSort[idx])
			{
				bFrontRunnerPower = true;
				break;
			}
        }
		for (int i=0; i<_closerPowerCount; ++i)
        {
			if (_CloserPower[0].id == _nRaceInfoSort[idx])
			{
				bCloserPower = true;
				break;
			}
        }
		
		int nLastRecRank = 0;
		for (int i=0; i<_rankBestRecordCount; ++i)
        {
			if (_rankBestRecord[i].id == _nRaceInfoSort[idx])
			{
			    nLastRecRank = _rankBestRecord[i].nRank;
				break;
			}
        }
		
		int nAverageRecRank = 0;
		for (int i=0; i<_rankAverageRecordCount; ++i)
        {
			if (_rankAverageRecord[i].id == _nRaceInfoSort[idx])
			{
			    nAverageRecRank = _rankAverageRecord[i].nRank;
				break;
			}
        }
		
		int nRankWWinRatio = GetRankWWinRatio(idx);
		int nRankQWinRatio = GetRankQWinRatio(idx);
		for (int i=0; i<_horseQWinRatioCount; ++i)
        {
			if (_HorseQWinRatio[i].id == _nRaceInfoSort[idx])
			{
				nRankQWinRatio = i+1;
				break;
			}
        }
		
		_customRecordItem.SetInfo(idx, raceItemType, horseInfo, jockeyInfo, bestRecordInfo, 
			nBestRecRank, bFrontRunnerPower, bCloserPower, nLastRecRank, nAverageRecRank,
			nRankWWinRatio, nRankQWinRatio, _JockeyWWinRatio[0].fRecord ,_JockeyQWinRatio[0].fRecord);
			
		_customHorseLaneNum[idx].SetHorseLaneNum(idx, raceItemType, horseInfo.nLaneNumber, horseInfo.nHorseSeq);
	}

	public void SetScrollBarValue(float fValue)
	{
		_scrollBar.value = fValue;
	}
	
	public override void UpdateTitleBar(RACEINFO_ITEMTYPE raceItemType)
	{
		Vector3 _vecTempPos = _vecTitleStartPos;
		float fPosX = _vecTempPos.x;
		int idx = 0;
		
		int nSelectedCount = 0;
		int nTotalWidth = 0;
		// Index 0 of the selection flags is skipped. _goItems needs an entry for every flag index,
		// because each one is activated or hidden.
		for (int i = 1; i < GlobalData.Inst._bCustomSelect.Length; ++i)
		{
			bool bSelected = GlobalData.Inst._bCustomSelect[i];
			_goItems[i].SetActive(bSelected);
			
			if (bSelected == true)
			{
				nSelectedCount++;
			}
			
			// Each selected column's center is placed after the previous center by half the
			// previous selected column's width, half its own width and 2, starting at x -611. If
			// column 2 (width 100) comes first, x is -611 + 50 + 2 = -559. Column 4 (width 80)
			// then lands at -559 + 50 + 40 + 2 = -467.
			if (bSelected == true)
			{
				int nHalfSize 	= (idx == 0) ? 0 : _spriteColumns[idx].width;
				fPosX = fPosX + (nHalfSize/2f) + (_spriteColumns[i].width/2f) + 2;
				_vecTempPos.x = fPosX;
				_goItems[i].transform.localPosition = _vecTempPos;
                nTotalWidth += _spriteColumns[i].width;
				idx = i;
			}
		}
		
		UIPanel panel = _scrollView.GetComponent<UIPanel>();
		// When the selected columns fit inside the panel, horizontal dragging is turned off;
		// otherwise Semifree allows both directions. The summed width excludes the 2-unit gaps.
		if(nTotalWidth < panel.GetViewSize().x)
		{
			_scrollView.movement =  UIScrollView.Movement.Vertical;
		}
		else
		{
		_scrollView.movement =  UIScrollView.Movement.Semifree;
		}

		// With no column selected, the no-selection notice is shown instead.
		_noSelect.SetActive(nSelectedCount == 0);
		
		// Title entries pair with sortType by index. Each title is told whether it is the active
		// sort column, along with the current bSortTypeValue.
		for (int i=0 ; i<_raceInfoTitle.Length ; ++i)
		{
			bool bSortType =  GlobalData.Inst.raceInfoSortType == sortType[i];
			bool bSort =  GlobalData.Inst.bSortTypeValue;
			_raceInfoTitle[i].ShowType(raceItemType, bSortType, bSort);
		}
		
		if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
		{
			_spriteTopLine.spriteName = "skin_raceinfo_livetopline_bg(2.0)(2.0)";
		}
		else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
		{
			_spriteTopLine.spriteName = "skin_raceinfo_nexttopline_bg(2.0)(2.0)";
		}
	}
	
	public override void UpdateHorseLaneNum()
	{
		for (int i = 0; i < _customHorseLaneNum.Length; i++)
		{
			int laneCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().nHorseCount;
			// Only the first nHorseCount lane widgets stay active; with 8 horses, indices 0 to 7
			// show and the rest hide.
			bool bActivecheck = (i <= (laneCount - 1)) ? true : false;
			
			_customHorseLaneNum[i].gameObject.SetActive(bActivecheck);
		}
	}

	/// <summary>
	/// Reads only the first three list entries, so the list needs at least three; a horse outside
	/// them ranks 0. Equal values share a rank without a gap: values 0.5, 0.5, 0.3 rank 1, 1, 2,
	/// and values 0.5, 0.4, 0.4 rank 1, 2, 2.
	/// </summary>
	int GetRankWWinRatio(int idx)
	{
		int nWIndex = 0;
		if (_HorseWWinRatio[0].id == _nRaceInfoSort[idx])
		{
			nWIndex = 1;
		}
		else if (_HorseWWinRatio[1].id == _nRaceInfoSort[idx])
		{
			if (_HorseWWinRatio[0].fValue == _HorseWWinRatio[1].fValue)
			{
				nWIndex = 1;
			}
			else
			{
				nWIndex = 2;
			}
		}
		else if (_HorseWWinRatio[2].id == _nRaceInfoSort[idx])
		{
			int nCheckRank = 2;
			if (_HorseWWinRatio[0].fValue == _HorseWWinRatio[1].fValue)
			{
				nCheckRank = 1;
			}

			if (_HorseWWinRatio[1].fValue == _HorseWWinRatio[2].fValue)
			{
				nWIndex = nCheckRank;
			}
			else
			{
				nWIndex = nCheckRank + 1;
			}
		}
		return nWIndex;
	}
	
	/// <summary>
	/// Applies the same top-three tie handling as GetRankWWinRatio to the Q win ratio list.
	/// </summary>
	int GetRankQWinRatio(int idx)
	{
		int nWIndex = 0;
		if (_HorseQWinRatio[0].id == _nRaceInfoSort[idx])
		{
			nWIndex = 1;
		}
		else if (_HorseQWinRatio[1].id == _nRaceInfoSort[idx])
		{
			if (_HorseQWinRatio[0].fValue == _HorseQWinRatio[1].fValue)
			{
				nWIndex = 1;
			}
			else
			{
				nWIndex = 2;
			}
		}
		else if (_HorseQWinRatio[2].id == _nRaceInfoSort[idx])
		{
			int nCheckRank = 2;
			if (_HorseQWinRatio[0].fValue == _HorseQWinRatio[1].fValue)
			{
				nCheckRank = 1;
			}

			if (_HorseQWinRatio[1].fValue == _HorseQWinRatio[2].fValue)
			{
				nWIndex = nCheckRank;
			}
			else
			{
				nWIndex = nCheckRank+1;
			}
		}
		return nWIndex;
	}
}
