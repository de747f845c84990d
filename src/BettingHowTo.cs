/*
 * Gives the help buttons one parameterless method per BETTINGHOWTO_TYPE content page, each
 * forwarding to ShowBettingHowToPopup. That method picks the page in the shared popup first and
 * only then shows it, so the popup opens already on the chosen content.
 */
using UnityEngine;

public class BettingHowTo : MonoBehaviour
{
    [SerializeField]
    private BettingHowToPopup _popup;

    /// <summary>
    /// Each wrapper only fixes the content type, so a button can call it without passing an
    /// argument; adding a page means adding both an enum member and a wrapper here.
    /// </summary>
    public void ShowBettingHowToPopup1_1_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_1_1); }
    public void ShowBettingHowToPopup1_2_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_2_1); }
    public void ShowBettingHowToPopup1_2_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_2_2); }
    public void ShowBettingHowToPopup1_2_3() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_2_3); }
    public void ShowBettingHowToPopup1_2_4() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_2_4); }
    public void ShowBettingHowToPopup1_2_5() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_2_5); }
    public void ShowBettingHowToPopup1_2_6() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_2_6); }
    public void ShowBettingHowToPopup1_3_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_3_1); }
    public void ShowBettingHowToPopup1_3_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_3_2); }
    public void ShowBettingHowToPopup1_3_3() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_3_3); }
    public void ShowBettingHowToPopup1_3_4() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_3_4); }
    public void ShowBettingHowToPopup1_4_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_4_1); }
    public void ShowBettingHowToPopup1_4_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_4_2); }
    public void ShowBettingHowToPopup1_5_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_5_1); }
    public void ShowBettingHowToPopup1_5_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_5_2); }
    public void ShowBettingHowToPopup1_5_3() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_5_3); }
    public void ShowBettingHowToPopup1_5_4() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_1_5_4); }
    public void ShowBettingHowToPopup2_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_1); }
    public void ShowBettingHowToPopup2_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_2); }
    public void ShowBettingHowToPopup2_3() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_3); }
    public void ShowBettingHowToPopup2_4() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_4); }
    public void ShowBettingHowToPopup2_5() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_5); }
    public void ShowBettingHowToPopup2_6() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_6); }
    public void ShowBettingHowToPopup2_7() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_2_7); }
	public void ShowBettingHowToPopup3_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_3_1); }
	public void ShowBettingHowToPopup3_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_3_2); }
	public void ShowBettingHowToPopup3_3() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_3_3); }
	public void ShowBettingHowToPopup3_4() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_3_4); }
	public void ShowBettingHowToPopup4_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_4_1); }
	public void ShowBettingHowToPopup4_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_4_2); }
    public void ShowBettingHowToPopup5_1() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_5_1); }
    public void ShowBettingHowToPopup5_2() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_5_2); }
    public void ShowBettingHowToPopup5_3() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_5_3); }
    public void ShowBettingHowToPopup6() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_6); }
    public void ShowBettingHowToPopup7() { ShowBettingHowToPopup(BETTINGHOWTO_TYPE.content_7); }

    public void ShowBettingHowToPopup(BETTINGHOWTO_TYPE type)
    {
        // SetType runs before Show so that the right content object is active and the scroll bar
        // is reset when the popup appears.
        _popup.SetType(type);
        _popup.Show();
    }
}
