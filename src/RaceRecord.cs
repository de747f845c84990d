/*
 * Passes each horse's data to the RaceRecordItem at the same index, adding a 1-based row number
 * (idx 0 is row 1). Its enable check and scroll setup do nothing.
 */
using UnityEngine;
using XDR;

public class RaceRecord : RaceInfoTemplate<RaceRecord>
{
    public override void OnCheckEnable()
    {
    }

    public override void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo)
	{
        RaceRecordItem _raceRecordItem = _itemInfoList[idx].GetComponent<RaceRecordItem>();
        int nRowNumber = idx + 1;
        _raceRecordItem.SetInfo(idx, raceItemType, horseInfo, jockeyInfo, bestRecordInfo, nRowNumber);
    }

    public override void SetScrollView()
    {
    }
}
