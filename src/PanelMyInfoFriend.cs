/*
 * Switches one panel between a my-info view and a friend-info view, with a friend tutorial
 * alongside. The Show methods activate the panel and one view while deactivating the other, and
 * hiding deactivates the panel with that view; the Prev handlers just hide. The IsShow queries
 * read activeSelf, each object's own flag, and most also require the panel itself to be active.
 */
using UnityEngine;

public class PanelMyInfoFriend : MonoBehaviour
{
    [SerializeField]
    protected GameObject _myInfo;
    [SerializeField]
    protected GameObject _friendInfo;
    [SerializeField]
    protected FriendTutorial _friendTutorial;

    public bool IsShowMyInfoFriendInfo()
    {
        if( _myInfo.activeSelf || _friendInfo.activeSelf || _friendTutorial.gameObject.activeSelf)
        {
            if (gameObject.activeSelf)
            {
                return true;
            }                
        } 

        return false;
    }

    public bool IsShowMyInfo()
    {
        if(gameObject.activeSelf && _myInfo.activeSelf)
            return true;

        return false;
    }

    public bool IsShowFriendInfo()
    {
        if (gameObject.activeSelf && _friendInfo.activeSelf)
            return true;

        return false;
    }

    /// <summary>
    /// Unlike the view queries, this ignores whether the panel itself is active.
    /// </summary>
    public bool IsShowFriendTutorial()
    {
        return _friendTutorial.gameObject.activeSelf;
    }

    /// <summary>
    /// True only when the friend view is active and its FriendInfo's _accept object is active; the
    /// panel's own flag is not checked.
    /// </summary>
    public bool IsShowFriendInfoAcceptList()
    {
        if (_friendInfo.activeSelf)
        { if (_friendInfo.GetComponent<FriendInfo>()._accept.activeSelf)
            { return true;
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

    public void ShowMyInfo(bool bShow)
    {
        if (bShow)
        {
            gameObject.SetActive(true);
            _myInfo.SetActive(true);

            _friendInfo.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
            _myInfo.SetActive(false);
        }
    }

    public void ShowFriendInfo(bool bShow)
    {
        if (bShow)
        {
            gameObject.SetActive(true);
            _friendInfo.SetActive(true);

            _myInfo.SetActive(false);
        }
        else
        {
            _friendInfo.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    public void ShowFriendInfoRecommend(bool bShow)
    {
        if (bShow)
        {
            gameObject.SetActive(true);
            _friendInfo.SetActive(true);

            _myInfo.SetActive(false);

            // The friend view is activated before ShowRecommendFriend is called on its FriendInfo.
            _friendInfo.GetComponent<FriendInfo>().ShowRecommendFriend();
        }
        else
        {
            gameObject.SetActive(false);
            _friendInfo.SetActive(false);
        }
    }

    public void OnClickFriendPrev()
    {
        ShowFriendInfo(false);
    }

    public void OnClickMyInfoPrev()
    {
        ShowMyInfo(false);
    }
}
