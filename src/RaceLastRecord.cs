/*
 * Last-record tab of the race info panel: enabling it marks tab flag 2, and each row gets its
 * best-record and average-record ranks looked up by id before RaceLastRecordItem fills it.
 * UpdateTitleBar refreshes the column titles from the global sort state.
 */
using UnityEngine;
using XDR;

public class RaceLastRecord : RaceInfoTemplate<RaceLastRecord>
{
	[SerializeField]
	private RaceInfoTitle[] _raceInfoTitle;

	[SerializeField]
	private RACEINFO_SORTTYPE[] sortType;

	public override void OnCheckEnable ()
	{
		// The mission request is sent once all four tab flags are true.
		Singleton<GlobalData>.Inst._bShowTabRaceInfo[2] = true;
		bool bAllChecked = true;
		for( int i =0; i<4; i++ )
		{
			if(Singleton<GlobalData>.Inst._bShowTabRaceInfo[i] == false)
			{				
				bAllChecked = false;
				break;
			}
		}
		if(bAllChecked)
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_UserMissionComplete_Req(23);
		}
	}

	public override void SetInfo (int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo)
	{
		RaceLastRecordItem infoItem = _itemInfoList[idx].GetComponent<RaceLastRecordItem>();

		// A row whose id is not in the table keeps rank 0.
		int nRankRaceBest = 0;
		for( int i = 0 ; i < _rankBestRecordCount; i++)
		{
			if(_rankBestRecord[i].id == _nRaceInfoSort[idx])
			{
				nRankRaceBest = _rankBestRecord[i].nRank;
				break;
			}
		}

		int nRankRaceAvg = 0;
		for( int i = 0 ; i < _rankAverageRecordCount; i++)
		{
			if(_rankAverageRecord[i].id == _nRaceInfoSort[idx])
			{
				nRankRaceAvg = _rankAverageRecord[i].nRank;
				break;
			}
		}

		infoItem.SetInfo(idx, raceItemType, horseInfo, jockeyInfo, bestRecordInfo, nRankRaceBest, nRankRaceAvg);
	}

	public override void UpdateTitleBar(RACEINFO_ITEMTYPE raceItemType)
	{
		// sortType is read at each title's index, so it needs at least as many entries; only the
		// title whose sort type matches the global one shows as clicked, and all titles get the
		// same order flag.
		for (int i = 0; i < _raceInfoTitle.Length; i++)
		{
			bool isClickedSortType = Singleton<GlobalData>.Inst.raceInfoSortType == sortType[i];
			bool isSortOrderType = Singleton<GlobalData>.Inst.bSortTypeValue;

			_raceInfoTitle[i].ShowType(raceItemType, isClickedSortType, isSortOrderType);
		}
	}
}
