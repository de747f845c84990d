/*
 * Title-bar buttons for going back a scene and opening the friend list popup.
 */
using UnityEngine;

public class LobbyTitleMail : MonoBehaviour
{
    public void OnClickPrev()
    {
        Global.Inst.SceneControl.GoToPrevScene();
    }

    public void OnClickNewMessage()
    {
        PopupFriendList.Create().InstantShow();
    }   
}
