/*
 * Runs the friend-invitation event popup. Start and OnEnable both set the network layer, and Start
 * fills the four milestone labels. Clicking a friend row opens a YES/NO confirmation box, and YES
 * calls SendSMS. SendSMS shows a loading indicator, sends the invite text by SMS to the row's
 * m_ExtraField1, sends the server request and schedules InviteTimeOut. When the server answers,
 * Cmd_HorseRace_FriendInvitationEvent_Ans cancels that timeout and hides the indicator. On success
 * it saves the season number for the friend, updates the progress bar, marks the row invited and
 * shows result boxes. _ItemToSendSms is the state these steps share, so it must still point at the
 * clicked row when the answer arrives.
 */
using UnityEngine;

public class InviteFriendEventPopup : PopupBase
{
	/// <summary>
	/// Seconds after SendSMS before InviteTimeOut hides the indicator if no answer has come; the
	/// answer handler cancels this pending call.
	/// </summary>
	private const float INVITE_TIMEOUT = 5.0f;

	#region Attribute
	[SerializeField]
	private UILabel						_LabelPeriod			= null;
	[SerializeField]
	private InviteProgress				_InviteProgress			= null;
	[SerializeField]
	private FriendListView				_FriendListView			= null;
	[SerializeField]
	private EventListView				_EventListView			= null;
	/// <summary>
	/// Row chosen in OnInviteFriendItemClicked; SendSMS reads its phone field, and the answer
	/// handler writes its identifier and invited flag.
	/// </summary>
	private InviteFriendItemBehavior	_ItemToSendSms			= null;
    [SerializeField]
    private UILabel _LabelTenPeople = null;
    [SerializeField]
    private UILabel _LabelTwentyPeople = null;
    [SerializeField]
    private UILabel _LabelThirtyPeople = null;
    [SerializeField]
    private UILabel _LabelFortyPeople = null;
	#endregion Attribute

	#region UnityEvent
	private void Start()
	{
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();


        // Every milestone label uses the same localized format, filled with its own head count:
        // 10, 20, 30 and 40.
        _LabelTenPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 10);
        _LabelTwentyPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 20);
        _LabelThirtyPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 30);
        _LabelFortyPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 40);
		
	}

	#endregion UnityEvent

	#region Virtual
	/// <summary>
	/// Calls SetNetworkLayer on every enable, as well as once in Start.
	/// </summary>
	protected override void OnEnable()
    {
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
    }
	#endregion Virtual

	public void SetPeriodLabel(string strPeriod)
	{
		_LabelPeriod.text = strPeriod;
	}

	public void SetInviteCount(int nCount)
	{
		// A negative count is logged and dropped, so the progress bar stays as it was. Zero or
		// more goes to the InviteProgress setter, which redraws its label, icons and gauge.
		if (nCount < 0)
		{
			Debug.LogError("nCount is smaller than zero!, nCount : " + nCount);
			return;
		}

		_InviteProgress.m_nInviteFriendCount = nCount;
	}

	protected override void OnReceiveEscape()
	{
		// Escape is ignored while the indicator shows, so back cannot leave the popup during a
		// pending request.
		if (GlobalCamera.Inst.IsShowIndicator())
		{
			return;
		}
		_EventListView.OnBackBtnClicked();
	}

	public void OnInviteFriendItemClicked(InviteFriendItemBehavior item)
	{
		_ItemToSendSms = item;

		MsgBox popup = PopupManager.CreateMsgBox();
		popup.SetButtonType(1);
		popup.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Notice"));
		popup.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("InviteFriend_Confirm"));
		popup.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_YES"));
		popup.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_NO"));
		popup.Show();

		// SendSMS runs only when the player presses YES; NO leaves _ItemToSendSms set but sends
		// nothing.
		popup.YESBtnDelegate += SendSMS;
	}

	private void SendSMS()
	{
		GlobalCamera.Inst.ShowIndicator(false, null, 20.0f, GlobalCamera.LoadingType.Default);
		string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("InviteFriend_Content"), "http://invite.example/join");
		MonoSingleton<ExternalFriendManager>.Inst.SendSms((string)_ItemToSendSms.m_data.m_ExtraField1, strMsg);

		// The server request is sent right after the SMS without waiting for it, and the indicator
		// stays up until the answer or the timeout.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_FriendInvitationEvent_Req();
		Invoke("InviteTimeOut", INVITE_TIMEOUT);
	}

	private void InviteTimeOut()
	{
		GlobalCamera.Inst.HideIndicator();
	}

	public void Cmd_HorseRace_FriendInvitationEvent_Ans(XDR.IMessage message)
	{
		// Cancels the queued timeout so it cannot later hide an indicator shown for another
		// request. The indicator is hidden before the error check, so it also clears on failure.
		if (IsInvoking("InviteTimeOut"))
		{
			CancelInvoke("InviteTimeOut");
		}
		GlobalCamera.Inst.HideIndicator();

		Cmd_HorseRace_FriendInvitationEvent_Ans data = (Cmd_HorseRace_FriendInvitationEvent_Ans)message;

		if (data.nErrorCode != 0)
		{
			MonoSingleton<Global>.Inst.ErrorMsgBox(data.GetName(), data.nErrorCode);
			return;
		}

		// Stores the current season number under the key "InviteFriend" plus the friend's
		// identifier.
		string identifier = "InviteFriend" + _ItemToSendSms.m_data.m_strIdentifier;
		PlayerPrefs.SetInt(identifier, Singleton<GlobalData>.Inst.GetSeasonInfo().nSeasonNo);

		// The server's total count drives the progress bar, and setting m_bInvited greys out the
		// row and writes the flag back into its data.
		SetInviteCount(data.nFriendInvitationCount);
		_ItemToSendSms.m_bInvited = true;

		MsgBox popup = PopupManager.CreateMsgBox();
		popup.SetButtonType(0);
		popup.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Notice"));
		popup.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("InviteFriend_Success"));
		popup.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_YES"));
		popup.Show();

		// When the server flags a reward, a second box shows the reward text, formatted with the
		// same invitation count.
		if( data.bRewardOK == true)
		{
			string strRewardMsgs = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("InviteFriend_Reward"), data.nFriendInvitationCount);

			MsgBox popup2 = PopupManager.CreateMsgBox();
			popup2.SetButtonType(0);
			popup2.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Notice"));
			popup2.SetMsg(strRewardMsgs);
			popup2.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_YES"));
			popup2.Show();
		}
	}

    /// <summary>
    /// Drops any queued InviteTimeOut when the popup is disabled, so none stays pending afterwards.
    /// </summary>
    protected override void OnDisable()
    {
        if (IsInvoking("InviteTimeOut"))
        {
            CancelInvoke("InviteTimeOut");
        }
    }
}
