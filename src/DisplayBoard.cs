/*
 * Scrolls notice messages across a label one at a time, repeating each the requested number of
 * times. AddDisplayBoardMessage queues a message and starts playback only when nothing is playing.
 * ShowDisplayBoardMessage then reschedules itself with Invoke after each pass. The bPlayingNotice
 * flag, the queue, and _repeatCount are shared state between the two methods, and playback stops
 * once both the queue and the repeats run out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DisplayBoard : MonoBehaviour
{
    public UILabel displayBoardLabel;   //공지 메시지 라벨
    struct DisplayBoardMessage          //공지 메시지 구조체
    {
        public string _displayBoardMessage; //공지 메시지
        public int _repeatCount;            //공지 메시지 반복 횟수
    }

    int _repeatCount;

    Queue<DisplayBoardMessage> queue = new Queue<DisplayBoardMessage>();    //공지 메시지를 저장하기 위한 큐

    private string _message         = string.Empty;
    private Vector3 _labelPosition;
    private Vector3 _labelScale;

    private string lastTime;

    private bool bPlayingNotice       = false;

    void Start()
    {
        // The cached y and z are reused for every pass, so this must run before the first message
        // is shown.
        _labelPosition = displayBoardLabel.gameObject.transform.localPosition;
        _labelScale = displayBoardLabel.gameObject.transform.localScale;
    }

    //인터페이스
    public void AddDisplayBoardMessage(string strDisplayBoardMessage, int nRepeatCount)
    {
        DisplayBoardMessage DBMessage = new DisplayBoardMessage();
        DBMessage._displayBoardMessage = strDisplayBoardMessage;
        DBMessage._repeatCount = nRepeatCount;

        queue.Enqueue(DBMessage);

        // Without this guard, a second Add during playback would start a parallel Invoke chain.
        if (!bPlayingNotice)
        {
            bPlayingNotice = true;
            ShowDisplayBoardMessage();
        }
    }

    //공지 내보내는 함수
    private void ShowDisplayBoardMessage()
    {
        displayBoardLabel.text = string.Empty;

		// This is the exit of the Invoke loop. Clearing the flag lets the next Add restart
		// playback.
		if(queue.Count == 0 && _repeatCount <= 0)            //보여줄 메시지가 없다면
        {
            bPlayingNotice = false;
			return;
        }

		// A new message is taken only once the current one has used up its repeats. A count of 0
		// or less still shows the message once, because the decrement below drives it negative and
		// the next call stops.
		if(queue.Count > 0 && _repeatCount <= 0)    //큐에 메시지가 있고, 현재 보여지고 있는 메시지 반복횟수가 0이라면
        {
            DisplayBoardMessage DBMessage = queue.Dequeue();
            _message = DBMessage._displayBoardMessage;
            _repeatCount = DBMessage._repeatCount;
        }

        displayBoardLabel.text = _message;
        displayBoardLabel.MakePixelPerfect();

        // Trace for count 2: the pass just started leaves 1, the next pass shows the same text and
        // leaves 0, and the third call finds an empty queue and stops.
        _repeatCount--;

        // The length counts the whole label text, including any color markup. Short texts slide
        // from x 270 to -586 over 20 s, and the next pass is called at 22 s, leaving a 2 s gap.
        if (displayBoardLabel.text.Length < 82)
        {
            Vector3 tempdisplayBoardPos = new Vector3(270, _labelPosition.y, _labelPosition.z);
            Vector3 tempdisplayBoardTo = new Vector3(-586, tempdisplayBoardPos.y, tempdisplayBoardPos.z);

            displayBoardLabel.gameObject.transform.localPosition = tempdisplayBoardPos;
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().to = tempdisplayBoardTo;
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().duration = 20;
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().enabled = true;
            Invoke("ShowDisplayBoardMessage", 22);
        }
        else
        {
            Vector3 tempdisplayBoardPos = new Vector3(270, _labelPosition.y, _labelPosition.z);
            // Longer text travels 2 units further and takes 1 s longer per character beyond 81.
            // Example: length 100 gives a target of -624, a duration of 39 s, and the next call at
            // 41 s.
            float fWillPositionX = -586 - (displayBoardLabel.text.Length - 81) * 2;
            Vector3 tempdisplayBoardTo = new Vector3(fWillPositionX, tempdisplayBoardPos.y, tempdisplayBoardPos.z);

            displayBoardLabel.gameObject.transform.localPosition = tempdisplayBoardPos;
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().to = tempdisplayBoardTo;
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().duration = 20 + 1 * (displayBoardLabel.text.Length - 81);
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            displayBoardLabel.gameObject.GetComponent<TweenPosition>().enabled = true;
            Invoke("ShowDisplayBoardMessage", 22 + 1 * (displayBoardLabel.text.Length - 81));
        }
    }
}
