/*
 * Jockey tab of the race info panel: enabling it marks its tab as seen, and each row is filled by
 * finding its two ranking positions and passing them, with the first ranking entries' records as
 * maximums, to the row's RaceJockeyInfoItem.
 */
using UnityEngine;
using XDR;

public class RaceJockeyInfo : RaceInfoTemplate<RaceJockeyInfo>
{
	public override void OnCheckEnable ()
	{
		// Flag 3 is this tab; the request goes out when all four flags 0 to 3 are true, and again
		// on each later enable.
		Singleton<GlobalData>.Inst._bShowTabRaceInfo[3] = true;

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
		RaceJockeyInfoItem rankingItem = _itemInfoList[ idx ].GetComponent<RaceJockeyInfoItem>();

		// A row whose id is not found in a table keeps rank 0.
		int nRankWWinRatio = 0;
		for(int i = 0; i < _jockeyWWinRatioCount; i++ )
		{
			if(_JockeyWWinRatio[i].id == _nRaceInfoSort[idx])
			{
				nRankWWinRatio = _JockeyWWinRatio[i].nRank;
				break;
			}
		}

		int nRankQWinRatio = 0;
		for(int i = 0; i < _jockeyQWinRatioCount; i++ )
		{
			if(_JockeyQWinRatio[i].id == _nRaceInfoSort[idx])
			{
				nRankQWinRatio = _JockeyQWinRatio[i].nRank;
				break;
			}
		}
		
		rankingItem.SetInfo(  idx,
						      raceItemType, 
						      horseInfo, 
						      jockeyInfo,
						      bestRecordInfo, 
						      nRankWWinRatio,
						      nRankQWinRatio,

						      _JockeyWWinRatio[0].fRecord,
						      _JockeyQWinRatio[0].fRecord );
	}
}
