/*
 * Runs the chat window frame: tab state, the current channel label and channel-number hint, the
 * emoticon picker, and channel change requests. While logged in it listens for channel-change
 * updates from Global and refreshes the label on each one, and enabling also asks the server for
 * the channel list. A picked emoticon is appended to whichever chat input panel is active, and a
 * typed channel number is sent as a change request in the current category.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class Chatting : MonoBehaviour
{
	[SerializeField]
	private UILabel _labelChattingChannel;

	[SerializeField]
	private UIToggle _tabAll;
	[SerializeField]
	private UIToggle _tabWhisper;
	[SerializeField]
	private UIToggle _tabAnnounce;

	[SerializeField]
	private UIScrollView _scrollView;

	[SerializeField]
	private DropDownListChannel _dropDownListChannel;

	[SerializeField]
	private GameObject _goEmoticonContainer;

	[SerializeField]
	private UIInput _inputChannelNum;
	[SerializeField]
	private UILabel _labelChannelNum;

	[SerializeField]
	private UIInput[] _input;
	[SerializeField]
	private GameObject[] _goChatting;

	void OnEnable()
	{
		if (Global.Inst.IsLogined())
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.ChangeChatChannel, UpdateChangeChannel);

			if (GlobalData.Inst.IsJoinedChatChannel())
			{
				UpdateChangeChannel();
			}
			SendPacketProcessing.Inst.Cmd_HorseRace_ChatChannelList_Req();
		}

		// Allowing none for a moment lets each tab be set directly, so All ends on and Whisper and
		// Announce off each time the window opens.
		_tabAll.optionCanBeNone = true;
		_tabAll.value = true;
		_tabAll.optionCanBeNone = false;

		_tabWhisper.optionCanBeNone = true;
		_tabWhisper.value = false;
		_tabWhisper.optionCanBeNone = false;

		_tabAnnounce.optionCanBeNone = true;
		_tabAnnounce.value = false;
		_tabAnnounce.optionCanBeNone = false;

		// Runs even when not logged in, so the label shows whatever channel values GlobalData
		// holds at that moment.
		UpdateChangeChannel();

		_scrollView.ResetPosition();
		_dropDownListChannel.gameObject.SetActive(false);
	}

	void OnDisable()
	{
		if(Global.GetInstance() != null)
			Global.Inst.RemoveDelegate(UPDATE_TYPE.ChangeChatChannel, UpdateChangeChannel);
	}

	/// <summary>
	/// Shows the category's country code and channel number, then sets the input hint to "(1~N)"
	/// from the first category entry matching the current category, e.g. "(1~5)" for five channels;
	/// with no match the hint is left as it was.
	/// </summary>
	public void UpdateChangeChannel()
	{
		_labelChattingChannel.text = GlobalData.Inst.GetCountryCodeStr(GlobalData.Inst._nChatChannelCategory) + " " + GlobalData.Inst._nCurChatChannelNo;

		for (int i = 0; i < GlobalData.Inst._listChatChannelCategoryInfo.Count; i++)
		{
			if (GlobalData.Inst._listChatChannelCategoryInfo[i].nCategoryNo == GlobalData.Inst._nChatChannelCategory)
			{
				string strDefaultText = string.Format("(1~{0})", GlobalData.Inst._listChatChannelCategoryInfo[i].vecChatChannelList.Count);
				_inputChannelNum.defaultText = strDefaultText;
				break;
			}
		}
	}

	public void MsgChangeChatChannel()
	{
		HorseRace_ChatMsgInfo changeChannelInfo = new HorseRace_ChatMsgInfo();
		changeChannelInfo.nChatType = (byte)ENUM_CHAT_TYPE.CHAT_NOTIFICATION;
		// Format is "<change code>|<country> <channel>", passed to SetChatMsgInfo as a local
		// channel-change line.
		changeChannelInfo.strChatMsg = string.Format("{0}|{1} {2}", (int)eChannelChange.ECC_CHANGED, GlobalData.Inst.GetCountryCodeStr(GlobalData.Inst._nChatChannelCategory), GlobalData.Inst._nCurChatChannelNo);
		GlobalData.Inst.SetChatMsgInfo(changeChannelInfo, true);
	}

	public void OnClickShowEmoticonWnd()
	{
		bool bShow = _goEmoticonContainer.activeSelf == true ? false : true;
		ShowEmoticonContainer(bShow);
	}

	public void ShowEmoticonContainer(bool bShow)
	{
		if (bShow)
		{
			UICamera.selectedObject = _goEmoticonContainer;
		}
		_goEmoticonContainer.SetActive(bShow);
	}

	public void OnClickEmoticon(UISprite sprite)
	{
		string strEmoticonName = sprite.spriteName;

		string strEmoticon = string.Empty;
		// Each row of strChatEmoticon pairs a sprite name in column 0 with the text to insert in
		// column 1; an unknown sprite appends nothing.
		int nEmoticonCnt = Defines.strChatEmoticon.GetLength(0);
		for (int i = 0; i < nEmoticonCnt; i++)
		{
			if(strEmoticonName == Defines.strChatEmoticon[i, 0])
			{
				strEmoticon = Defines.strChatEmoticon[i, 1];
				break;
			}
		}

		// _input and _goChatting are parallel by index, and only the first active panel receives
		// the text.
		for (int i = 0; i < _goChatting.Length; i++)
		{
			if (_goChatting[i].gameObject.activeSelf == true)
			{
				_input[i].value = string.Format("{0}{1}", _input[i].value, strEmoticon);
				break;
			}
		}
		UICamera.selectedObject = _goEmoticonContainer;
	}

	public void OnClickChangeChannelNum()
	{
		string strNum = _labelChannelNum.text;
		// Every non-digit is stripped, so "No.12" parses as 12; empty or overlong text fails
		// TryParse and no request is sent.
		strNum = Regex.Replace(strNum, @"\D", string.Empty);
		int nNum;
		if (!int.TryParse(strNum, out nNum))
			return;

		SendPacketProcessing.Inst.Cmd_HorseRace_ChangeChatChannel_Req(GlobalData.Inst._nChatChannelCategory, nNum);

		_labelChannelNum.text = string.Empty;
		_inputChannelNum.value = string.Empty;
	}

	public void OnCloseChatting()
	{
		Global.Inst.HideQuickMenuWnd(true);
	}
}
