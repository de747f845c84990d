/*
 * Shows GlobalData's search result in this object's ItemFriend as a recommend entry; does nothing
 * when there is no result.
 */
using UnityEngine;

public class ItemSearchFriend : MonoBehaviour
{
    public void SetUserData()
    {
        if (Singleton<GlobalData>.Inst._searchFriendInfo != null)
        {
            gameObject.GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.Recommend, Singleton<GlobalData>.Inst._searchFriendInfo);
        }
    }
}
