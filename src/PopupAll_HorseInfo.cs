/*
 * Fills one horse bar of the all-horses panel from a horse record and precomputed ranks: picture,
 * name, style, lane number, collection flag, last five finishes, medals and a five-axis radar
 * chart. Each bar is registered with a PopupAll_HorseInfoList, and a click asks that list either
 * to select this bar's horse or to clear the selection. Radar values come from placing each raw
 * stat in a band of GlobalData threshold arrays and scaling the band number by _fMaxValue.
 */
using UnityEngine;
using XDR;

public class PopupAll_HorseInfo : MonoBehaviour
{
    [SerializeField]
    private GameObject _selFrame;
    [SerializeField]
    private UILabel _labelHorseName;
    [SerializeField]
    private UILabel _labelHorseStyle;
    [SerializeField]
    private UISprite _spriteHorseLaneNum;
    [SerializeField]
    private UISprite _spriteHorseCollec;
    [SerializeField]
    private UISprite[] _spriteLast5MatchRank;
    // 레이더챠트
    [SerializeField]
    private RadarPolygon _radarPolygon;
    // 레이더에 대한 메달
    [SerializeField]
    private UISprite QuinellaMedal;
    [SerializeField]
    private UISprite WinMedal;
    [SerializeField]
    private UISprite CloserMedal;
    [SerializeField]
    private UISprite ConditionState;
    [SerializeField]
    private UISprite FrontMedal;

    // 선택시 자물쇠
    [SerializeField]
    private UISprite IconAllInfoLock;

    [SerializeField]
    private UITexture _tex;

    // 말 클릭시 true
    [SerializeField]
    private bool bSelect = false;

    private PopupAll_HorseInfoList _popupAllHorseList;

    /// 말 선택시 아이콘 이미지 이름
    private string strSpriteName_LockIcon = "icon_allinfo_luck";
    private string strSpriteName_OpenIcon = "icon_allinfo_open";

    // 말 선택시 scale 변경
    private Vector3 scale_normal = new Vector3(0.9f, 0.9f, 1f);
    private Vector3 scale_select = new Vector3(1f, 1f, 1f);

    /// <summary>
    /// Zero-based horse index derived from the lane number, and -1 until SetHorseJockeyInfo runs.
    /// </summary>
    private int nHorseIdx = -1;

    /// <summary>
    /// 클릭했을때 셀렉된 상태인지 확인후 셀렉온 상태가아니라면 선택한 말을 띄우기 위해서
    /// 번호를 보냄
    /// </summary>
    public void OnClickListLock()
    {
        // A bar that was never registered with a list ignores clicks.
        if (_popupAllHorseList != null)
        {
            // A selected bar sends NO_SELECT (-1) to clear the selection, and any other bar sends
            // its own index.
            if (bSelect)
                _popupAllHorseList.SelectHorse(-1);
            else
                _popupAllHorseList.SelectHorse(nHorseIdx);
        }
    }

    /// <summary>
    /// popupall_horseinfolist에서 자기자신을 생성할때 자기자신을 등록해줌으로 인해
    /// 자기자신이클릭되어졌을때 이벤트를 보내줄수있다.
    /// </summary>
    public void SetPopupAllHorseInfoList(PopupAll_HorseInfoList popupAllHorseInfoList)
    {
        _popupAllHorseList = popupAllHorseInfoList;
    }

    // 모든 future값 받아서 컨트롤
    public void SetHorseJockeyInfo(HorseRace_SIM_RaceInfo raceInfo, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord recordInfo, int nAvgRecRank, int nWWinRatioRank, int nQWinRatioRank, int nRaceType, int nRaceOrder, float fWWinRatio, float fQWinRatio, int nRaceSeason, int nFrontRunnerPowerRank, int nCloserRunnerPowerRank)
    {
        // The bar activates itself, so callers may pass in a hidden bar.
        this.gameObject.SetActive(true);
        // 자기자신을 클릭했을때 selecttransform으로 가느냐 normaltransform으로 가느냐 결정
        if (bSelect)
            transform.localScale = scale_select;
        else
            transform.localScale = scale_normal;
        // Lanes start at 1 while the picture and collection arrays start at 0, so lane 3 reads
        // index 2.
        nHorseIdx = horseInfo.nLaneNumber - 1;
        _tex.mainTexture = Global.Inst.RaceInfo.SimulatorData.model.pictureTextures[nHorseIdx];

        // 말 이름
        _labelHorseName.text = Global.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());
        // 말 스타일
        SetHorseRunningStyle(horseInfo.nStyle);

        // 말 번호
        _spriteHorseLaneNum.spriteName = Global.Inst.GetSkinBettingNum(horseInfo.nLaneNumber);
		string SpriteName = "gameroom_rank_num" + horseInfo.nLaneNumber;

        // 콜랙션 드래곤
        _spriteHorseCollec.gameObject.SetActive(Global.Inst.RaceInfo._bCollection[horseInfo.nLaneNumber - 1]);

        // average2goal text
        long avgRec = (long)(horseInfo.fLast5GameAveRecord * 1000);
        // Example: 83.47 seconds becomes 83470, which gives 1 minute, 23 seconds and a tenths
        // digit of 4.
        int nMinute = (int)((avgRec / 1000) / 60);
        int nSecond = (int)((avgRec / 1000) % 60);
        int nMilisecond = (int)(avgRec / 100 % 10);
        string strAverageRecord = string.Format("{0:00} : {1:00}.", nMinute, nSecond);
        string strAverageRecordMil = string.Format("{0:00}", nMilisecond);


