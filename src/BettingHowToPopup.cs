/*
 * Help popup that shows one content object at a time, chosen by BETTINGHOWTO_TYPE, over its own
 * scrolling child panel. Its buttons can also switch the content while it stays open.
 */
using UnityEngine;

public class BettingHowToPopup : PopupBase
{
    [SerializeField]
    private UIPanel _childPanel;
    [SerializeField]
    private UIScrollView _scrollView;
    [SerializeField]
    private GameObject[] _bettingContent;
    [SerializeField]
    private GameObject _goOutLine;

    [SerializeField]
    private UIScrollBar _scrollBar;

    protected float     _fPreScrollBarValue = 0.0f;
    protected float     _fPreScrollBarSize  = 0.0f;
    protected bool      _bInit              = false;

    protected bool _bScrollBarValueChange = false;

    protected override void OnEnable()
    {
        // The child panel is drawn one depth above the popup's own panel so the scrolled content
        // renders over it.
        _childPanel.depth = GetComponent<UIPanel>().depth + 1;
        _scrollView.ResetPosition();
    }

    public void SetType(BETTINGHOWTO_TYPE type)
    {
        BETTINGHOWTO_TYPE _type = type;

        // Slot i of _bettingContent belongs to the enum value i, and only the first 35 slots are
        // visited; empty slots are skipped.
        for (int i = 0; i < 35; ++i)
        {
            if(_bettingContent[i] != null)
            {
                if (i == (int)_type)
                    _bettingContent[i].SetActive(true);
                else
                    _bettingContent[i].SetActive(false);
            }
        }

        // Only the listed pages turn on the outline object; every other page hides it.
        if (_type == BETTINGHOWTO_TYPE.content_1_2_2 ||
            _type == BETTINGHOWTO_TYPE.content_1_3_2 ||
            _type == BETTINGHOWTO_TYPE.content_1_3_4 ||
            _type == BETTINGHOWTO_TYPE.content_1_4_1 ||
            _type == BETTINGHOWTO_TYPE.content_2_1 ||
            _type == BETTINGHOWTO_TYPE.content_2_2 ||
            _type == BETTINGHOWTO_TYPE.content_2_7 ||
            _type == BETTINGHOWTO_TYPE.content_4_1 ||
            _type == BETTINGHOWTO_TYPE.content_4_2 ||
            _type == BETTINGHOWTO_TYPE.content_5_1)
        {
            _goOutLine.SetActive(true);
        }
        else
        {
            _goOutLine.SetActive(false);
        }

        // Moves the scroll bar back to its start so each page opens at the top.
        _scrollBar.value = 0f;
    }

    public void OnClickExit() { Hide(); }
    public void OnClickBettingType() { SetType(BETTINGHOWTO_TYPE.content_1_2_2); }
    public void OnClickBettingExotic() { SetType(BETTINGHOWTO_TYPE.content_1_2_3); }
    public void OnClickBettingRatio() { SetType(BETTINGHOWTO_TYPE.content_1_2_1); }
}
