/*
 * A horizontal pager over four event popups placed side by side, one interval apart. The index
 * property checks each new value and updates the navigation dots and the two arrows. The arrow
 * handlers change the index first; Update then slides the container from the previous page to the
 * new one over 0.1 seconds. SetIndex jumps straight to the page for a banner type. Hide snaps an
 * unfinished slide to its end before deactivating the view.
 */
using System;
using UnityEngine;

public class EventListView : MonoBehaviour {

    [HideInInspector]
    public const int EVENT_COUNT = 4;
    // 이벤트 팝업 이동 시간
    private const float POPUP_MOVING_TIME = 0.1f;
    // 이벤트 팝업간의 간격
    private const float DEFAULT_POPUP_INTERVAL = 1280.0f;

    // 이벤트 팝업들이 가지는 오브젝트
    [SerializeField]
    private GameObject[] _arrGoEvent;
    [SerializeField]
    private Navigation _Navigation;
    // 왼쪽 화살표
    [SerializeField]
    private GameObject _goLeftArrow;
    // 오른쪽 화살표
    [SerializeField]
    private GameObject _goRightArrow;
    // 배너들, rotation을 가진다.
    [SerializeField]
    private GameObject _goEvents;

    private float fPopupInterval;

    // 이벤트 팝업들이 이동중인가?
    private bool bMoving;

    // 오른쪽으로 이동중인가?
    private bool bRightDirection;

    // 이벤트 팝업이 이동중일때 쓰이는 누적 시간
    private float fAccumulatedTime;

    // 이벤트 팝업이 이동중일때 쓰이는 비율 값
    private float fLerpValue;

    // 이벤트 팝업들의 위치를 이동할 때 이동될 offset_x 임시 값
    private float fOffset_X;

    /// <summary>
    /// The page count; the index setter rejects any value at or above it.
    /// </summary>
    private int __nEventCount = EVENT_COUNT;
    public int _nEventCount
    {
        get
        {
            return __nEventCount;
        }
        set
        {
            this.__nEventCount = value;
        }
    }

    /// <summary>
    /// Stays at -1 until SetIndex or an arrow click sets a page.
    /// </summary>
    private int __nIndex = -1;
    private int _nIndex
    {
        get
        {
            return __nIndex;
        }
        set
        {
            // An out-of-range value is logged and ignored, leaving the index, dots and arrows
            // unchanged.
            if (value >= __nEventCount || value < 0)
            {
                Debug.LogError("nIndex is invalid!, nIndex : " + value);
                return;
            }

            this.__nIndex = value;
            _Navigation.SetNavigation(value);

            // The left arrow is hidden on the first page and the right arrow on the last, which
            // keeps arrow clicks within range.
            _goLeftArrow.SetActive((value > 0));
            _goRightArrow.SetActive((value < __nEventCount - 1));
        }
    }

    /// <summary>
    /// Read from the screen at Awake and at SetIndex, which runs before the first Show activates
    /// the view.
    /// </summary>
    private void SetPopupInterval()
    {
        // Screen.width and Screen.height are ints, so this is integer division. At 1920×1080 the
        // ratio is 1 and the interval stays 1280. Only a width at least twice the height widens
        // it: 2560×1080 gives a ratio of 2 and an interval of 2560.
        if (Screen.width / Screen.height > 1)
        {
            fPopupInterval = DEFAULT_POPUP_INTERVAL * (Screen.width / Screen.height / 1);
        }
        else
        {
            fPopupInterval = DEFAULT_POPUP_INTERVAL;
        }
    }

    void Awake()
    {
        SetPopupInterval();
        // With a wrong array length the popups are left where they are.
        if (this._arrGoEvent.Length != EVENT_COUNT)
        {
            Debug.LogError("_arrGoEvent.Length != EventListView.EVENT_COUNT!, _arrGoEvent.Length : " + _arrGoEvent.Length);
            return;
        }

        for (int i = 0; i < this._arrGoEvent.Length; i++)
        {
            // Popup i sits at x = i × interval, so page n is centred when the container is at -n ×
            // interval.
            this._arrGoEvent[i].transform.localPosition = new Vector3(i * fPopupInterval, 0f, 0f);
        }
    }

    void Update()
    {
        if (bMoving == true)
        {
            fAccumulatedTime += Time.deltaTime;
            if (fAccumulatedTime >= POPUP_MOVING_TIME)
            {
                // On the frame the time runs out, the lerp value is clamped to exactly 1 and the
                // slide stops, so the container lands on the target page.
                fAccumulatedTime = POPUP_MOVING_TIME;
                fLerpValue = fAccumulatedTime / POPUP_MOVING_TIME;
                fAccumulatedTime = 0f;
                bMoving = false;
            }
            else
            {
                fLerpValue = fAccumulatedTime / POPUP_MOVING_TIME;
            }

            if (bRightDirection == true)
            {
                // The click has already changed the index, so a move to the right runs from the
                // previous page (index - 1) to the current one. Example: with an interval of 1280
                // and the index now 2, x goes from -1280 to -2560.
                fOffset_X = Mathf.Lerp((_nIndex - 1) * -fPopupInterval, _nIndex * -fPopupInterval, fLerpValue);
            }
            else
            {
                fOffset_X = Mathf.Lerp((_nIndex + 1) * -fPopupInterval, _nIndex * -fPopupInterval, fLerpValue);
            }

            this._goEvents.transform.localPosition = new Vector3(fOffset_X, 0f, 0f);
        }
    }

    public void OnLeftArrowBtnClicked()
    {
        // Clicks during a slide are ignored, so each slide moves exactly one page.
        if (bMoving == true)
        {
            return;
        }

        _nIndex--;

        bMoving = true;
        bRightDirection = false;
    }

    public void OnRightArrowBtnClicked()
    {
        if (bMoving == true)
        {
            return;
        }

        _nIndex++;

        bMoving = true;
        bRightDirection = true;
    }

   

    public void SetIndex(int nBannerType)
    {
        // Banner type 6 always maps to the last page. Example: type 3 gives page 1, and with four
        // pages type 6 gives page 3.
        int n = nBannerType - 2;    // Banner Type 이 2라 true
       

        if (nBannerType == 6)
        {
            n = __nEventCount - 1;
        }

        if (n >= __nEventCount || n < 0)
        {
            Debug.LogError("nIndex is invalid!, nIndex : " + n + " Count "+ __nEventCount);
            return;
        }

        this._nIndex = n;
        SetPopupInterval();
        // Places the container directly on the page, with no slide.
        this._goEvents.transform.localPosition = new Vector3(-fPopupInterval * n, 0f, 0f);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (bMoving == true)
        {
            bMoving = false;
            fAccumulatedTime = 0f;

            // Snaps to the target page so the view reopens aligned.
            this._goEvents.transform.localPosition = new Vector3(-fPopupInterval * _nIndex, 0f, 0f);
        }

        this.gameObject.SetActive(false);
    }

    public void OnBackBtnClicked()
    {
        this.Hide();
    }

    public void SetEventCount()
    {
        // Resets the count to four and passes it to the navigation dots. The current index is not
        // checked against the new count.
        __nEventCount = EVENT_COUNT;
        _Navigation.SetCount(__nEventCount);
    }

    public int GetEventCount()
    {
        return __nEventCount;
    }
}
