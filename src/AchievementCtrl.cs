/*
 * Runs a two-tab achievement window (daily and world). It builds cached lists from the mission
 * dictionaries in GlobalData, sorts them with one of three comparers, and hands them to two list
 * views. It also applies server answers for mission updates, single rewards, receive-all and
 * no-reward clearing, and keeps the new marks, the receive-all button and the world completion
 * count in step. The GlobalData flags _bMission*Change and _bMission*Sorted are shared state: they
 * decide when a cached list is rebuilt and when it is re-sorted. Awake must create the comparers
 * before Start sorts, and Start must finish before OnEnable refreshes anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using XDR;


/// <summary>
/// Puts missions in AS_ING state first, each group in ascending mission number; any other state
/// adds 100000 to the sort key. Example: in-progress mission 7 keys as 7 and completed mission 3
/// keys as 100003, so 7 sorts before 3.
/// </summary>
public class SortIng : IComparer
{
  public int Compare(object x, object y)
  {
    // These casts throw InvalidCastException if the ArrayList holds anything other than
    // MissionItemUserInfo.
    MissionItemUserInfo FirstInfo = (MissionItemUserInfo)x;
    MissionItemUserInfo SecondInfo = (MissionItemUserInfo)y;

    int FirstNum = FirstInfo.masterInfo.nMissionNo;
    int SecondNum = SecondInfo.masterInfo.nMissionNo;
    if (FirstInfo.userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_ING)
    {
      FirstNum = 100000 + FirstInfo.masterInfo.nMissionNo;
    }

    if (SecondInfo.userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_ING)
    {
      SecondNum = 100000 + SecondInfo.masterInfo.nMissionNo;
    }

    // Two keys are equal only when both missions are in the same group and have the same number.
    return FirstNum.CompareTo(SecondNum);
  }
}

/// <summary>
/// Uses the same key scheme, but the preferred group is AS_COMPLETE. The daily list is always
/// sorted with it, and the world list when the sort state is AS_ACCEPT.
/// </summary>
public class SortAccept : IComparer
{
  public int Compare(object x, object y)
  {
    MissionItemUserInfo FirstInfo = (MissionItemUserInfo)x;
    MissionItemUserInfo SecondInfo = (MissionItemUserInfo)y;

    int FirstNum = FirstInfo.masterInfo.nMissionNo;
    int SecondNum = SecondInfo.masterInfo.nMissionNo;
    if (FirstInfo.userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_COMPLETE)
    {
      FirstNum = 100000 + FirstInfo.masterInfo.nMissionNo;
    }

    if (SecondInfo.userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_COMPLETE)
    {
      SecondNum = 100000 + SecondInfo.masterInfo.nMissionNo;
    }

    return FirstNum.CompareTo(SecondNum);
  }
}

/// <summary>
/// Uses the same key scheme, but the preferred group is AS_COMPLETED; SetCurrentSort uses it when
/// the sort state is AS_COMPLETE.
/// </summary>
public class SortComplete : IComparer
{
  public int Compare(object x, object y)
  {
    MissionItemUserInfo FirstInfo = (MissionItemUserInfo)x;
    MissionItemUserInfo SecondInfo = (MissionItemUserInfo)y;

    int FirstNum = FirstInfo.masterInfo.nMissionNo;
    int SecondNum = SecondInfo.masterInfo.nMissionNo;
    if (FirstInfo.userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_COMPLETED)
    {
      FirstNum = 100000 + FirstInfo.masterInfo.nMissionNo;
    }

    if (SecondInfo.userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_COMPLETED)
    {
      SecondNum = 100000 + SecondInfo.masterInfo.nMissionNo;
    }

    return FirstNum.CompareTo(SecondNum);
  }
}

public class AchievementCtrl : MonoBehaviour
{
  /// <summary>
  /// Values 1 and 2 line up with nMissionType in the server messages: the code casts nMissionType
  /// to Tab and sends (int)_Tab in the receive-all request.
  /// </summary>
  public enum Tab
  {
    Daily = 1,
    World = 2,
  };

  [SerializeField]
  private UIButton btnSort;

  [SerializeField]
  private UILabel lbSortTypeText;

  [SerializeField]
  private AchievementListView _AchievementListViewDaily;

  [SerializeField]
  private AchievementListView _AchievementListViewWorld;

  [SerializeField]
  private GameObject objDailyNewMark;

  [SerializeField]
  private GameObject objWorldNewMark;

  [SerializeField]
  private GameObject objReceiveAllButton;

  [SerializeField]
  private UILabel _labelAchievementCount;

  [SerializeField]
  private UIToggle[] UITgAchieveTypes;

  /// <summary>
  /// SetAchieveDataList, ShowNewMark and the click handlers all branch on this value.
  /// </summary>
  private Tab _Tab = Tab.Daily;

  /// <summary>
  /// These hold the MissionItemUserInfo objects taken from the GlobalData dictionaries, which are
  /// reference types, so editing a row's userInfo also changes the global entry. Emptying a list
  /// forces SetAchieveDataList to rebuild it.
  /// </summary>
  private ArrayList _arrWorldData = new ArrayList();
  private ArrayList _arrDailyData = new ArrayList();

  // 2014.05.29 Sort Add.
  private ENUM_ACHIEVE_STATE m_nSortedState = ENUM_ACHIEVE_STATE.AS_ING;
  /// <summary>
  /// Created once in Awake and reused for every sort.
  /// </summary>
  private SortIng _sortIng;
  private SortComplete _sortComplete;
  private SortAccept _sortAccept;
  /// <summary>
  /// Unity calls OnEnable before Start on first activation, so this flag keeps OnEnable from
  /// refreshing until Start has built the first list.
  /// </summary>
  private bool bStartExcute = false;

  /// <summary>
  /// Runs before Start, so the comparers exist when the first sort happens.
  /// </summary>
  void Awake()
  {
    _sortIng = new SortIng();
    _sortComplete = new SortComplete();
    _sortAccept = new SortAccept();
  }

  /// <summary>
  /// Starts with accept sorting and the Daily tab. The list is built only when logged in, and the
  /// sort button is hidden because Daily does not use it.
  /// </summary>
  void Start()
  {
    // default는 수락순.
    SetSortingButtonAccept();

    // Clearing both flags makes the next build sort and push data to the view, even if an earlier
    // window left them set.
    Singleton<GlobalData>.Inst._bMissionDailySorted = false;
    Singleton<GlobalData>.Inst._bMissionWorldSorted = false;
    if (Global.Inst.IsLogined())
    {
      SetAchieveDataList();

      // The second build after 0.2 s re-sorts and pushes data only if something cleared the sorted
      // flag meanwhile; otherwise it just re-activates the daily view.
      StartCoroutine(OnTest());
    }

    btnSort.gameObject.SetActive(false);
    ShowNewMark();

    bStartExcute = true;

    ShowWorldMissionCount();
  }

  /// <summary>
  /// The network layer is set on every activation. After Start has run, each reopen falls back to
  /// the Daily tab and recounts world missions.
  /// </summary>
  void OnEnable()
  {
    ProtocolConvertor.Inst.SetNetworkLayer();

    if (!bStartExcute)
      return;

    // OnClickDaily returns early when already on Daily with no pending daily change, so a plain
    // reopen does not rebuild.
    OnClickDaily();
    ShowWorldMissionCount();
  }

  /// <summary>
  /// Counts world missions in AS_COMPLETE or AS_COMPLETED over every dictionary entry, except three
  /// numbers that are left out of both figures. Example: 50 entries, 3 left out, 12 complete gives
  /// "(12/47)".
  /// </summary>
  void ShowWorldMissionCount()
  {
    // 총 업적 개수
    int nAllCount = Singleton<GlobalData>.Inst._dicWorldMissionItem.Count;
    int nCompleteCount = 0;
    int nAvoidCount = 0;

    MissionItemUserInfo info;
    foreach (KeyValuePair<int, MissionItemUserInfo> pair in Singleton<GlobalData>.Inst._dicWorldMissionItem)
    {
      info = pair.Value as MissionItemUserInfo;

      // 죽음의 경주, 장거리 챔피언 업적은 숨김 처리.
      if (info.masterInfo.nMissionNo == 10701 || info.masterInfo.nMissionNo == 10702 || info.masterInfo.nMissionNo == 10703)
      {
        ++nAvoidCount;
        continue;
      }

      if (info.userInfo.nMissionState == (int)ENUM_ACHIEVE_STATE.AS_COMPLETE || info.userInfo.nMissionState == (int)ENUM_ACHIEVE_STATE.AS_COMPLETED)
      {
        ++nCompleteCount;
      }
    }

    // Subtracting the skipped entries keeps the denominator over the same set as the numerator.
    nAllCount -= nAvoidCount;

    _labelAchievementCount.text = string.Format("({0}/{1})", nCompleteCount, nAllCount);
  }
  /// <summary>
  /// Assumes at least two toggles: index 0 is Daily and index 1 is World. The toggles are set
  /// directly, then the daily refresh runs.
  /// </summary>
  public void SetDefaultTab()
  {
    UITgAchieveTypes[0].value = true;
    UITgAchieveTypes[1].value = false;

    OnClickDaily();
  }

  public IEnumerator OnTest()
  {
    yield return new WaitForSeconds(0.2f);

    SetAchieveDataList();
  }

  // 일일업적 업데이트
  private bool SetDataChange(Tab tab, MissionItemUserInfo newItem)
  {
    // Routes a row refresh to the view for the given tab and returns false for any other value.
    // The receive-all coroutines use the result to decide whether to pause between rows.
    if (tab == Tab.Daily)
    {
      return _AchievementListViewDaily.SetDataChange(newItem);
    }
    else if (tab == Tab.World)
    {
      return _AchievementListViewWorld.SetDataChange(newItem);
    }

    return false;
  }

  /// <summary>
  /// Adds a new row to the view for the given tab and returns false for any other tab value.
  /// </summary>
  private bool InsertData(Tab tab, MissionItemUserInfo newItem)
  {
    if (tab == Tab.Daily)
    {
      return _AchievementListViewDaily.InsertData(newItem);
    }
    else if (tab == Tab.World)
    {
      return _AchievementListViewWorld.InsertData(newItem);
    }

    return false;
  }

  //! 업적 데이터 설정.
  private void SetAchieveDataList(bool bSort = false)
  {
    // The order matters. A pending change flag empties the cache; an empty cache is rebuilt and
    // forces a sort. Sorting and SetData happen only when sorting is requested and the global
    // sorted flag is still false. Example: a World click with the flag already true just swaps
    // which view is active.
    if (_Tab == Tab.Daily)
    {
      if (Singleton<GlobalData>.Inst._bMissionDailyChange)
      {
        Singleton<GlobalData>.Inst._bMissionDailyChange = false;
        _arrDailyData.Clear();
      }

      if (_arrDailyData.Count == 0)
      {
        // Builds the daily rows in vecUserDailyMissionInfo order. The dictionary indexer throws
        // KeyNotFoundException if a number is missing.
        for (int i = 0; i < Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo.Count; i++)
        {
          _arrDailyData.Add(Singleton<GlobalData>.Inst._dicDailyMissionItem[(int)Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo[i].nMissionNo]);
        }
        // A freshly built list has never been sorted, so sorting is forced.
        bSort = true;
      }

      if (bSort && !Singleton<GlobalData>.Inst._bMissionDailySorted)
      {
        // The panel stays hidden while data is replaced and is shown again 0.1 s later through a
        // string-named Invoke. Renaming the ShowPanel_* methods would silently break it.
        _AchievementListViewDaily.ShowPanel_UseDepth(false);

        _arrDailyData.Sort(_sortAccept);

        _AchievementListViewDaily.SetData(_arrDailyData);

        // Blocks re-sorting on later calls until a server message or the sort button clears the
        // flag.
        Singleton<GlobalData>.Inst._bMissionDailySorted = true;

        Invoke("ShowPanel_AchievementListViewDaily", 0.1f);
      }

      _AchievementListViewDaily.gameObject.SetActive(true);
      _AchievementListViewWorld.gameObject.SetActive(false);
    }
    else // _Tab == Tab.World
    {
      if (Singleton<GlobalData>.Inst._bMissionWorldChange)
      {
        Singleton<GlobalData>.Inst._bMissionWorldChange = false;
        _arrWorldData.Clear();
      }

      if (_arrWorldData.Count == 0)
      {
        // The world rows follow dictionary enumeration order before sorting and include the
        // mission numbers that ShowWorldMissionCount leaves out.
        foreach (KeyValuePair<int, MissionItemUserInfo> pair in Singleton<GlobalData>.Inst._dicWorldMissionItem)
        {
          _arrWorldData.Add(pair.Value);
        }
        bSort = true;
      }

      if (bSort && !Singleton<GlobalData>.Inst._bMissionWorldSorted)
      {
        _AchievementListViewWorld.ShowPanel_UseDepth(false);

        // Chooses the comparer from m_nSortedState.
        SetCurrentSort();

        _AchievementListViewWorld.SetData(_arrWorldData);

        Singleton<GlobalData>.Inst._bMissionWorldSorted = true;

        Invoke("ShowPanel_AchievementListViewWorld", 0.1f);
      }

      _AchievementListViewDaily.gameObject.SetActive(false);
      _AchievementListViewWorld.gameObject.SetActive(true);
    }
  }

  /// <summary>
  /// Called only by name through Invoke.
  /// </summary>
  void ShowPanel_AchievementListViewDaily()
  {
    _AchievementListViewDaily.ShowPanel_UseDepth(true);
  }

  void ShowPanel_AchievementListViewWorld()
  {
    _AchievementListViewWorld.ShowPanel_UseDepth(true);
  }

  // 일일업적 업데이트
  public void Cmd_HorseRace_UserMissionUpdate_Sig(XDR.IMessage msg)
  {
    // For each mission in the message, the row is refreshed only when its dictionary has the
    // number and its tab is the current one. Updates for the other tab are not pushed to a view
    // here.
    Cmd_HorseRace_UserMissionUpdate_Sig RecvData = (Cmd_HorseRace_UserMissionUpdate_Sig)msg;

    // 업적 업데이트
    for (int i = 0; i < RecvData.vecUserDailyMissionInfo.Count; i++)
    {
      if (Singleton<GlobalData>.Inst._dicDailyMissionItem.ContainsKey((int)RecvData.vecUserDailyMissionInfo[i].nMissionNo) && _Tab == Tab.Daily)
      {
        Singleton<GlobalData>.Inst._bMissionDailySorted = false;

        SetDataChange(_Tab, Singleton<GlobalData>.Inst._dicDailyMissionItem[(int)RecvData.vecUserDailyMissionInfo[i].nMissionNo]);
      }
    }

    for (int i = 0; i < RecvData.vecUserWorldMissionInfo.Count; i++)
    {
      if (Singleton<GlobalData>.Inst._dicWorldMissionItem.ContainsKey((int)RecvData.vecUserWorldMissionInfo[i].nMissionNo) && _Tab == Tab.World)
      {
        Singleton<GlobalData>.Inst._bMissionWorldSorted = false;

        SetDataChange(_Tab, Singleton<GlobalData>.Inst._dicWorldMissionItem[(int)RecvData.vecUserWorldMissionInfo[i].nMissionNo]);
      }
    }

    // Refreshing the marks last lets them reflect the new states.
    ShowNewMark();
  }

  // 업적 보상.
  public void Cmd_HorseRace_UserMissionReward_Ans(XDR.IMessage msg)
  {
    // An nResult of 0 means success; anything else shows an error box. The returned clMissionInfo
    // replaces the rewarded item's userInfo. If its mission number differs from the rewarded one,
    // it is treated as a follow-up mission and added to GlobalData; for world missions it is also
    // appended to the list.
    Cmd_HorseRace_UserMissionReward_Ans RecvData = (Cmd_HorseRace_UserMissionReward_Ans)msg;

    if (RecvData.nResult == 0)
    {
      bool bAchieveNext = true;

      MissionItemUserInfo UpdateItem = null;

      // 완료된 업적.
      if (RecvData.nMissionType == 1)
      {
        if (Singleton<GlobalData>.Inst._dicDailyMissionItem.ContainsKey((int)RecvData.nMissionNo))
        {
          Singleton<GlobalData>.Inst._bMissionDailySorted = false;

          UpdateItem = Singleton<GlobalData>.Inst._dicDailyMissionItem[(int)RecvData.nMissionNo];
          // The rewarded entry now refers to the returned object, so when the numbers differ this
          // entry carries the follow-up mission's data.
          UpdateItem.userInfo = RecvData.clMissionInfo;


          if (RecvData.nMissionNo != RecvData.clMissionInfo.nMissionNo)
          {
            Singleton<GlobalData>.Inst.AddMissionItemUserInfo(Tab.Daily, RecvData.clMissionInfo);
          }
          else
          {
            bAchieveNext = true;
          }
        }
        else
        {
          // 있어야 하는데 없는 경우. 이상한담?
        }
      }
      else if (RecvData.nMissionType == 2)
      {
        if (Singleton<GlobalData>.Inst._dicWorldMissionItem.ContainsKey((int)RecvData.nMissionNo))
        {
          Singleton<GlobalData>.Inst._bMissionWorldSorted = false;

          UpdateItem = Singleton<GlobalData>.Inst._dicWorldMissionItem[(int)RecvData.nMissionNo];
          UpdateItem.userInfo = RecvData.clMissionInfo;
        }

        // This follow-up check runs even when the rewarded world mission was not found in the
        // dictionary.
        if (RecvData.nMissionNo != RecvData.clMissionInfo.nMissionNo)
        {
          Singleton<GlobalData>.Inst.CompleteMissionAdd((int)RecvData.nMissionType, RecvData.clMissionInfo.nMissionNo, 0);

          // 다음 업적 넣기.
          if (Singleton<GlobalData>.Inst._dicWorldMissionItem.ContainsKey((int)RecvData.clMissionInfo.nMissionNo))
          {
            Singleton<GlobalData>.Inst._dicWorldMissionItem[RecvData.clMissionInfo.nMissionNo].userInfo.nMissionState = RecvData.clMissionInfo.nMissionState;
            Singleton<GlobalData>.Inst._dicWorldMissionItem[RecvData.clMissionInfo.nMissionNo].userInfo.nCurrentClearPoint = RecvData.clMissionInfo.nCurrentClearPoint;
            // The follow-up is appended without re-sorting; the sorted flag was cleared above only
            // if the rewarded mission was found.
            _arrWorldData.Add(Singleton<GlobalData>.Inst._dicWorldMissionItem[RecvData.clMissionInfo.nMissionNo]);

            InsertData((Tab)RecvData.nMissionType, Singleton<GlobalData>.Inst._dicWorldMissionItem[RecvData.clMissionInfo.nMissionNo] as MissionItemUserInfo);

          }
          else
          {
            // 있어야 하는데 없는 경우. 이상한담?
          }
        }
      }

      // Listeners are notified only after the dictionaries have been changed.
      Global.Inst.UpdateDelegate(UPDATE_TYPE.UserMissionInfo);

      SoundManager.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTACHIEVE_COMPLETE);

      if (bAchieveNext)
      {
        // The row is refreshed only when the rewarded mission was found above.
        if (UpdateItem != null)
          SetDataChange((Tab)RecvData.nMissionType, UpdateItem);
      }

      ShowNewMark();
    }
    else
    {
      Global.Inst.ErrorMsgBox(msg.GetName(), RecvData.nResult);
    }
  }

  // 업적 모두받기
  public void Cmd_HorseRace_UserMissionRewardAll_Ans(XDR.IMessage msg)
  {
    // Starts a coroutine so the per-row pauses can play across frames.
    Cmd_HorseRace_UserMissionRewardAll_Ans RecvData = (Cmd_HorseRace_UserMissionRewardAll_Ans)msg;
    
    // 아이템 리스트 새로고침.
    StartCoroutine(ReceiveAll(msgAll: (Cmd_HorseRace_UserMissionRewardAll_Ans)msg));
  }

  /// <summary>
  /// Matches each cached row to a message entry by nBefMissionNo and stops scanning once every
  /// entry has matched. Counts that differ are logged and reported to the server. Then it plays the
  /// sound, hides the indicator, offers the mail box, waits 0.9 s, inserts queued follow-ups and
  /// refreshes the marks, count and listeners.
  /// </summary>
  IEnumerator ReceiveAll(Cmd_HorseRace_UserMissionRewardAll_Ans msgAll)
  {
    List<long> lstInesrtMissionNo = new List<long>();

    int nUpdateCount = 0;
    bool bCountChange = false;
    string strLog = string.Format("Nick:{0}", Singleton<GlobalData>.Inst.GetMyNickname());

    if (msgAll.nMissionType == 1)
    {
      for (int i = 0; i < _arrDailyData.Count; ++i)
      {
        MissionItemUserInfo Listitem = _arrDailyData[i] as MissionItemUserInfo;
        foreach (var AcceptItem in msgAll.vecMissionInfo)
        {
          if (Listitem.masterInfo.nMissionNo == AcceptItem.nBefMissionNo)
          {
            Singleton<GlobalData>.Inst._bMissionDailySorted = false;

            ++nUpdateCount;

            Listitem.userInfo.nMissionState = AcceptItem.nMissionState;
            Listitem.userInfo.nCurrentClearPoint = AcceptItem.nCurrentClearPoint;

            if (AcceptItem.nBefMissionNo == AcceptItem.nAftMissionNo)
            {
              if (SetDataChange(Tab.Daily, Listitem))
              {
                // The 0.3 s pause happens only when the view reports a change, so changed rows
                // update one after another.
                yield return new WaitForSeconds(0.3f);
              }
            }
            // Each row takes at most one entry; if two entries share an nBefMissionNo, only the
            // first is counted.
            break;
          }
        }
        // Early exit. With an empty vecMissionInfo, 0 equals 0 after the first row, so the scan
        // stops there.
        if(nUpdateCount == msgAll.vecMissionInfo.Count)
        {
          break;
        }
      }
    }
    else if (msgAll.nMissionType == 2)
    {
      for (int i = 0; i < _arrWorldData.Count; ++i)
      {
        MissionItemUserInfo Listitem = _arrWorldData[i] as MissionItemUserInfo;
        foreach (var AcceptItem in msgAll.vecMissionInfo)
        {

          if (Listitem.masterInfo.nMissionNo == AcceptItem.nBefMissionNo)
          {
            Singleton<GlobalData>.Inst._bMissionWorldSorted = false;

            ++nUpdateCount;

            // The row object stays under its old key in _dicWorldMissionItem while its masterInfo
            // now reports the new number.
            Listitem.masterInfo.nMissionNo = (int)AcceptItem.nAftMissionNo; //- 리스트 아이템에도 잘못 보낸 아이템 갱신.

            Listitem.userInfo.nCurrentClearPoint = AcceptItem.nCurrentClearPoint;
            Listitem.userInfo.nMissionState = AcceptItem.nMissionState;
            
            if (AcceptItem.nBefMissionNo != AcceptItem.nAftMissionNo)
            {
              // Follow-ups are queued here and inserted only after the popup and the 0.9 s wait.
              lstInesrtMissionNo.Add(AcceptItem.nAftMissionNo);
              bCountChange = true;
            }
            else
            {
              if (SetDataChange(Tab.World, Listitem))
              {
                yield return new WaitForSeconds(0.3f);
              }
            }
            break;
          }
        }
        if (nUpdateCount == msgAll.vecMissionInfo.Count)
        {
          break;
        }
      }
    }

    // Example: 3 entries with 2 matched rows logs and sends "UpdateCount:2  ReceiveCount 3".
    if (nUpdateCount != msgAll.vecMissionInfo.Count)
    {
      strLog = string.Format("ReceiveMission UpdateCount:{0}  ReceiveCount {1} ", nUpdateCount, msgAll.vecMissionInfo.Count);
      Debug.LogError(strLog);
      SendPacketProcessing.Inst.Cmd_HorseRace_ClientMessage_Req(strLog);
    }    

    SoundManager.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTACHIEVE_COMPLETE);
    
    GlobalCamera.Inst.HideIndicator();

    MsgBox msgBox = PopupManager.CreateMsgBox();
    msgBox.SetMsg(Global.Inst.GetLocalizationValue("Achievement_ReceiveAll"));
    msgBox.SetButtonType(1);
    msgBox.SetYESButtonText(Global.Inst.GetLocalizationValue("MailBox"));
    msgBox.SetNOButtonText(Global.Inst.GetLocalizationValue("Btn_Close"));
    msgBox.InstantShow();
    // The YES button opens the mail box through OnGoToMailBox.
    msgBox.YESBtnDelegate += new Defines.BtnDelegate(OnGoToMailBox);

    yield return new WaitForSeconds(0.9f);

    for (int i = 0; i < lstInesrtMissionNo.Count; ++i)
    {
      // Each queued mission enters as AS_ING with 0 clear points.
      InsertWordMission((int)lstInesrtMissionNo[i], ENUM_ACHIEVE_STATE.AS_ING, 0);
    }

    // The world list is repositioned once after all insertions, whichever tab type was received.
    _AchievementListViewWorld.RepositionListAgain();

    ShowNewMark();

    // The count is recomputed only when follow-up missions were queued.
    if (bCountChange)
    {
      ShowWorldMissionCount();
    }

    Global.Inst.UpdateDelegate(UPDATE_TYPE.UserMissionInfo);
  }

  // 업적 모두받기
  public void Cmd_HorseRace_UserNoRewardMissionClear_Ans(XDR.IMessage msg)
  {
    // An empty answer would change nothing, so only the indicator is hidden.
    Cmd_HorseRace_UserNoRewardMissionClear_Ans RecvData = (Cmd_HorseRace_UserNoRewardMissionClear_Ans)msg;

    if (RecvData.vecMissionInfo.Count == 0)
    {
      GlobalCamera.Inst.HideIndicator();
      return;
    }

    // 아이템 리스트 새로고침.
    StartCoroutine(NoRewardReceiveAll(msgNoRewardAll: (Cmd_HorseRace_UserNoRewardMissionClear_Ans)msg));
  }

  /// <summary>
  /// Waits 0.3 s first, then matches rows as ReceiveAll does. Daily rows copy the state and points
  /// from the message. World rows ignore the sent state: they are set to AS_COMPLETED with full
  /// points, keep their mission number, and queue a follow-up when the before and after numbers
  /// differ.
  /// </summary>
  IEnumerator NoRewardReceiveAll(Cmd_HorseRace_UserNoRewardMissionClear_Ans msgNoRewardAll)
  {
    List<long> lstInesrtMissionNo = new List<long>();
    yield return new WaitForSeconds(0.3f);

    int nUpdateCount = 0;
    bool bCountChange = false;
    string strLog = string.Format("Nick:{0}", Singleton<GlobalData>.Inst.GetMyNickname());

    if (msgNoRewardAll.nMissionType == 1)
    {
      for (int i = 0; i < _arrDailyData.Count; ++i)
      {
        MissionItemUserInfo Listitem = _arrDailyData[i] as MissionItemUserInfo;
        foreach (var AcceptItem in msgNoRewardAll.vecMissionInfo)
        {
          if (Listitem.masterInfo.nMissionNo == AcceptItem.nBefMissionNo)
          {
            Singleton<GlobalData>.Inst._bMissionDailySorted = false;

            ++nUpdateCount;

            Listitem.userInfo.nMissionState = AcceptItem.nMissionState;
            Listitem.userInfo.nCurrentClearPoint = AcceptItem.nCurrentClearPoint;

            if (SetDataChange(Tab.Daily, Listitem))
            {
              yield return new WaitForSeconds(0.3f);
            }

            break;
          }
        }
        if (nUpdateCount == msgNoRewardAll.vecMissionInfo.Count)
        {
          break;
        }
      }
    }
    else if (msgNoRewardAll.nMissionType == 2)
    {
      for (int i = 0; i < _arrWorldData.Count; ++i)
      {
        MissionItemUserInfo Listitem = _arrWorldData[i] as MissionItemUserInfo;
        foreach (var AcceptItem in msgNoRewardAll.vecMissionInfo)
        {
          if (Listitem.masterInfo.nMissionNo == AcceptItem.nBefMissionNo)
          {
            if (AcceptItem.nBefMissionNo != AcceptItem.nAftMissionNo)
            {
              lstInesrtMissionNo.Add(AcceptItem.nAftMissionNo);
              bCountChange = true;
            }

            Singleton<GlobalData>.Inst._bMissionWorldSorted = false;

            ++nUpdateCount;

            // Example: a master nMissionClearPoint of 10 sets the current points to 10.
            Listitem.userInfo.nCurrentClearPoint = Listitem.masterInfo.nMissionClearPoint;
            Listitem.userInfo.nMissionState = (int)ENUM_ACHIEVE_STATE.AS_COMPLETED;

            if (SetDataChange(Tab.World, Listitem))
            {
              yield return new WaitForSeconds(0.3f);
            }

            break;
          }
        }
        if (nUpdateCount == msgNoRewardAll.vecMissionInfo.Count)
        {
          break;
        }
      }
    }

    if (nUpdateCount != msgNoRewardAll.vecMissionInfo.Count)
    {
      strLog = string.Format("NoRewardReceiveMission UpdateCount:{0}  ReceiveCount {1} ", nUpdateCount, msgNoRewardAll.vecMissionInfo.Count);
      Debug.LogError(strLog);
      SendPacketProcessing.Inst.Cmd_HorseRace_ClientMessage_Req(strLog);
    }
   
    GlobalCamera.Inst.HideIndicator();

    yield return new WaitForSeconds(0.9f);

    for (int i = 0; i < lstInesrtMissionNo.Count; ++i)
    {
      InsertWordMission((int)lstInesrtMissionNo[i], ENUM_ACHIEVE_STATE.AS_ING, 0);
    }

    _AchievementListViewWorld.RepositionListAgain();

    // The listener update and sound are skipped when no row matched.
    if (nUpdateCount != 0)
    {
      Global.Inst.UpdateDelegate(UPDATE_TYPE.UserMissionInfo);

      SoundManager.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTACHIEVE_COMPLETE);
    }

    ShowNewMark();

    if (bCountChange)
    {
      ShowWorldMissionCount();
    }
  }

  // 업적 연쇄 시 다음 업적을 넣어줌
  // True : InsertWordMission -> Complete   False : InsertWordMission -> Insert 되지 못할 뺀 경우
  private bool InsertWordMission(int nMissionNo, ENUM_ACHIEVE_STATE eState, int nClearPoint)
  {
    // Registers the mission through CompleteMissionAdd. If the world dictionary holds the number,
    // it sets the state and points, appends the entry to the cache and to vecUserWorldMissionInfo,
    // and adds a row. Returns whether the entry was found; the callers here ignore the result.
    bool bRet = false;

    Singleton<GlobalData>.Inst.CompleteMissionAdd((int)Tab.World, nMissionNo, 0);

    // 다음 업적 넣기.
    if (Singleton<GlobalData>.Inst._dicWorldMissionItem.ContainsKey((int)nMissionNo))
    {
      Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo].userInfo.nMissionState = (int)eState;
      Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo].userInfo.nCurrentClearPoint = nClearPoint;
      _arrWorldData.Add(Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo]);
      // Adding the entry to vecUserWorldMissionInfo puts it in the scans done by
      // IsWorldAchievementNew and IsWorldAchievementNoRewardNew.
      Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo.Add(Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo].userInfo);

      InsertData(Tab.World, Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo] as MissionItemUserInfo);//- 리스트에 바로 추가

      bRet = true;
    }
    else
    {
      // 있어야 하는데 없는 경우. 이상한담?
    }

    return bRet;
  }

  /// <summary>
  /// Opens the mail window from the quick menu, then runs the memo check.
  /// </summary>
  private void OnGoToMailBox()
  {
    Global.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.MAIL);

    Singleton<GlobalData>.Inst.CheckMemoNew();
  }

  public void OnClickDaily()
  {
    // Staying on Daily with no daily change only refreshes the marks, and only if a world change
    // is pending.
    if (_Tab == Tab.Daily && !Singleton<GlobalData>.Inst._bMissionDailyChange)
    {
      if (Singleton<GlobalData>.Inst._bMissionWorldChange)
      {
        ShowNewMark();
      }
      return;
    }

    _Tab = Tab.Daily;

    SetAchieveDataList(true);
    btnSort.gameObject.SetActive(false);
    ShowNewMark();

    // 업적 획득 된 것이 있을 경우 서버에 요청해서 리스트에 올림.
    if (IsDailyAchievementNew())
    {
      GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
      SendPacketProcessing.Inst.Cmd_HorseRace_UserNoRewardMissionClear_Req(1);
      
    }
  }

  public void OnClickWorld()
  {
    if (_Tab == Tab.World)
      return;

    _Tab = Tab.World;
    // Entering World resets the sort to accept; clearing the sorted flag makes the list re-sort
    // with it.
    if (m_nSortedState != ENUM_ACHIEVE_STATE.AS_ACCEPT)
    {
      SetSortingButtonAccept();
      Singleton<GlobalData>.Inst._bMissionWorldSorted = false;
    }
    SetAchieveDataList(true);
    btnSort.gameObject.SetActive(true);
    ShowNewMark();

    // The request for type 2 is sent only when a world mission in AS_COMPLETE has nRewardType 0.
    if (IsWorldAchievementNoRewardNew())
    {
      GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
      SendPacketProcessing.Inst.Cmd_HorseRace_UserNoRewardMissionClear_Req(2);
      
    }
  }

  /// <summary>
  /// Sets the state, label and sprite only. Callers clear the sorted flag when a re-sort is needed.
  /// </summary>
  private void SetSortingButtonAccept()
  {
    m_nSortedState = ENUM_ACHIEVE_STATE.AS_ACCEPT;

    lbSortTypeText.text = Global.Inst.GetLocalizationValue("Accept");
    btnSort.normalSprite = "btn_top_sort(12.12)(12.12)";
  }

  public void OnClickSort()
  {
    string strValue = string.Empty;
    // Each click advances the cycle ING → COMPLETE → ACCEPT → ING, and the label shows the new
    // state.
    if (m_nSortedState == ENUM_ACHIEVE_STATE.AS_ING)
    {
      m_nSortedState = ENUM_ACHIEVE_STATE.AS_COMPLETE;
      strValue = Global.Inst.GetLocalizationValue("Complete");
      btnSort.normalSprite = "btn_top_write(12.12)(12.12)";
    }
    else if (m_nSortedState == ENUM_ACHIEVE_STATE.AS_COMPLETE)
    {
      m_nSortedState = ENUM_ACHIEVE_STATE.AS_ACCEPT;
      strValue = Global.Inst.GetLocalizationValue("Accept");
      btnSort.normalSprite = "btn_top_sort(12.12)(12.12)";
    }
    else if (m_nSortedState == ENUM_ACHIEVE_STATE.AS_ACCEPT)
    {
      m_nSortedState = ENUM_ACHIEVE_STATE.AS_ING;
      strValue = Global.Inst.GetLocalizationValue("InProgress");
      btnSort.normalSprite = "btn_top_write(12.12)(12.12)";
    }

    lbSortTypeText.text = strValue;
    // Clearing the flag makes the rebuild below re-sort the world list.
    Singleton<GlobalData>.Inst._bMissionWorldSorted = false;

    SetAchieveDataList(true);
  }

  // 모두 받기 클릭 처리.
  public void OnClickReceiveAll()
  {
    GlobalCamera.Inst.ShowIndicator(false, null, 20f, GlobalCamera.LoadingType.Default);
    SendPacketProcessing.Inst.Cmd_HorseRace_UserMissionRewardAll_Req((int)_Tab);
    
  }

  /// <summary>
  /// Maps the sort state to a comparer; any other state leaves the list in build order.
  /// </summary>
  void SetCurrentSort()
  {
    if (m_nSortedState == ENUM_ACHIEVE_STATE.AS_ING)
    {
      _arrWorldData.Sort(_sortIng);

    }
    else if (m_nSortedState == ENUM_ACHIEVE_STATE.AS_COMPLETE)
    {
      _arrWorldData.Sort(_sortComplete);
    }
    else if (m_nSortedState == ENUM_ACHIEVE_STATE.AS_ACCEPT)
    {
      _arrWorldData.Sort(_sortAccept);
    }
  }

  // 업적에 새로 생긴 업적 표시.
  private void ShowNewMark()
  {
    // A mark shows when any tracked mission of that tab is in AS_COMPLETE. The receive-all button
    // follows only the current tab's mark.
    bool bShowDailyNewMark = IsDailyAchievementNew();
    bool bShowWorldNewMark = IsWorldAchievementNew();

    objDailyNewMark.SetActive(bShowDailyNewMark);
    objWorldNewMark.SetActive(bShowWorldNewMark);

    if (_Tab == Tab.Daily)
    {
      // The anchor offsets differ per tab, so the button sits in a different place on each tab.
      // GetComponent throws NullReferenceException if there is no UIWidget.
      objReceiveAllButton.gameObject.GetComponent<UIWidget>().leftAnchor.absolute = -255;
      objReceiveAllButton.gameObject.GetComponent<UIWidget>().rightAnchor.absolute = -81;

      objReceiveAllButton.SetActive(bShowDailyNewMark);
    }
    else if (_Tab == Tab.World)
    {
      objReceiveAllButton.gameObject.GetComponent<UIWidget>().leftAnchor.absolute = -435;
      objReceiveAllButton.gameObject.GetComponent<UIWidget>().rightAnchor.absolute = -262;

      objReceiveAllButton.SetActive(bShowWorldNewMark);
    }
  }

  /// <summary>
  /// Returns true at the first tracked daily mission in AS_COMPLETE and false for an empty list. A
  /// number missing from the dictionary throws.
  /// </summary>
  public bool IsDailyAchievementNew()
  {
    bool bNewFlag = false;

    for (int i = 0; i < Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo.Count; i++)
    {
      int nMissionNo = Singleton<GlobalData>.Inst._myInfo.vecUserDailyMissionInfo[i].nMissionNo;
      if (Singleton<GlobalData>.Inst._dicDailyMissionItem[nMissionNo].userInfo.nMissionState == (int)ENUM_ACHIEVE_STATE.AS_COMPLETE)
      {
        bNewFlag = true;

        break;
      }
    }

    return bNewFlag;
  }

  /// <summary>
  /// Same scan over vecUserWorldMissionInfo and the world dictionary.
  /// </summary>
  public bool IsWorldAchievementNew()
  {
    bool bNewFlag = false;

    for (int i = 0; i < Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo.Count; i++)
    {
      int nMissionNo = Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo[i].nMissionNo;
      if (Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo].userInfo.nMissionState == (int)ENUM_ACHIEVE_STATE.AS_COMPLETE)
      {
        bNewFlag = true;

        break;
      }
    }

    return bNewFlag;
  }

  /// <summary>
  /// Like IsWorldAchievementNew, but the mission must also have a benefit nRewardType of 0.
  /// </summary>
  public bool IsWorldAchievementNoRewardNew()
  {
    bool bNewFlag = false;

    for (int i = 0; i < Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo.Count; i++)
    {
      int nMissionNo = Singleton<GlobalData>.Inst._myInfo.vecUserWorldMissionInfo[i].nMissionNo;
      if (Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo].userInfo.nMissionState != (int)ENUM_ACHIEVE_STATE.AS_COMPLETE)
        continue;

      if (Singleton<GlobalData>.Inst._dicWorldMissionItem[nMissionNo].masterInfo.clMissionBenefitInfo.nRewardType != 0)
        continue;

      bNewFlag = true;

      break;
    }

    return bNewFlag;
  }

  /// <summary>
  /// Hides the quick menu window, then re-runs the setup of the first QuickMenu found in the scene,
  /// if there is one.
  /// </summary>
  public void OnClickPrev()
  {
    Global.Inst.HideQuickMenuWnd(true);

    QuickMenu quickMenu = GameObject.FindObjectOfType<QuickMenu>();
    if (quickMenu != null)
    {
      quickMenu.SettingQuickMenu();
    }
  }
}
