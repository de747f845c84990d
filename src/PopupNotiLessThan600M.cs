/*
 * At start, fills two labels with the localized error texts under Client_Err7 and Client_Err8, and
 * its exit button quits the application.
 */
using UnityEngine;


public class PopupNotiLessThan600M : MonoBehaviour
{
	public UILabel m_label1;
	public UILabel m_label3;

	void Start()
	{
		m_label1.text = Global.Inst.GetLocalizationErrorValue("Client_Err7");
		m_label3.text = Global.Inst.GetLocalizationErrorValue("Client_Err8");
	}

	public void OnClickExit()
	{
		Application.Quit();
	}
}
