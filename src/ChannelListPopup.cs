/*
 * Channel-selection popup that highlights the player's current channel and shows each channel's
 * jackpot amount and winning bonus. While it is enabled and the player is logged in, it subscribes
 * to channel-level and jackpot update events. It then refreshes the highlight at once and requests
 * jackpot info from the server. The jackpot labels stay hidden until UpdateChangeJackpotMoney runs
 * on that update. OnDisable removes the same two delegates.
 */
using UnityEngine;

public class ChannelListPopup : MonoBehaviour {

    [SerializeField]
    private GameObject[] _goEnableChannelList;
    [SerializeField]
    private GameObject[] _goDisableChannelList;
    [SerializeField]
    private UILabel _labelWinningBonus_Pro;
    [SerializeField]
    private UILabel _labelWinningBonus_Master;
    [SerializeField]
    private UILabel[] _labelJackpotMoney;

    void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.ChangeChannelLevel, UpdateChangeChannelLevel);
            Global.Inst.AddDelegate(UPDATE_TYPE.ChangeJackpotMoney, UpdateChangeJackpotMoney);

            UpdateChangeChannelLevel();

            SendPacketProcessing.Inst.Cmd_HorseRace_ChannelJackpotInfo_Req();
        }

        // The jackpot labels are hidden on each enable and reappear only when the jackpot update
        // handler fills them.
        for (int i = 0; i < _labelJackpotMoney.Length; i++) 
        {
            _labelJackpotMoney[i].gameObject.SetActive(false);
        }

        // 승리 배당금 지급
        int nChannelLevelIndex = 1;
        // In the bonus array, index 1 is Pro and index 2 is Master; index 0 has no label here. A
        // value of 10 displays as "10% " followed by the localized WinningBonus text.
        _labelWinningBonus_Pro.text = string.Format("{0}% {1}", Singleton<GlobalData>.Inst._nChannelListWinningBonus[nChannelLevelIndex], Global.Inst.GetLocalizationValue("WinningBonus"));

        nChannelLevelIndex = 2;
        _labelWinningBonus_Master.text = string.Format("{0}% {1}", Singleton<GlobalData>.Inst._nChannelListWinningBonus[nChannelLevelIndex], Global.Inst.GetLocalizationValue("WinningBonus"));
    }

    void OnDisable()
    {
        // The code checks that the Global instance still exists before it unsubscribes through it.
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.ChangeChannelLevel, UpdateChangeChannelLevel);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.ChangeJackpotMoney, UpdateChangeJackpotMoney);
        }
    }

    public void OnClickRaceTrack()
    {
        Global.Inst.SceneControl.GoToScene(SCENE.RaceTrackScene);
    }

    void UpdateChangeChannelLevel()
    {
        int nChannelLevelIndex = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
        // The two arrays are walked in parallel, so _goDisableChannelList must be at least as long
        // as _goEnableChannelList.
        for (int i = 0; i < _goEnableChannelList.Length; ++i)
        {
            bool bActive = i == nChannelLevelIndex;
            _goEnableChannelList[i].SetActive(bActive);
            _goDisableChannelList[i].SetActive(!bActive);
        }
    }

    void UpdateChangeJackpotMoney()
    {
        // The order Amateur, Pro, Master must match the label order, and the label array can hold
        // at most three entries.
        long[] lJackpotMoney = { Singleton<GlobalData>.Inst._llAmateurJackpotMoney, Singleton<GlobalData>.Inst._llProJackpotMoney, Singleton<GlobalData>.Inst._llMasterJackpotMoney };

        for (int i = 0; i < _labelJackpotMoney.Length; i++)
        {
            _labelJackpotMoney[i].gameObject.SetActive(true);
            // "#,##0" adds group separators, so 1234567 becomes "1,234,567" (the separator follows
            // the current culture).
            _labelJackpotMoney[i].text = string.Format("{0:#,##0}", lJackpotMoney[i]);
        }
    }

    public void ShowChannelListPopup()
    {
        this.gameObject.SetActive( true );
    }

    public void OnClickExit()
    {
        this.gameObject.SetActive( false );
    }
}
