using UnityEngine;

/// <summary>
/// Inspector references to lobby event popups; two fields share the PopupEvent type.
/// </summary>
public class LobbyPopupList : MonoBehaviour 
{
    public PopupAttendEventCtrl  _popupAttendEvent;
    public PopupEvent             _popupTimeonlineEvent;
    public PopupEvent             _popupInviteFriendEvent;

    public ImageURLEventPopup     _popupImageURLEvent;

    public RookieZonePopup          _popupRookieZone;

}
