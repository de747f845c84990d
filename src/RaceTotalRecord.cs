/*
 * Fills each row of a race record list. It computes the horse's W and Q win ratio ranks from the
 * ranked tables of its base template, then hands them, along with the top value of both tables, to
 * the row's RaceTotalRecordItem. Enabling the view marks its tab as seen in GlobalData, and sends
 * the mission completion request once four tabs are marked.
 */
using UnityEngine;
using XDR;

public class RaceTotalRecord : RaceInfoTemplate<RaceTotalRecord>
{
	[SerializeField]
	private RaceInfoTitle[] _raceInfoTitle;
	
	[SerializeField]
	private RACEINFO_SORTTYPE[] sortType;

    /// <summary>
    /// Flag 1 is this view's tab. The request is sent when flags 0 to 3 are all set, and it is sent
    /// again on every enable while they stay set.
    /// </summary>
    public override void OnCheckEnable()
    {
        Singleton<GlobalData>.Inst._bShowTabRaceInfo[1] = true;
		
		// Missions complete.
		bool missionFinish = true;
		for(int i = 0; i < 4; ++i)
		{
			if(!Singleton<GlobalData>.Inst._bShowTabRaceInfo[i])
			{
				missionFinish = false;
				break;
			}
		}
		
		if(missionFinish == true)
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_UserMissionComplete_Req((int)MISSION_ID.ALL_SEE_RACEINFO);
		}
    }

	public override void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo)
	{
		RaceTotalRecordItem item = _itemInfoList[idx].GetComponent<RaceTotalRecordItem>();

		// 순위 구하기
		int rankWWinRatio = GetRankWWinRatio(idx);
		int rankQWinRatio = GetRankQWinRatio(idx);
		
		// When the horse is found within the first _horseQWinRatioCount entries, its position plus
		// one replaces the tie-aware rank from GetRankQWinRatio. Otherwise that rank stays.
		for(int i = 0; i < _horseQWinRatioCount; ++i)
		{
			if(_HorseQWinRatio[i].id == _nRaceInfoSort[idx])
			{
				rankQWinRatio = i + 1;
				break;
			}
		}

		// The top entry's value from each table is passed along with the ranks.
		item.SetInfo(idx, raceItemType, horseInfo, jockeyInfo, bestRecordInfo, rankWWinRatio, rankQWinRatio, 
						_HorseWWinRatio[0].fValue, _HorseQWinRatio[0].fValue);
	}

	/// <summary>
	/// Uses the same tie rule as GetRankQWinRatio. Example: values 0.4, 0.4 and 0.4 give the third
	/// entry rank 1.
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
	/// Returns 1 to 3 for a horse among the first three entries, with equal values sharing a rank,
	/// and 0 otherwise. At least three entries are needed, or the indexing throws. Example: 0.6,
	/// 0.6 and 0.2 give the third entry rank 2, and 0.6, 0.3 and 0.3 give it rank 2 as well.
	/// </summary>
	private int GetRankQWinRatio(int idx)
	{
		int rank = 0;
		if(_HorseQWinRatio[0].id == _nRaceInfoSort[idx])
		{
			rank = 1;
		}
		else if(_HorseQWinRatio[1].id == _nRaceInfoSort[idx])
		{
			if(_HorseQWinRatio[0].fValue == _HorseQWinRatio[1].fValue) rank = 1;
			else rank = 2;
		}
		else if(_HorseQWinRatio[2].id == _nRaceInfoSort[idx])
		{
			int subRank = 2;
			if(_HorseQWinRatio[0].fValue == _HorseQWinRatio[1].fValue) subRank = 1;

			if(_HorseQWinRatio[1].fValue == _HorseQWinRatio[2].fValue) rank = subRank;
			else rank = subRank + 1;
		}

		return rank;
	}
	
	/// <summary>
	/// sortType is read at each title's index, so it must be at least as long as _raceInfoTitle.
	/// The title whose sort type matches the GlobalData sort is shown as active.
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
