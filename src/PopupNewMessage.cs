/*
 * Singleton popup for writing a memo to one player. CreateInstantShow creates and shows it and
 * puts the receiver's nickname in the label. OnEnable clears the input each time the popup
 * appears. Sending reads the nickname back from that label, so SetReceiverNick has to run first.
 */
using System;
using UnityEngine;

public class PopupNewMessage : PopupBase
{
	[SerializeField]
	private UILabel _labelReceiverNick;
	[SerializeField]
	private UIInput _inputMsg;
	public PopupNewMessage()
	{
	}
	public static PopupNewMessage Inst
	{
		get
		{
			return PopupNewMessage.s_instance;
		}
	}
	public static PopupNewMessage Create()
	{
		if (null == PopupNewMessage.s_instance)
		{
			PopupNewMessage.s_instance = MibeRel.Instantiate_UIRoot<PopupNewMessage>("Prefabs/Popups/PopupNewMessage");
		}
		else
		{
			CAssert.Test(false, new object[0]);
		}
		return PopupNewMessage.s_instance;
	}
	public static void Destroy()
	{
		if (null != PopupNewMessage.s_instance)
		{
			UnityEngine.Object.Destroy(PopupNewMessage.s_instance.gameObject);
			PopupNewMessage.s_instance = null;
		}
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this == PopupNewMessage.s_instance)
		{
			PopupNewMessage.s_instance = null;
		}
	}
	public static void CreateInstantShow(string nick)
	{
		PopupNewMessage.Create();
		PopupNewMessage.Inst.InstantShow();
		PopupNewMessage.Inst.SetReceiverNick(nick);
	}
	protected override void OnEnable()
	{
		this._inputMsg.value = string.Empty;
	}
	public void SetReceiverNick(string strNick)
	{
		this._labelReceiverNick.text = strNick;
	}
	public void OnClickSend()
	{
		string value = this._inputMsg.value;
		// An empty message shows a localized error and leaves the popup open for editing.
		if (value.Length == 0)
		{
			string localizationErrorValue = MonoSingleton<Global>.Inst.GetLocalizationErrorValue("NoTypingMsg_Err1");
			MonoSingleton<Global>.Inst.ErrorMsgBox(localizationErrorValue);
			return;
		}
		// Issues the memo request, then closes the popup right after the call returns.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Write_Memo_Req(0, this._labelReceiverNick.text, value);
		this.OnClickExit();
	}
	public void OnClickCancel()
	{
		this.OnClickExit();
	}
	public void OnClickExit()
	{
		PopupNewMessage.Destroy();
	}
	protected static PopupNewMessage s_instance = null;
}
