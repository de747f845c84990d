/*
 * Reports which parts of the friend panel are showing and switches the friend-info view and the
 * tutorial. The panel and its _friendInfo child are shown or hidden together. The accept-list
 * check reads the _accept object of the child's FriendInfo component.
 */
using UnityEngine;

public class PanelFriendInfo : MonoBehaviour
{
	[SerializeField]
	protected GameObject _friendInfo;

    [SerializeField]
    protected FriendTutorial _friendTutorial;

    public bool IsShowFriendInfo()
    {
	    // activeSelf ignores parent objects, so this is true only when both this panel and the
	    // child are active themselves.
	    return this.gameObject.activeSelf && _friendInfo.activeSelf;
    }

    public bool IsShowFriendTutorial()
    {
        return _friendTutorial.gameObject.activeSelf;
    }

    public bool IsShowFriendInfoAcceptList()
    {
        // This returns false whenever the info child is inactive, whatever the state of _accept.
        if (_friendInfo.activeSelf)
        {
			FriendInfo friendInfo = _friendInfo.GetComponent<FriendInfo>();
            if (friendInfo._accept.activeSelf)
            {
                return true;
            }

            return false;
        }

        return false;
    }

    public void ShowFriendTutorial()
    {
        _friendTutorial.ShowFriendTutorial();
    }

    public void HideFriendTutorial()
    {
        _friendTutorial.HideFriendTutorial();
    }

    public void ShowFriendInfoRecommend(bool bShow)
    {
        if(bShow == true)
        {
            this.gameObject.SetActive(true);
            _friendInfo.SetActive(true);
            // This is called after both objects are activated, so FriendInfo acts on an active
            // hierarchy.
            _friendInfo.GetComponent<FriendInfo>().ShowRecommendFriend();
        }
        else
        {
            this.gameObject.SetActive(false);
            _friendInfo.SetActive(false);
        }
    }
}
