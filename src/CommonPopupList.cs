/*
 * Scene component holding inspector references to shared popups. The two static helpers find an
 * instance with FindObjectOfType and show or hide the sale-pack popups. Showing depends on a
 * one-shot flag in GlobalData, which is cleared only when the popup reports that it actually
 * appeared.
 */
using UnityEngine;

public class CommonPopupList : MonoBehaviour 
{
    public PopupNewMessage          _popupNewMessage;
    public PopupFriendList          _popupFriendList;
    public PopupFriendInfo          _popupFriendInfo1;
    public PopupFriendInfo          _popupFriendInfo2;
    public PopupTypeDirectly        _popupTypeDirectly;
    public PopupClubK               _popupClubK;
    public PopupSetting             _popupSetting;
    public PopupGiftFriendList      _popupGiftFriendList;
    public PopupLackOfGoods         _popupLackOfGoods;
    public PopupSale1Pack            _popupSale1Pack;
    public PopupSale3Pack            _popupSale3Pack;
    public PopupSelectWorld         _popupSelectWorld;
    public RookieCompletePopup      _popupRookieComplete;
    public RookieAllCompletePopup   _popupRookieAllComplete;
    public PopupTutorialStart       _popupTutorialStart;

    public static void ShowPopupSale1Pack(bool show)
    {
        // The scene is searched on every call. If no active instance exists, the call is silently
        // ignored.
        CommonPopupList popupList = FindObjectOfType<CommonPopupList>();
        if (null != popupList)
        {
            if (show)
            {
                // If ShowPopup returns false, the flag stays set, so a later call tries again.
                // Once it returns true, further show requests do nothing until the flag is set
                // again elsewhere.
                if(Singleton<GlobalData>.Inst.m_allinShowPopupItem1Pack)
                {
                    bool b = popupList._popupSale1Pack.ShowPopup();
                    if(true == b)
                        Singleton<GlobalData>.Inst.m_allinShowPopupItem1Pack = false;
                }
            }
            else
            {
                // Hiding ignores the flag entirely.
                popupList._popupSale1Pack.Hide();
            }
        }
    }
    /// <summary>
    /// Works the same as the one-pack helper but uses its own flag, m_allinShowPopupItem3Pack.
    /// </summary>
    public static void ShowPopupSale3Pack(bool show)
    {
        CommonPopupList popupList = FindObjectOfType<CommonPopupList>();
        if (null != popupList)
        {
            if (show)
            {
                if(Singleton<GlobalData>.Inst.m_allinShowPopupItem3Pack)
                {
                    bool b = popupList._popupSale3Pack.ShowPopup();
                    if(true == b)
                        Singleton<GlobalData>.Inst.m_allinShowPopupItem3Pack = false;
                }
            }
            else
            {
                popupList._popupSale3Pack.Hide();
            }
        }
    }
}
