/*
 * Sets up the banner list container: on Awake it hides the coming-soon banner and shows the
 * invite-friend banner. While enabled, it keeps the event new-mark in step with the time-online
 * mark through EventNew updates. OnEnable subscribes only when logged in; OnDisable unsubscribes
 * whenever the global instance exists.
 */
using UnityEngine;

public class BannerList : MonoBehaviour {

    [SerializeField]
    GameObject _goCommingSoonBanner;
    [SerializeField]
    GameObject _goInviteFriendBanner;
    [SerializeField]
    GameObject _goEventNew;

    void Awake()
    {
        if (_goCommingSoonBanner)
            _goCommingSoonBanner.SetActive(false);

        if (_goInviteFriendBanner)
            _goInviteFriendBanner.SetActive(true);
    }

    void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.EventNew, UpdateEventNewMark);
        }

        UpdateEventNewMark();
    }

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.EventNew, UpdateEventNewMark);
        }
    }

    void UpdateEventNewMark()
    {
        if (_goEventNew != null)
        {
            _goEventNew.SetActive(GlobalData.Inst.GetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_TIMEONLINE));
        }
    }
}


/// <summary>
/// A check mark per cached key, used by BannerManager.SetMaster to find banners that the new master
/// no longer lists.
/// </summary>
class RecieveBannerInfo
{
    public string strBannerKey;
    public bool bCheck;
}

/// <summary>
/// The key and version of one cached banner, built from the saved master.
/// </summary>
public class CurrentBannerInfo
{
    public string strBannerKey;
    public int nVersion;
}
