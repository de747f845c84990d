/*
 * Lays out one bar per horse of the current main race, plus a separate detail bar for a selected
 * horse. Bars are pooled in _listItemInfoBar: UpdateHorseInfoList creates any that are missing,
 * fills every horse except the selected one in order and resizes the clipping panel for the
 * selected or unselected layout, while OnDisable destroys the pool. A selection starts with a bar
 * click and reaches SelectHorse, which fills _selHorseInfo and then rebuilds the list through
 * SelectHorseIdx. Ranks come from shared GlobalData lists that UpdateHorseInfoList sorts in place
 * by id, and SelectHorse reads them by position without sorting again.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupAll_HorseInfoList : MonoBehaviour
{
    /// <summary>
    /// In the selected layout the clip is 836 wide and shifted right by 180, so its right edge
    /// matches the 1196-wide layout: 180 + 836/2 = 598 = 1196/2.
    /// </summary>
    private const float fSelectedPosX = 180f;
    private const float fSelectedWidth = 836f;
    private const float fHeight = 548f;

    // 말 선택 되지 않았을때
    public const int NO_SELECT = -1;
        
    // 아이템이 등장해야할 위치값
    private Vector3 vecPosGrid = new Vector3(-435f, 0, 0);
    /// <summary>
    /// The grid moves 181 units right when a horse is selected, following the narrower panel.
    /// </summary>
    private Vector3 vecPosGridSel = new Vector3(-254f, 0, 0);

    // 아이템 바 item width
    [SerializeField]
    private int _nItemWidth = 0;
    [SerializeField]
    Transform _parent;
    // 생성할 아이템
    [SerializeField]
    GameObject _prefab;
    [SerializeField]
    private UIScrollView _scrollView;
    // 컬러가 동일한 바
    [SerializeField]
    PopupAll_HorseInfo _selHorseInfo;
    // list 가 동적생성되기 위해 있는 패널
    [SerializeField]
    private Transform _grid;
    // fpopupallhorseinfolist 스크립트를 참조하기 위해
    [SerializeField]
    private PopupAll_HorseInfoList _listHorseInfo;
    // horseinfolist가 붙어있는 패널 바 컨트롤
    // 선택할때와 그냥 보여줄때 패널의 위치와 width값이변경되기때문에
    [SerializeField]
    private UIPanel _panelHorseInfoList;
    // 바 정보 리스트
    private List<PopupAll_HorseInfo> _listItemInfoBar = new List<PopupAll_HorseInfo>();
	
    // 선택한 말 order
    private int _nSelectHorseIdx = -1;

	/// <summary>
	/// Unity runs OnEnable before Start, so the first list build happens before the detail bar is
	/// registered.
	/// </summary>
	private void Start ()
    {
        // 컬럼바에서 이벤트를 받아 이 스크립트 실행하기 위해서 
        // 자신을 넘겨줌
        _selHorseInfo.SetPopupAllHorseInfoList(_listHorseInfo);
	}

    /// <summary>
    /// Rebuilds the list each time the panel is shown, paired with OnDisable, which destroys the
    /// bars.
    /// </summary>
    private void OnEnable()
    {
        UpdateHorseInfoList();
    }

    private void OnDisable()
    {
        DeleteItemInfoBar();
    }

    /// <summary>
    /// 아이템 바 지우기
    /// </summary>
    private void DeleteItemInfoBar()
    {
        if (_listItemInfoBar.Count == 0)
            return;

        for (int i = 0; i < _listItemInfoBar.Count; i++)
        {
            Destroy(_listItemInfoBar[i].gameObject);
        }
        // Because the bar objects are destroyed and the list is cleared, the next show rebuilds
        // the pool from the prefab.
        _listItemInfoBar.Clear();
    }

    /// <summary>
    /// 선택한 말 order인덱스 초기화
    /// </summary>
    public void SelectHorseIdx(int nHorseIdx)
    {
        // The index is stored before the rebuild, so the rebuild skips that horse and picks the
        // selected layout.
        _nSelectHorseIdx = nHorseIdx;
        UpdateHorseInfoList();
    }

    /// <summary>
    /// 경기 갯수에 따른 바 생성
    /// grid에 동적생성
    /// </summary>
    public void UpdateHorseInfoList()
    {
        // With no current race, the method returns before touching any bar and leaves the previous
        // layout as it was.
        HorseRace_NewRaceInfo raceInfo = Global.Inst.RaceInfo.GetCurrentMainRaceInfo();
        if (raceInfo == null)
            return;

        // 선택한 타입의 총 말의숫자
        int nHorseCount = raceInfo.nHorseCount;
        // 말의 숫자만큼 아이템 바 를 생성
        for (int i = 0; i < nHorseCount; i++)
        {
            // 이미 리스트에 저장된 아이템 바는 비활성화
            if (_listItemInfoBar.Count > i)
            {
                // Bars up to the horse count are hidden here so that only those the second loop
                // fills become visible; the pool grows in this loop but never shrinks.
                _listItemInfoBar[i].gameObject.SetActive(false);
                continue;
            }
                
            // 만약 리스트에 저장된 아이템 바가 없거나 말의 숫자보다 적다면 생성시킴
            else
            {
                // Each new bar is parented, set to unit scale, kept inactive and registered before
                // it joins the pool.
                GameObject clItemInfoBar = Instantiate(_prefab) as GameObject;
                clItemInfoBar.transform.parent = _parent;
                clItemInfoBar.transform.localScale = Vector3.one;
                clItemInfoBar.gameObject.SetActive(false);
                PopupAll_HorseInfo clPat = clItemInfoBar.GetComponent<PopupAll_HorseInfo>();
                // 등록시킨다.
                clPat.SetPopupAllHorseInfoList(_listHorseInfo);
                _listItemInfoBar.Add(clPat);
            }
        }
        

        
        /// 각 스텟별 등수를 체크하기 위한 순서로 정렬
        /// 정렬대상은 원본!!!!! 리스트
        List<GlobalData.Rank> _listAverageRecord = Singleton<GlobalData>.Inst._rankAverageRecord;
        List<GlobalData.Rank> _listRankWWinRatio = Singleton<GlobalData>.Inst._rankWWinRatio;
        List<GlobalData.Rank> _listRankQWinRatio = Singleton<GlobalData>.Inst._rankQWinRatio;
        List<GlobalData.Rank> _listRankFrontRunnerPower = Singleton<GlobalData>.Inst._rankFrontRunnerPower;
        List<GlobalData.Rank> _listRankCloserRunnerPower = Singleton<GlobalData>.Inst._rankCloserRunnerPower;

        // After sorting by id, position i in each list is read as horse i in both loops here and
        // in SelectHorse. The sort changes the shared GlobalData lists themselves.
        _listAverageRecord.Sort((GlobalData.Rank a, GlobalData.Rank b) => { return a.id.CompareTo(b.id); }); 
        _listRankWWinRatio.Sort((GlobalData.Rank a, GlobalData.Rank b) => { return a.id.CompareTo(b.id); });
        _listRankQWinRatio.Sort((GlobalData.Rank a, GlobalData.Rank b) => { return a.id.CompareTo(b.id); });
        _listRankFrontRunnerPower.Sort((GlobalData.Rank a, GlobalData.Rank b) => { return a.id.CompareTo(b.id); });
        _listRankCloserRunnerPower.Sort((GlobalData.Rank a, GlobalData.Rank b) => { return a.id.CompareTo(b.id); });
        
        // 생성시킬값들을 컨트롤
        int tempcount = 0;
        for (int i = 0; i < nHorseCount ; i++)
        {
            // The selected horse gets no bar. For example, with 8 horses and horse 2 selected,
            // bars 0–6 hold horses 0, 1 and 3–7, because tempcount keeps them contiguous, and bar
            // 7 stays hidden.
            if (_nSelectHorseIdx == i)
                continue;
                
            // vecPos stays zero, so each bar's y and z are 0 and only x varies.
            Vector3 vecPos = Vector3.zero;
            // 말들의 말 순서를 넣어 랭크 순서에 맞게 리스트에 저장시킴
            int nAVRec = _listAverageRecord[i].nRank;
            int nWW = _listRankWWinRatio[i].nRank;
            float fWW = _listRankWWinRatio[i].fValue;
            int nQW = _listRankQWinRatio[i].nRank;
            float fQW = _listRankQWinRatio[i].fValue;
            int nFR = _listRankFrontRunnerPower[i].nRank;
            int nCR = _listRankCloserRunnerPower[i].nRank;

            // 아이템 바 오브젝트 활성화
            _listItemInfoBar[tempcount].gameObject.SetActive(true);
            // 아이템 배치 
            _listItemInfoBar[tempcount].gameObject.transform.localPosition = new Vector3((_nItemWidth * tempcount), vecPos.y, vecPos.z);
            // 아이템 바 안에 데이터 전부 컨트롤
            _listItemInfoBar[tempcount].SetHorseJockeyInfo(raceInfo.clRaceInfo, 
                                                            raceInfo.clHorseInfo[i], 
                                                            raceInfo.clJockeyInfo[i],
                                                            raceInfo.clBestRecord[i],
                                                            nAVRec, 
                                                            nWW, 
                                                            nQW,
                                                            raceInfo.nRaceType,
                                                            raceInfo.nRaceOrder,
                                                            fWW,
                                                            fQW,
                                                            raceInfo.nRaceSeason,
                                                            nFR,
                                                            nCR);
            tempcount++;
        }
        // 스크롤 다시 재설정
        _scrollView.ResetPosition();

        // With no selection, the detail bar is hidden and the clip is 1196 wide and centred at 0;
        // with a selection, the detail bar stays as SelectHorse left it and the list clip narrows.
        if (_nSelectHorseIdx == NO_SELECT)
        {
            _selHorseInfo.gameObject.SetActive(false);
            _panelHorseInfoList.SetRect(0, 0, 1196, fHeight);
            _panelHorseInfoList.transform.localPosition = new Vector3(0, 0, 0);
            _grid.localPosition = vecPosGrid;
            
        }
        else
        {
            _panelHorseInfoList.SetRect(0, 0, fSelectedWidth, fHeight);
            _panelHorseInfoList.transform.localPosition = new Vector3(fSelectedPosX, 0, 0);
            _grid.localPosition = vecPosGridSel;
        }
    }

    /// <summary>
    /// 선택한 말 값을 넣음
    /// </summary>
    public void SelectHorse(int nHorseIdx)
    {
        // 선택한 말이 있으면 정보를 출력
        if (nHorseIdx != NO_SELECT)
        {
            // Only a real index reaches this lookup; NO_SELECT skips straight to the rebuild,
            // which hides the detail bar.
            HorseRace_NewRaceInfo raceInfo = Global.Inst.RaceInfo.GetCurrentMainRaceInfo();
            if (raceInfo != null)
            {
                /// 각 스텟별 등수를 체크하기 위한 순서로 정렬
                /// 정렬대상은 원본!!!!! 리스트
                List<GlobalData.Rank> _listAverageRecord = Singleton<GlobalData>.Inst._rankAverageRecord;
                List<GlobalData.Rank> _listRankWWinRatio = Singleton<GlobalData>.Inst._rankWWinRatio;
                List<GlobalData.Rank> _listRankQWinRatio = Singleton<GlobalData>.Inst._rankQWinRatio;
                List<GlobalData.Rank> _listRankFrontRunnerPower = Singleton<GlobalData>.Inst._rankFrontRunnerPower;
                List<GlobalData.Rank> _listRankCloserRunnerPower = Singleton<GlobalData>.Inst._rankCloserRunnerPower;
                
                // 말들의 말 순서를 넣어 랭크 순서에 맞게 리스트에 저장시킴
                Vector3 vecPos = Vector3.zero;
                // Reads by position without sorting, so it depends on the sort done by the latest
                // UpdateHorseInfoList.
                int nAVRec = _listAverageRecord[nHorseIdx].nRank;
                int nWW = _listRankWWinRatio[nHorseIdx].nRank;
                float fWW = _listRankWWinRatio[nHorseIdx].fValue;
                int nQW = _listRankQWinRatio[nHorseIdx].nRank;
                float fQW = _listRankQWinRatio[nHorseIdx].fValue;
                int nFR = _listRankFrontRunnerPower[nHorseIdx].nRank;
                int nCR = _listRankCloserRunnerPower[nHorseIdx].nRank;

                // 선택한 말의 정보를 출력
                _selHorseInfo.gameObject.SetActive(true);
                _selHorseInfo.SetHorseJockeyInfo(raceInfo.clRaceInfo,
                                                                raceInfo.clHorseInfo[nHorseIdx],
                                                                raceInfo.clJockeyInfo[nHorseIdx],
                                                                raceInfo.clBestRecord[nHorseIdx],
                                                                nAVRec,
                                                                nWW,
                                                                nQW,
                                                                raceInfo.nRaceType,
                                                                raceInfo.nRaceOrder,
                                                                fWW,
                                                                fQW,
                                                                raceInfo.nRaceSeason,
                                                                nFR,
                                                                nCR);
            }
        }
        // The rebuild runs both when selecting and when clearing, so the list drops or restores
        // the chosen horse's bar.
        SelectHorseIdx(nHorseIdx);
    }

    /// <summary>
    /// 선택해제
    /// 각각의 버튼에 이벤트 전환
    /// </summary>
    public void OnClickHorseInfoSelect_Release()
    {
        // Clears the selection the same way a click on a selected bar does.
        SelectHorse(NO_SELECT);
    }    
}
