/*
 * Shows and hides the chat notification through the ChattingNoti it holds. ShowChattingNoti
 * activates the outer _goChattingNoti before forwarding, since ChattingNoti itself toggles only
 * its own object. FirstChattingNoti briefly activates the notification with its message moved to y
 * 3000. One second later it hides the notification and returns the message to the origin.
 */
using UnityEngine;
using System.Collections;

public class PanelChattingNoti : MonoBehaviour
{
    [SerializeField]
    private GameObject _goChattingNoti = null;
	[SerializeField]
	protected ChattingNoti _chattingNoti;

	public void FirstChattingNoti()
	{
		_chattingNoti.GetChatMsgObject().transform.localPosition = new Vector3(0, 3000, 0);
		_chattingNoti.gameObject.SetActive(true);
		gameObject.SetActive(true);

		HorseRace_ChatMsgInfo tempChatMsgInfo = new HorseRace_ChatMsgInfo();
		tempChatMsgInfo.nChatType = 3;
		tempChatMsgInfo.strChatMsg = MonoSingleton<Global>.Inst.GetLocalizationValue("LoadingScene_Msg");
		StartCoroutine(FirstChatNoti());
	}

	IEnumerator FirstChatNoti()
	{
		yield return new WaitForSeconds(1.0f);
		gameObject.SetActive(false);
		_chattingNoti.gameObject.SetActive(false);
		_chattingNoti.GetChatMsgObject().transform.localPosition = new Vector3(0, 0, 0);
		yield return null;
	}
	
    // 채팅 내역 표시
    public void ShowChattingNoti(HorseRace_ChatMsgInfo chatMsgInfo)
    {
        _goChattingNoti.SetActive(true);
        _chattingNoti.ShowChattingNoti(chatMsgInfo);
    }
    // 채팅 내역 표시
    public void ShowChattingNoti(string strMsg)
    {
        _goChattingNoti.SetActive(true);
        _chattingNoti.ShowChattingNoti(strMsg);
    }

    // 채팅 알림 숨김
    public void HideChattingNoti()
    {
        // Only the outer object is switched off, and the ChattingNoti object keeps its own active
        // state.
        _goChattingNoti.SetActive(false);
    }
}
