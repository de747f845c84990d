/*
 * Fills each row of a race info list. For every row it works out, from the ranked tables of its
 * base template, the horse's best-record rank, whether it holds the top front runner and closer
 * power entries, and its tie-aware W win ratio rank. It then hands these to the row's
 * RaceTotalInfoItem. UpdateTitleBar marks the column header whose sort type matches the current
 * sort in GlobalData.
 */
using UnityEngine;
using XDR;

public class RaceTotalInfo : RaceInfoTemplate<RaceTotalInfo>
{
	[SerializeField]
	private RaceInfoTitle[] _raceInfoTitle;
	
	[SerializeField]
	private RACEINFO_SORTTYPE[] sortType;

    [SerializeField] private UIScrollBar _scrollBar;

	public override void OnCheckEnable()
	{
	}
	
	public override void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo)
	{
		// idx selects both the row object and, through _nRaceInfoSort, the horse id that the
		// ranking tables are matched against.
		RaceTotalInfoItem item = _itemInfoList[idx].GetComponent<RaceTotalInfoItem>();
		
		// 순위 구하기
		int rank = 0;
		// Only a match ranked 1 to 3 is kept, and the loop stops at the first one. Every other row
		// gets 0.
		for(int i = 0; i < _rankBestRecordCount; ++i)
		{
			if(_rankBestRecord[i].id == _nRaceInfoSort[idx])
			{
				if(_rankBestRecord[i].nRank <= 3)
				{
					rank = _rankBestRecord[i].nRank;
					break;
				}
			}
		}
		
		bool isRank1FrontRunnerPower = false;
		bool isRank1CloserPower = false;
		
		// Each pass reads the first entry, so the flag is true only when the count is at least one
		// and the top entry is this row's horse.
		for(int i = 0; i < _frontRunnerPowerCount; i++)
		{
			if(_FrontRunnerPower[0].id == _nRaceInfoSort[idx])
			{
				isRank1FrontRunnerPower = true;
				break;
			}
		}
		
		for(int i = 0; i < _closerPowerCount; i++)
		{
			if(_CloserPower[0].id == _nRaceInfoSort[idx])
			{
				isRank1CloserPower = true;
				break;
			}
		}

		int rankWWinRatio = GetRankWWinRatio(idx);

		// The fRecord of the first jockey ratio entry is passed as the maximum that the row scales
		// its win rate bar against.
		item.SetInfo(idx, raceItemType, horseInfo, jockeyInfo, bestRecordInfo, rank, 
				isRank1FrontRunnerPower, isRank1CloserPower, rankWWinRatio, _JockeyWWinRatio[0].fRecord);
	}


	public void SetScrollBarValue(float fValue)
	{
		_scrollBar.value = fValue;
	}

	/// <summary>
	/// Returns 1 to 3 for a horse among the first three entries, with equal values sharing a rank,
	/// and 0 otherwise. The table needs at least three entries, or the indexing throws. Example:
	/// values 0.5, 0.5 and 0.3 give the third entry rank 2, and 0.5, 0.5 and 0.5 give it rank 1.
	/// </summary>
	private int GetRankWWinRatio(int idx)
	{
		int rank = 0;
		if(_HorseWWinRatio[0].id == _nRaceInfoSort[idx])
		{
			rank = 1;
		}
		else if(_HorseWWinRatio[1].id == _nRaceInfoSort[idx])
		{
			if(_HorseWWinRatio[0].fValue == _HorseWWinRatio[1].fValue) rank = 1;
			else rank = 2;
		}
		else if(_HorseWWinRatio[2].id == _nRaceInfoSort[idx])
		{
			int subRank = 2;
			if(_HorseWWinRatio[0].fValue == _HorseWWinRatio[1].fValue) subRank = 1;

			if(_HorseWWinRatio[1].fValue == _HorseWWinRatio[2].fValue) rank = subRank;
			else rank = subRank + 1;
		}

		return rank;
	}
	
	/// <summary>
	/// sortType is read at the same index as each title, so it must be at least as long as
	/// _raceInfoTitle.
	/// </summary>
	public override void UpdateTitleBar(RACEINFO_ITEMTYPE raceItemType)
	{
		// 활성화된 타이틀 바
		for(int i = 0; i < _raceInfoTitle.Length; i++)
		{
			bool bTypeVisible = Singleton<GlobalData>.Inst.raceInfoSortType == sortType[i] ? true : false;
			bool bSortType = Singleton<GlobalData>.Inst.bSortTypeValue ? true : false;
			
			_raceInfoTitle[i].ShowType(raceItemType, bTypeVisible, bSortType);
		}
	}
}
