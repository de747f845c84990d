/*
 * Reports whether the chat view is shown, and forwards channel-change messages to the Chatting
 * component on _chatting.
 */
using UnityEngine;

public class PanelChat : MonoBehaviour
{
	[SerializeField]
	protected GameObject _chatting = null;

    void OnEnable()
    {
        
    }

    public bool IsShowChatting()
    {
        // This uses activeSelf on both objects, so an inactive ancestor further up does not make
        // it false.
        return _chatting.gameObject.activeSelf && gameObject.activeSelf;
    }

	public void ShowChangChatChannel()
	{
		_chatting.GetComponent<Chatting>().MsgChangeChatChannel();
	}
}
