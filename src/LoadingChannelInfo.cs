/*
 * Keeps exactly one object in _goEnableChannelList active, the one for the player's current
 * channel. It refreshes on enable and on every channel-level update while logged in, and
 * unsubscribes on disable.
 */
using UnityEngine;

public class LoadingChannelInfo : MonoBehaviour {

    [SerializeField]
    private GameObject[] _goEnableChannelList;

    void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.ChangeChannelLevel, UpdateChangeChannelLevel);

            UpdateChangeChannelLevel();
        }
    }

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.ChangeChannelLevel, UpdateChangeChannelLevel);
        }
    }

    void UpdateChangeChannelLevel()
    {
        // Level 1 maps to index 0; a level outside the array's range leaves every object inactive.
        int nChannelLevelIndex = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        for (int i = 0; i < _goEnableChannelList.Length; ++i)
        {
            bool bActive = i == nChannelLevelIndex;
            _goEnableChannelList[i].SetActive(bActive);
        }
    }

}
