/*
 * Error popup that shows a message and shows exactly one of two buttons, normal or disabled.
 * Pressing OK calls the base Destroy and then quits the application.
 */
using UnityEngine;

public class PopupError : PopupBase {


	[SerializeField]
	private GameObject m_buttonNormal;
	[SerializeField]
	private GameObject m_buttonDisable;
	[SerializeField]
	private UILabel m_labelMessage;
	[SerializeField]
	public UIScrollView m_scroll;

	public void SetMessage(string strMsg)
	{
		m_labelMessage.text = strMsg;
	}
	public void OnOKBtnClicked()
	{
		Destroy();
		Application.Quit();
	}

	public void SetButtonEnable(bool enable)
	{
		m_buttonNormal.SetActive(enable);
		m_buttonDisable.SetActive(!enable);
	}
}
