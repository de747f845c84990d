/*
 * A fixed banner slot that shows either a texture or a coming-soon label, and reports clicks with
 * its banner type. SetBannerTexture records the type and toggles the two views. For the
 * time-connection and level-up types, and only while logged in, it also subscribes
 * UpdateEventNewMark to EventNew updates so the new-mark follows global state. OnDestroy removes
 * that subscription, using the flag set at subscribe time. UpdateEventNewMark reads the mark for
 * the matching event and hides the mark for every other type.
 */
using UnityEngine;

public class BannerItemConstant : MonoBehaviour {
    [SerializeField]
    UITexture textureBanner;
    [SerializeField]
    GameObject objComingSoonLabel;
    [SerializeField]
    GameObject objNew;

    public int _nBannerIndex = 0;

    ENUM_BANNER_TYPE _eEventType = ENUM_BANNER_TYPE.BANNER_TYPE_COMING_SOON;
    /// <summary>
    /// Records whether a delegate was added, so OnDestroy removes only what was added.
    /// </summary>
    bool _bEventNewSubscribed = false;
    public delegate void BannerClickDelegate(ENUM_BANNER_TYPE eEventIndex);
    public BannerClickDelegate ClickFunc;

    public void SetBannerTexture(ENUM_BANNER_TYPE eEventType, Texture texture)
    {
        _eEventType = eEventType;
        if (eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_COMING_SOON)
        {
            textureBanner.gameObject.SetActive(false);
            objComingSoonLabel.SetActive(true);
        }
        else
        {
            textureBanner.gameObject.SetActive(true);
            textureBanner.mainTexture = texture;
            objComingSoonLabel.SetActive(false);
        }

        if (_eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_TIME_CONNECTION || _eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_LEVELUP)
        {
            if (Global.Inst.IsLogined())
            {
                Global.Inst.AddDelegate(UPDATE_TYPE.EventNew, UpdateEventNewMark);
                _bEventNewSubscribed = true;
            }
        }
        // Runs once right away so the mark is correct even when no subscription was made.
        UpdateEventNewMark();
    }

    /// <summary>
    /// Removes the subscription made in SetBannerTexture, whatever the current login state.
    /// </summary>
    void OnDestroy()
    {
        if (_bEventNewSubscribed)
        {
            _bEventNewSubscribed = false;
            Global.Inst.RemoveDelegate(UPDATE_TYPE.EventNew, UpdateEventNewMark);
        }
    }

    void UpdateEventNewMark()
    {
        bool isNew = false;
        if (_eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_TIME_CONNECTION)
        {
            isNew = GlobalData.Inst.GetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_TIMEONLINE);
        }
        else if(_eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_LEVELUP)
        {
            isNew = GlobalData.Inst.GetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_LEVELUP);
        }
        
        objNew.SetActive(isNew);
    }

    public void OnClickBanner()
    {
        if (ClickFunc != null)
        {
            ClickFunc(_eEventType);
        }
    }
}
