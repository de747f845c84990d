/*
 * Shows one notice's title and body, and on each frame it refills the body from the stored notice
 * whenever the message label is empty.
 */
using UnityEngine;

public class NoticeDetail : MonoBehaviour
{
    [SerializeField]
    protected UILabel _labelTitle;
    [SerializeField]
    protected UILabel _labelMsg;

    private NoticeData _noticeData;

    public void SetNoticeData(NoticeData noticeData)
    {
        // Kept so that Update can refill the body later.
        _noticeData = noticeData;

        _labelTitle.text = noticeData.strTitle;
        _labelMsg.text = noticeData.strContent;
    }

    void Update()
    {
        if (_labelMsg.text == string.Empty)
        {
            _labelMsg.text = _noticeData.strContent;
        }
    }
}
