/*
 * Fills the race summary panel from the race currently being viewed, each time the panel is
 * enabled. It shows the date, group and distance, course type, race order with a status marker
 * relative to the current main race, moisture tinted by weather, and a weather icon. OnEnable
 * gathers the values from the race info and passes each to its setter. If no race is being viewed,
 * the labels keep their previous contents.
 */
using UnityEngine;
using System;

public class RaceData : MonoBehaviour
{
    public UILabel  _labelData;
    public UILabel  _labelRaceInfoLengthGroup;
    public UILabel  _labelRaceInfoLocation;
    public UILabel  _labelRaceInfoOrder;
    public UILabel  _labelRaceInfoWaterContain;
    public UISprite _spriteRaceType;
    public UISprite _spriteWeather;

    //---------------------------------------------------------------------------------------------------
    void OnEnable()
    {
        HorseRace_NewRaceInfo raceInfo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo();
        if (raceInfo == null)
            return;

        SetDate(Global.DateTimeFromUnixTimestampSeconds(raceInfo.llRaceDateTime));			// 경주 날짜
        // The group figure comes from the species value of the first listed horse, so the race
        // needs at least one horse entry.
        SetRaceInfoLengthGroup(raceInfo.clRaceInfo.nDistance, raceInfo.clHorseInfo[0].nSpecies);	// 경주 출전조건

        // Place codes 3 and 2 each pick their own course name; any other code falls back to the
        // grassland name.
        if (raceInfo.clRaceInfo.nPlace == 3)		// 경주 장소
        {
            SetRaceInfoLocation(MonoSingleton<Global>.Inst.GetLocalizationValue("DesertRacecourse"));
        }
        else if (raceInfo.clRaceInfo.nPlace == 2)
        {
            SetRaceInfoLocation(MonoSingleton<Global>.Inst.GetLocalizationValue("WaterRacecourse"));
        }
        else
        {
            SetRaceInfoLocation(MonoSingleton<Global>.Inst.GetLocalizationValue("GrasslandRacecourse"));
        }

        SetRaceInfoOrder(raceInfo.nRaceOrder);	                              // 순서
        SetRaceInfoWaterContain(raceInfo.clRaceInfo.fWaterContentRatio, raceInfo.clRaceInfo.nWeather);   // 수분 함량
        SetRaceType(raceInfo.nRaceType);										// 경주 종류
        SetWeather(raceInfo.clRaceInfo.nWeather);									// 경주 기후
    }

    //---------------------------------------------------------------------------------------------------
    void OnDisable()
    {

    }

    public void SetDate(DateTime dateTime)
    {
        // Only the month and day are shown; the year is dropped.
        string strDate = string.Format("{0}월  {1}일", dateTime.Month, dateTime.Day);
        _labelData.text = strDate;
    }

    public void SetRaceInfoLengthGroup(int nDistance, int nGroup)
    {
        // For example, group 2 and distance 1200 give "2군 1200M".
        string strInfo = string.Format("{0}군 {1}M", nGroup, nDistance);
        _labelRaceInfoLengthGroup.text = strInfo;
    }

    public void SetRaceInfoLocation(string strLocation)
    {
        _labelRaceInfoLocation.text = strLocation;
    }

    public void SetRaceInfoOrder(int nRaceOrder)
    {
        if( nRaceOrder == 0 )
        {
            string strOrder = "튜토리얼 경주";
            _labelRaceInfoOrder.text = strOrder;
  
        }
        else
        {
            // The status compares this race's order with the current main race order. With main
            // order 5, race 3 gives -2 and the grey marker, race 7 gives 2 and the orange marker,
            // and race 5 gives 0 and keeps the "(Live)" marker.
            int nCount = nRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder;
            // The bracketed hex codes are NGUI colour tags and "[-]" ends the colour, so only the
            // marker is tinted.
            string strStatus = "[B8EC5E](Live)[-]";    // 라이브인 상태
            if (nCount < 0)
            {
                strStatus = "[A2A2A2](종료)[-]";
            }
            else
            if( nCount > 0)
            {
                strStatus = "[FFAB50](예정)[-]";
                
            }
			
            string strOrder = string.Format("{0}경주 {1}", nRaceOrder, strStatus);
            _labelRaceInfoOrder.text = strOrder;
        }
    }
    public void SetRaceInfoWaterContain(float fWaterContain, int nWeather)
    {
        // The weather value picks the colour and also indexes Defines.strWeather for its name;
        // moisture 12.5 shows as the name followed by "12.5%". Rain and monsoon share one colour,
        // and any other weather value leaves the label unchanged.
        if (nWeather == (int)WEATHER.SUN)
        {
            string strInfo = string.Format("[FF6C23]{0} {1}%[-]", Defines.strWeather[nWeather], fWaterContain);
            _labelRaceInfoWaterContain.text = strInfo;
        }
        else if (nWeather == (int)WEATHER.CLOUD)
        {
            string strInfo = string.Format("[A3A3A3]{0} {1}%[-]", Defines.strWeather[nWeather], fWaterContain);
            _labelRaceInfoWaterContain.text = strInfo;
        }
        else if (nWeather == (int)WEATHER.RAIN)
        {
            string strInfo = string.Format("[45ADFD]{0} {1}%[-]", Defines.strWeather[nWeather], fWaterContain);
            _labelRaceInfoWaterContain.text = strInfo;
        }
        else if (nWeather == (int)WEATHER.MONSOON)
        {
            string strInfo = string.Format("[45ADFD]{0} {1}%[-]", Defines.strWeather[nWeather], fWaterContain);
            _labelRaceInfoWaterContain.text = strInfo;
        }
    }

     public void SetRaceType(int nType)
     {
     }

    void SetWeather(int nWeather)
    {
        if (nWeather == (int)WEATHER.SUN)
        {
            _spriteWeather.spriteName = "icon_w_sun";
        }
        else if (nWeather == (int)WEATHER.CLOUD)
        {
            _spriteWeather.spriteName = "icon_w_cloud";
        }
        else if (nWeather == (int)WEATHER.RAIN)
		{
            _spriteWeather.spriteName = "icon_w_rain";
        }
        else if (nWeather == (int)WEATHER.MONSOON)
        {
            _spriteWeather.spriteName = "icon_w_rain2";
        }
        // This runs even when no weather value matched, so the size then follows whichever sprite
        // was already set.
        _spriteWeather.MakePixelPerfect();
    }
}
