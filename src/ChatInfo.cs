/*
 * Runs the chat panel: it shows whether chat is usable, keeps the input's key binding switched on,
 * and pages whichever list is visible. Start reads the channel-join state once from GlobalData and
 * hooks the input's change event. ScrollUp and ScrollDown both act on the chat scroll bar while
 * the chatting view is active and on the online-user scroll bar otherwise.
 */
using UnityEngine;

using System;

public class ChatInfo : MonoBehaviour 
{
    public UIPopupList _popupListChangingChannel;
    public UITextList _textListChat;
    public GameObject _chatInput;
    public GameObject _rejectChatMsg;
    public UserList _userList;
    public UILabel _labelNoChatMsg;
    public GameObject _goChatDisable;
    public UIButton _btnChangeChatChannel;
    public GameObject _chatting;

    public UIScrollBar _chatScrollBar;
    public GameObject _onlineUser;
    public UIScrollBar _onlineUserScrollBar;

    public GameObject _btnEnter;

    void Start() 
    {
        // Join state is read only here, so the overlay and button do not update if the state
        // changes while the panel is alive.
        if (!Singleton<GlobalData>.Inst.IsJoinedChatChannel())
        {
            _goChatDisable.SetActive(true);
            _btnChangeChatChannel.isEnabled = false;
        }
        else
        {
            _goChatDisable.SetActive(false);
            _btnChangeChatChannel.isEnabled = true;
        }    

        // The delegate is bound by method name, so renaming OnEditChange silently breaks the hook.
        // After this, every edit of the input re-enables its key binding.
        EventDelegate evtChatInputChange = new EventDelegate();
        evtChatInputChange.target = this;
        evtChatInputChange.methodName = "OnEditChange";
        _chatInput.GetComponent<UIInput>().onChange.Add(evtChatInputChange);
    }

    public void OnEditChange()      // 채팅 입력 상태 변경시
    {
        KeyBindEnable(true);
    }

    public void KeyBindEnable(bool bEnable)
    {
        _chatInput.GetComponent<UIKeyBinding>().enabled = bEnable;
    }

    public void SetReceiveChatOption(bool bReceiveChat)
    {
    }

    public void OnNotiChannelSelect()
    {
        if (UIPopupList.current != null)
        {
            string channelStr = UIPopupList.current.value;
            channelStr = channelStr.Replace("채널", string.Empty);
            channelStr = channelStr.Replace("●", string.Empty);
            channelStr = channelStr.Replace("[-]", string.Empty);
            for (int i = 0; i < (int)CHAT_CHANNEL_STATE.MAX_CNT; i++)
            {
                string stateStr = Defines.strChatChannelState[i];
                channelStr = channelStr.Replace(stateStr, string.Empty);

                string colorStr = Defines.strChatChannelStateColor[i];
                channelStr = channelStr.Replace(colorStr, string.Empty);

                if (Defines.strChatChannelStateIcon[i] != string.Empty)
                {
                    string iconStr = Defines.strChatChannelStateIcon[i];
                    channelStr = channelStr.Replace(iconStr, string.Empty);
                }
            }

            channelStr = channelStr.Replace("[9F9F9F]", string.Empty);

            channelStr = channelStr.Trim();
        }
    }

	public void ScrollUp()
	{
		UIScrollBar scrollBar;
		if( _chatting.activeSelf )
		{
			scrollBar = _chatScrollBar;
		}
		else
		{
			scrollBar = _onlineUserScrollBar;
		}

		// A bar size of 1 means the whole content fits in view, so the scroll is simply reset to
		// the top.
		if( scrollBar.barSize == 1.0f )
		{
			scrollBar.value = 0.0f;
		}
		else
		{
			// Moves up by one bar length, which is one visible page, and clamps at 0. Example:
			// value 0.3 with bar size 0.5 gives -0.2, so it clamps to 0.
			if( scrollBar.value - scrollBar.barSize <= 0.0f )
			{
				scrollBar.value = 0.0f;
			}
			else
			{
				scrollBar.value -= scrollBar.barSize;
			}
		}
	}

	public void ScrollDown()
	{
		UIScrollBar scrollBar;
		if( _chatting.activeSelf )
		{
			scrollBar = _chatScrollBar;
		}
		else
		{
			scrollBar = _onlineUserScrollBar;
		}
		if( scrollBar.barSize == 1.0f )
		{
			scrollBar.value = 0.0f;
		}
		else
		{
			// Moves down one page and clamps at 1. Example: value 0.7 with bar size 0.4 gives 1.1,
			// so it clamps to 1.
			if( scrollBar.value + scrollBar.barSize >= 1.0f )
			{
				scrollBar.value = 1.0f;
			}
			else
			{
				scrollBar.value += scrollBar.barSize;
			}
		}
	}
}
