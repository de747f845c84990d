/*
 * Shows the player's carrot count and a friends title with the friend count out of the limit. Both
 * are refreshed on enable after login and on carrot or friend-list updates until disabled.
 */
using UnityEngine;
using XDR;


public class LobbyTitleFriendInfo : MonoBehaviour 
{
    public UILabel _labelTitleMsg;
    public UILabel _labelCarrot;
    
    void OnEnable()
    {
        if (Global.Inst.IsLogined())
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
            Global.Inst.AddDelegate(UPDATE_TYPE.FriendList, UpdateFriendList);
            UpdateCarrot();
            UpdateFriendList();
        }
    }

    void OnDisable()
    {
        if (Global.GetInstance())
        {
            Global.Inst.RemoveDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
            Global.Inst.RemoveDelegate(UPDATE_TYPE.FriendList, UpdateFriendList);
        }
    }

    public void UpdateCarrot()
    {
        _labelCarrot.text = Singleton<GlobalData>.Inst.GetMyCarrot();
    }

    public void UpdateFriendList()
    {
        if (Singleton<GlobalData>.Inst.IsReceiveFriendList())
        {
            // The count and limit are wrapped in NGUI colour markup. With 12 friends and a limit
            // of 50, this reads as the localized title, two spaces, then a coloured "12/50". Until
            // the list arrives, only the title is shown.
            _labelTitleMsg.text = string.Format("{0}  [FCB946]{1}/{2}[-]", Global.Inst.GetLocalizationValue("Friends_Msg"), Singleton<GlobalData>.Inst._vecFriendList.Count, Singleton<GlobalData>.Inst.GetLimitMaxFriendCount());
        }
        else
        {
            _labelTitleMsg.text = string.Format("{0}", Global.Inst.GetLocalizationValue("Friends_Msg"));
        }
    }
}
