/*
 * Fills a profile panel's labels from a HorseRace_UserDetailInfo record each time the component is
 * enabled. Callers assign _userDetailInfo in code, and while it is null nothing is written.
 * InitUserDetailInfo joins a localized caption with a colored value for each line, and small
 * getters turn zero statistics into a dash.
 */
using UnityEngine;
using XDR;

public class User_DetailInfo : MonoBehaviour {

    [SerializeField] public UILabel _labelWorld = null;
    [SerializeField] public UILabel _labelWorldJPN = null;
    [SerializeField] public UILabel _labelLevel = null;
    [SerializeField] public UILabel _labelTotalPayout = null;
    [SerializeField] public UILabel _labelSeasonWinningRate = null;
    [SerializeField] public UILabel _labelBestRankOfRace = null;
    [SerializeField] public UILabel _labelBestRankOfResources = null;
    [SerializeField] public UILabel _labelBestRankOfCarrotBox = null;
    [SerializeField] public UILabel _labelTotalRecvLikeCount = null;
    [SerializeField] public UILabel _labelTotalVauntCount = null;
    /// <summary>
    /// Not serialized, so code must set it before enabling the object, or call InitUserDetailInfo
    /// again after setting it.
    /// </summary>
    [System.NonSerialized] public HorseRace_UserDetailInfo _userDetailInfo = null;

    private void OnEnable()
    {
        InitUserDetailInfo();
    }

    public void InitUserDetailInfo()
    {
        if (_userDetailInfo == null)
        {
            return;
        }

        // Both world labels get the name localized under "World" plus the world number, e.g. world
        // 3 uses key World3; only one label is then shown, chosen by whether the language is
        // Japanese.
        _labelWorld.text = Global.Inst.GetLocalizationValue("World" + _userDetailInfo.nWorld.ToString());
        _labelWorldJPN.text = Global.Inst.GetLocalizationValue("World" + _userDetailInfo.nWorld.ToString());

        bool bIsJapanese = Localization.language == "Japanese";
        _labelWorld.gameObject.SetActive(!bIsJapanese);
        _labelWorldJPN.gameObject.SetActive(bIsJapanese);

        // Payout is capped at the MaxMoney common define, so larger totals show the cap; the
        // format groups thousands, e.g. 1234567 shows as 1,234,567 G.
        if (_userDetailInfo.llMoney > Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney))
        {
            _labelTotalPayout.text = string.Format("{0} [FF8932]{1:#,##0} G[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalPayout"), Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney));
        }
        else
        {
            _labelTotalPayout.text = string.Format("{0} [FF8932]{1:#,##0} G[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalPayout"), _userDetailInfo.llMoney);
        }

        // [FF8932] and [-] are NGUI color markup that tint only the value, not the caption.
        _labelSeasonWinningRate.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_SeasonWinningRate"), GetMySeasonWinningRate());
        _labelBestRankOfRace.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_BestRankOfRace"), GetMyBestRankOfRace());
        _labelBestRankOfResources.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_BestRankOfResources"), GetMyBestRankOfResources());
        _labelBestRankOfCarrotBox.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_BestRankOfCarrotBox"), GetMyBestRankOfCarrotBox());
        _labelTotalRecvLikeCount.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalRecvLikeCount"), GetMyTotalRecvLikeCount());
        _labelTotalVauntCount.text = string.Format("{0} [FF8932]{1}[-]", Global.Inst.GetLocalizationValue("MyInfo_TotalVauntCount"), GetMyTotalVauntCount());
        _labelLevel.text = string.Format("{0}", _userDetailInfo.nLevel);
    }
    /// <summary>
    /// Zero counts as no data and shows "-"; otherwise a percent sign is appended, e.g. 57 becomes
    /// 57%.
    /// </summary>
    private string GetMySeasonWinningRate()
    {
        if (_userDetailInfo.nRankWinRatio != 0)
        {
            return string.Format("{0}%", _userDetailInfo.nRankWinRatio);
        }

        return "-";
    }
    /// <summary>
    /// Each rank getter puts the rank into the localized MyInfo_Rank pattern and falls back to "-"
    /// when the rank is zero.
    /// </summary>
    private string GetMyBestRankOfCarrotBox()
    {
        if (_userDetailInfo.nCarrotBoxTopRank != 0)
        {
            return string.Format(Global.Inst.GetLocalizationValue("MyInfo_Rank"), _userDetailInfo.nCarrotBoxTopRank);
        }

        return "-";
    }
    private string GetMyBestRankOfResources()
    {
        if (_userDetailInfo.nMoneyTopRank != 0)
        {
            return string.Format(Global.Inst.GetLocalizationValue("MyInfo_Rank"), _userDetailInfo.nMoneyTopRank);
        }

        return "-";
    }
    private string GetMyBestRankOfRace()
    {
        if (_userDetailInfo.nRaceTopRank != 0)
        {
            return string.Format(Global.Inst.GetLocalizationValue("MyInfo_Rank"), _userDetailInfo.nRaceTopRank);
        }

        return "-";
    }
    /// <summary>
    /// Counts use the MyInfo_Count pattern the same way, so a real count of zero also displays as
    /// "-".
    /// </summary>
    private string GetMyTotalRecvLikeCount()
    {
        if (_userDetailInfo.nTotalRecvLikeCount != 0)
        {
            return string.Format(Global.Inst.GetLocalizationValue("MyInfo_Count"), _userDetailInfo.nTotalRecvLikeCount);
        }

        return "-";
    }
    private string GetMyTotalVauntCount()
    {
        if (_userDetailInfo.nTotalVauntCount != 0)
        {
            return string.Format(Global.Inst.GetLocalizationValue("MyInfo_Count"), _userDetailInfo.nTotalVauntCount);
        }

        return "-";
    }
}
