/*
 * One row of a notice list: it shows the notice title and forwards clicks to the owning
 * PopupNotice together with the index given in SetNoticeData.
 */
using UnityEngine;

public class NoticeListItem : MonoBehaviour
{
    [SerializeField]
    private UILabel _labelTitle;

    private NoticeData _noticeData;

    public PopupNotice _popupNotice;

    private int _idx;

    public void SetNoticeData(NoticeData noticeData, int idx)
    {
        _noticeData = noticeData;
        _idx = idx;
        _labelTitle.text = _noticeData.strTitle;
    }

    public void OnClick()
    {
        _popupNotice.OnClickDetail(_idx);
    }

    public void OnClickExit()
    {
        _popupNotice.OnClickDetailExit();
    }

}
