/*
 * Shows in-progress banners as a horizontal strip that moves forward every five seconds, with a
 * row of dots marking the current banner. SetItem must be called for every banner before
 * SetBannerCount, which builds the dots, highlights the first one, hooks drag-finish and starts
 * the timer. Arrow buttons and drags both update _nCurrentIndex and the dot colours. Arrow moves
 * also restart the timer, so the next automatic step comes a full interval later.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventSceneBannerListING : MonoBehaviour
{
    [SerializeField]
    private BannerItemING bannerItemINGPrefab;

    [SerializeField]
    private GameObject bannerItemparent;

    [SerializeField]
    private UISprite spbannerCountDot;

    [SerializeField]
    private UIScrollView scrollView;

    [SerializeField]
    private EventListView _EventListView;

    /// <summary>
    /// One dot per banner, created in SetBannerCount and null until then.
    /// </summary>
    private UISprite[] spbannerCountDots;

    public List<BannerItemING> _listBanner = new List<BannerItemING>();

    /// <summary>
    /// Index of the centred banner and of the highlighted dot. It must stay below both the banner
    /// count and the dot count.
    /// </summary>
    private int _nCurrentIndex;

    private float _fRefreshTime;

    private const float DEFAULT_REFRESH_TIME = 5.0f;

    public void SetItem(Texture textureBanner, string strURL)
    {
        BannerItemING bannerItem = (BannerItemING)UnityEngine.Object.Instantiate(this.bannerItemINGPrefab);
        bannerItem.transform.parent = this.bannerItemparent.transform;
        bannerItem.transform.localScale = Vector3.one;
        // Banners are spaced 897 units apart, so the third banner sits at x = 1794. Its list
        // position is also passed to SetTexture as the index that OnDragFinish reads back.
        bannerItem.transform.localPosition = new Vector3(897 * _listBanner.Count, 0, 0);

        bannerItem.SetTexture(_listBanner.Count, textureBanner, strURL);
        bannerItem.ClickFunc += new BannerItemING.BannerClickDelegate(OnClickBanner);

        _listBanner.Add(bannerItem);
    }

    public void SetBannerCount(int nCount)
    {
        // With no banners, no dots, drag handler or timer are set up.
        if(nCount == 0)
        {
            return;
        }

        scrollView.onDragFinished += new UIScrollView.OnDragNotification(OnDragFinish);

        // EventScene passes the number of SetItem calls, so each dot matches the banner with the
        // same index.
        spbannerCountDots = new UISprite[nCount];

        bool bIsEven = false;
        int nMid = nCount / 2;

        if (nCount % 2 == 0)
        {
            bIsEven = true;
        }
        else
        {
            bIsEven = false;
        }

        for (int nIndex = 0; nIndex < nCount; ++nIndex)
        {
            // Each dot is a copy of the template dot, placed under the same parent and made
            // active.
            spbannerCountDots[nIndex] = UnityEngine.Object.Instantiate(spbannerCountDot) as UISprite;
            spbannerCountDots[nIndex].transform.parent = spbannerCountDot.transform.parent;
            spbannerCountDots[nIndex].transform.localScale = Vector3.one;
            spbannerCountDots[nIndex].gameObject.SetActive(true);
        }

        // Dots are 40 units apart and centred on x = 0. For an even count, pair k sits at
        // ±((nMid−k)·40−20), so 4 dots give −60, −20, 20, 60. For an odd count it is ±(nMid−k)·40
        // with the middle dot at 0, so 3 dots give −40, 0, 40.
        int nDistanceWidth = 40;
        for (int nCountIndex = 0; nCountIndex < nMid; ++nCountIndex)
        {
            if (bIsEven == true)
            {
                spbannerCountDots[nCountIndex].transform.localPosition = new Vector3(((nMid - nCountIndex) * nDistanceWidth - nDistanceWidth/2) * -1, -2, 0);
                spbannerCountDots[spbannerCountDots.Length - nCountIndex - 1].transform.localPosition = new Vector3((nMid - nCountIndex) * nDistanceWidth- nDistanceWidth/2, -2, 0);
            }
            else
            {
                spbannerCountDots[nCountIndex].transform.localPosition = new Vector3((nMid - nCountIndex) * nDistanceWidth * -1, -2, 0);
                spbannerCountDots[spbannerCountDots.Length - nCountIndex - 1].transform.localPosition = new Vector3((nMid - nCountIndex) * nDistanceWidth, -2, 0);
            }
        }

        if (bIsEven == false)
        {
            spbannerCountDots[nMid].transform.localPosition = new Vector3(0, -2, 0);
        }

        _nCurrentIndex = 0;
        // Only the first dot turns yellow; moving away from a dot sets it to blue.
        spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_Yellow";
        _fRefreshTime = DEFAULT_REFRESH_TIME;

        ChangeBanner();
    }

    private void OnDragFinish()
    {
        scrollView.onDragFinished = new UIScrollView.OnDragNotification(OnDragFinish);

        Transform trScrollView = scrollView.transform;
        // UICenterOnChild on the banner parent reports which banner ended up centred, and that
        // banner's index picks the dot. A drag does not restart the timer.
        UICenterOnChild center = bannerItemparent.GetComponent<UICenterOnChild>();
        GameObject goCenteredObject = center.centeredObject;
        BannerItemING banner = goCenteredObject.GetComponent<BannerItemING>();
        int nIndex = banner.GetIndex();

        if (nIndex != _nCurrentIndex)
        {
            spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_blue";
            _nCurrentIndex = nIndex;
            spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_Yellow";
        }
    }

    public void OnClickMoveUp()
    {
        int nTargetIndex = _nCurrentIndex;

        // Moving past the last banner wraps to the first, so with 3 banners index 2 goes to 0.
        // With a single banner the target equals the current index and nothing happens.
        if (_nCurrentIndex >= _listBanner.Count -1)
        {
            nTargetIndex = 0;
        }
        else
        {
            nTargetIndex = _nCurrentIndex + 1;
        }

        if (nTargetIndex != _nCurrentIndex)
        {
            UICenterOnChild center = bannerItemparent.GetComponent<UICenterOnChild>();
            BannerItemING bannerTarget = _listBanner[nTargetIndex];
            center.CenterOn(bannerTarget.gameObject.transform);

            spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_blue";
            _nCurrentIndex = nTargetIndex;
            spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_Yellow";

            // Cancelling and restarting the repeat makes the next automatic move come a full
            // _fRefreshTime later. This also runs when the timer itself calls this method.
            CancelInvoke("OnClickMoveUp");
            ChangeBanner();
        }
    }

    public void OnClickMoveDown()
    {
        int nTargetIndex = _nCurrentIndex;

        // Moving before the first banner wraps to the last.
        if (_nCurrentIndex <= 0)
        {
            nTargetIndex = _listBanner.Count - 1;
        }
        else
        {
            nTargetIndex = _nCurrentIndex - 1;
        }

        if (nTargetIndex != _nCurrentIndex)
        {
            UICenterOnChild center = bannerItemparent.GetComponent<UICenterOnChild>();
            BannerItemING bannerTarget = _listBanner[nTargetIndex];
            center.CenterOn(bannerTarget.gameObject.transform);

            spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_blue";
            _nCurrentIndex = nTargetIndex;
            spbannerCountDots[_nCurrentIndex].spriteName = "skin_event_Yellow";

            // OnClickMoveUp is the method the timer invokes, so cancelling it stops the automatic
            // move.
            CancelInvoke("OnClickMoveUp");
            ChangeBanner();
        }
    }

    private void ChangeBanner()
    {
        // InvokeRepeating calls OnClickMoveUp by name after _fRefreshTime seconds, then again
        // every _fRefreshTime seconds.
        InvokeRepeating("OnClickMoveUp", _fRefreshTime, _fRefreshTime);
    }

    public void OnClickBanner(ENUM_BANNER_TYPE eEventType)
    {
        // Web, none and roulette types open nothing here. Every other type opens the event list at
        // the index equal to its enum value.
        if(
            eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_WEB 
            || eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_NONE
            || eEventType == ENUM_BANNER_TYPE.BANNER_TYPE_ROULETTE)
        {
            return;
        }

        _EventListView.SetEventCount();
        _EventListView.SetIndex((int)eEventType);
        _EventListView.Show();
    }
}
