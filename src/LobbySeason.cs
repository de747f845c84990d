/*
 * Shows the current season number and the whole days left until the season ends. It refreshes on
 * Start and on every season-info update while the object exists.
 */
using UnityEngine;
using System;

public class LobbySeason : MonoBehaviour
{
    public UILabel _labelDKNum;
    public UILabel _labelDDay;

    void Start()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.SeasonInfo, UpdateSeasonInfo);
            UpdateSeasonInfo();
        }
    }

    void OnDestroy()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.SeasonInfo, UpdateSeasonInfo);
        }
    }

    public void UpdateSeasonInfo()
    {
        // Today is taken as UTC shifted by 9 hours. Both dates are cut to midnight so only
        // calendar days count. For example, an end day of the 20th and a shifted today of the 17th
        // give "D-3 (GMT+9)".
        DateTime todayDate = DateTime.Now.ToUniversalTime();

        todayDate = todayDate.AddHours(9);
 
        DateTime SeaonEndTime = Global.DateTimeFromUnixTimestampSeconds(Singleton<GlobalData>.Inst.GetSeasonInfo().llEndDate);

        DateTime seasonEndTime = new DateTime(SeaonEndTime.Year, SeaonEndTime.Month, SeaonEndTime.Day, 0, 0, 0);
        DateTime todayDateTime = new DateTime(todayDate.Year, todayDate.Month, todayDate.Day, 0, 0, 0);

        TimeSpan remainDayTime = seasonEndTime - todayDateTime;

        _labelDKNum.text = "DK" + Singleton<GlobalData>.Inst.GetSeasonInfo().nSeasonNo.ToString();

        string strDay = string.Format("D-{0} (GMT+9)", remainDayTime.Days);
        _labelDDay.text = strDay;
    }
}