        // 최근 5게임 
        bool isBlankEnd = false;
        // All five slots are hidden first, and filling stops at the first zero entry, so later
        // slots stay hidden even if they hold data.
        for (int i = 0; i < 5; i++)
        {
            _spriteLast5MatchRank[i].gameObject.SetActive(false);
            if (isBlankEnd == false)
            {
                if (horseInfo.szLast5Record[i] == 0)
                {
                    isBlankEnd = true;
                }
                else
                {
                    _spriteLast5MatchRank[i].gameObject.SetActive(true);
                    // Entries are digit characters, so '3' minus '0' gives rank 3.
                    int nTempRank = horseInfo.szLast5Record[i] - (int)('0');
                    string SpriteName2 = Global.Inst.GetMedalNum(nTempRank);
                    _spriteLast5MatchRank[i].spriteName = SpriteName2;
                    _spriteLast5MatchRank[i].MakePixelPerfect();
                }
            }
        }


        float[] fRadarChartValue = new float[5];
        int nCount = 0;
        // 라인 배열 순서는 연승율, 승률, 선행, 컨디션, 추입 순서의 배열 
        // 연승율
        float fData = (float)(horseInfo.nRank1Count + horseInfo.nRank2Count) * 100f / (float)horseInfo.nRaceApplyCount;
        fRadarChartValue[nCount] = GetRadarChartValue(fData, Singleton<GlobalData>.Inst._fQuinellaValue);
        QuinellaMedal.spriteName = Global.Inst.GetMedalNum(nQWinRatioRank);
        nCount++;
        // 승률
        float fData2 = (float)horseInfo.nRank1Count * 100f / (float)horseInfo.nRaceApplyCount;
        fRadarChartValue[nCount] = GetRadarChartValue(fData2, Singleton<GlobalData>.Inst._fWinValue);
        WinMedal.spriteName = Global.Inst.GetMedalNum(nWWinRatioRank);
        nCount++;
        // 선행
        float fData3 = horseInfo.fFrontRunnerPower;
        fRadarChartValue[nCount] = GetRadarChartValue(fData3, Singleton<GlobalData>.Inst._fFrontValue);
        FrontMedal.spriteName = Global.Inst.GetMedalNum(nFrontRunnerPowerRank);
        nCount++;
        // 컨디션
        int nCondition = horseInfo.nCondition;
        // Conditions 4–5 map to up, 2–3 to same and 0–1 to down; any other value leaves this axis
        // at 0 and the icon unchanged.
        if (nCondition == 5 || nCondition == 4)
        {
            fRadarChartValue[nCount] = ((float)Singleton<GlobalData>.Inst._fCondition_Up / Singleton<GlobalData>.Inst._fMaxValue);
            ConditionState.spriteName = "icon_condition_up";
        }
        else if (nCondition == 3 || nCondition == 2)
        {
            fRadarChartValue[nCount] = ((float)Singleton<GlobalData>.Inst._fCondition_Mid / Singleton<GlobalData>.Inst._fMaxValue);
            ConditionState.spriteName = "icon_condition_same";
        }
        else if (nCondition == 1 || nCondition == 0)
        {
            fRadarChartValue[nCount] = ((float)Singleton<GlobalData>.Inst._fCondition_Down / Singleton<GlobalData>.Inst._fMaxValue);
            ConditionState.spriteName = "icon_condition_down";
        }

        nCount++;
        float fData4 = horseInfo.fCloserRunnerPower;
        fRadarChartValue[nCount] = GetRadarChartValue(fData4, Singleton<GlobalData>.Inst._fCloserValue);
        CloserMedal.spriteName = Global.Inst.GetMedalNum(nCloserRunnerPowerRank);

        SetRadarPolygonValue(fRadarChartValue);
    }

    /// <summary>
    /// 거리에 따른 value를 지정
    /// </summary>
    private float GetRadarChartValue(float fValue, float[] fArrayValue)
    {
        // Returns (i+1)/_fMaxValue for the band i where fArrayValue[i] <= value <
        // fArrayValue[i+1]. For example, thresholds {0,20,40} with a value of 25 match band 1 and
        // give 2/_fMaxValue. A value below the first threshold, or at or above the last one,
        // returns 0.
        float retVal = 0f;
        for (int i = 0; i < fArrayValue.Length - 1; i++)
        {
            {
                if (fValue >= fArrayValue[i] && fValue < fArrayValue[i + 1])
                {
                    retVal = (float)(i + 1) / Singleton<GlobalData>.Inst._fMaxValue;
                    // 레이더 차트에 높이값 적용
                    break;
                }
            }
        }
        
        return retVal;
    }
	
    /// <summary>
    /// 설정된 값들로 레이더 차트 그리기 
    /// </summary>
    private void SetRadarPolygonValue(float[] fValue)
    {
        // Axis i of the chart takes fValue[i], so the array order decides which corner each stat
        // is drawn on; all values are set before the single redraw.
        for (int i = 0; i < fValue.Length; i++)
        {
            _radarPolygon.SetValue(i, fValue[i]);
        }
        _radarPolygon.DrawLinesAndTextures();
    }
    
    /// <summary>
    /// Looks up the localization key "RunningStyle_" plus the number, so style 2 reads
    /// RunningStyle_2.
    /// </summary>
    private void SetHorseRunningStyle(int nRunningType)
    {
        // 말 스타일 지정
        string strStyle = Global.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
        _labelHorseStyle.text = strStyle;
    }
}
