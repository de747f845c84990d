/// <summary>
/// Holds the level-reward master and the last level whose reward was received, and derives the
/// level-up new mark from them.
/// </summary>
public class EventMasterManager : Singleton<EventMasterManager>
{
    public EventMasterManager()
    {
        Dalberen.CreatePath(MibeRel.GetMasterPath());
        // Set at construction, before LoadMaster or SaveMaster use it.
        Defines.MasterPath_LevelRewardEvent = MibeRel.GetMasterPath() + "/levelrewardevent.mst";
    }

    Cmd_HorseRace_Master_LevelRewardEvent_Sig _MasterLevelRewardEventValue;
    public Cmd_HorseRace_Master_LevelRewardEvent_Sig _MasterLevelRewardEvent
    {
        get
        {
            return _MasterLevelRewardEventValue;
        }

        set
        {
            SetMasterRewardEvent(value);
        }
    }

    public void _DebugPrint()
    {
        _DebugPrint(_MasterLevelRewardEventValue);
    }
    public void _DebugPrint(Cmd_HorseRace_Master_LevelRewardEvent_Sig sig)
    {
        for (int i = 0; i < sig.vecRewardLevels.Count; i++)
        {
        }

    }

    public void SetMasterRewardEvent(Cmd_HorseRace_Master_LevelRewardEvent_Sig value)
    {
        _MasterLevelRewardEventValue = value;
    }

    int _nLastRewardLevel;

    /// <summary>
    // 외부에서 받아온 마지막 레벨을 세팅
    /// 배너의 뉴 마크도 변경 시킨다. 
    /// </summary>
    /// <param name="nLevel"></param>
    public void SetReceivedLevel(int nLevel)
    {
        // The mark is recomputed immediately, so the master and user info must already be loaded.
        _nLastRewardLevel = nLevel;
        bool isNewEvent = IsNewReward();
        Singleton<GlobalData>.Inst.SetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_LEVELUP, isNewEvent);

    }

    /// <summary>
    /// 마지막 받은 보상의 레벨 값 리턴
    /// </summary>
    /// <returns></returns>
    public int GetReceivedLevel()
    {
        return _nLastRewardLevel;
    }

    //--Load Save-----------------------------------------
    // Master 파일을 로드한다.
    public void LoadMaster()
    {
        // A missing file gives an empty master with nVersion 0.
        Cmd_HorseRace_Master_LevelRewardEvent_Sig sig = Dalberen.LoadMessageFromFile<
            Cmd_HorseRace_Master_LevelRewardEvent_Sig>(Defines.MasterPath_LevelRewardEvent);
        if (sig != null)
        {
            _MasterLevelRewardEventValue = sig;

        }
        else
        {
            _MasterLevelRewardEventValue = new Cmd_HorseRace_Master_LevelRewardEvent_Sig();
            _MasterLevelRewardEventValue.nVersion = 0;
        }
    }



    // Master 파일을 세이브한다.
    public void SaveMaster()
    {
        // Nothing is written when no master is held.
        if (_MasterLevelRewardEventValue != null)
        {
            Dalberen.SaveMessageToFile(_MasterLevelRewardEventValue, Defines.MasterPath_LevelRewardEvent);
        }
        else
        {

        }
    }
    //----------------------------------------------------

    /// <summary>
    /// 마지막 받은 보상 레벨과 현재 보상 리스트의 레벨을 비교하여 다음보상을 받을 수 있는지를 확인
    /// </summary>
    /// <returns></returns>
    public bool IsNewReward()
    {
        // 0 means no reward received yet; new once the user reaches the first listed level.
        // Example with levels {5,10,20} and last 10: a user at 22 finds index 1, and 20 ≤ 22 gives
        // true. A user at 15 gets false.
        if (_nLastRewardLevel == 0)  // 처음받는 사람
        {
            if (_MasterLevelRewardEvent.vecRewardLevels.Count > 0
                    && Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nLevel >= _MasterLevelRewardEvent.vecRewardLevels[0])  // 첫번째 레벨보다 사용자가 크다면
                return true;
        }
        else
        {
            int nCurrent = -1;
            // If the last received level is not in the list, nCurrent stays -1 and no reward
            // counts as new.
            if (Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nLevel > _nLastRewardLevel)  // 마지막 받은 레벨보다 사용자 레벨이 높으면
            {
                for (int i = 0; i < _MasterLevelRewardEventValue.vecRewardLevels.Count; i++)
                {
                    if (_MasterLevelRewardEventValue.vecRewardLevels[i] == _nLastRewardLevel)
                    {
                        nCurrent = i;
                        break;
                    }
                }
            }
            // The last entry has no next reward, so it always gives false.
            if (nCurrent != -1 && nCurrent < _MasterLevelRewardEventValue.vecRewardLevels.Count - 1 // 마지막 인덱스보다 작으면
                    && Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nLevel >= _MasterLevelRewardEventValue.vecRewardLevels[nCurrent + 1]) // 다음 리스트 레벨보다 크다.
                return true;
        }

        return false;
    }

    /// <summary>
    /// 입력된 레벨이 다음 경품 레벨인지?
    /// </summary>
    /// <param name="nLevel"></param>
    /// <returns></returns>
    public bool IsRewardNextLevel(int nLevel)
    {
        // True when one more level reaches any listed level, as 9 does with 10 in the list.
        for (int i = 0; i < _MasterLevelRewardEvent.vecRewardLevels.Count; i++)
        {
            if (nLevel + 1 == _MasterLevelRewardEvent.vecRewardLevels[i])
                return true;
        }

            return false;
    }
}
