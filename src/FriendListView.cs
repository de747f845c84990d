/*
 * Lists external friends for the chosen source (Facebook, Google or contacts) in an infinite list,
 * with friends already invited this season sorted after the rest. Setting _Tab reloads the list
 * unless contacts are loading. Setting _bLoading to true shows the spinner and empties the list.
 * Contacts load in batches of LOADING_COUNT through ExternalFriendManager, whose update event ends
 * loading and refreshes the list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FriendListView : MonoBehaviour
{
    public enum Tab { Facebook, Google, Contact };

    /// <summary>
    /// Number of contacts requested per batch.
    /// </summary>
    private const int LOADING_COUNT = 10;

    [SerializeField]
    private DerbyInfiniteListPopulator _DerbyInfiniteListPopulator;

    [SerializeField]
    private GameObject _goLoading;

    [SerializeField]
    private UILabel _LabelNoFriend;

    [SerializeField]
    private InviteFriendEventPopup _InviteFriendEventPopup;

    [SerializeField]
    private UIPanel _ScrollPannel;

    /// <summary>
    /// True shows the loading object, empties the list and hides the no-friend label. False only
    /// hides the loading object.
    /// </summary>
    private bool _bLoading
    {
        get
        {
            return __bLoading;
        }
        set
        {
            __bLoading = value;
            _goLoading.SetActive(value);
            if(value)
            {
                SetData(new ArrayList());
                _LabelNoFriend.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// While loading, the refresh waits for the contact callback instead of running at once.
    /// </summary>
    private ExternalFriend.Type _Tab
    {
        get
        {
            return __Tab;
        }
        set
        {
            __Tab = value;
            if(!_bLoading)
            {
                UpdateFriend();
            }
        }
    }

    private ArrayList _arrData;

    private bool __bLoading;
    private ExternalFriend.Type __Tab;

    // Use this for initialization
    void Start()
    {
        if (MonoSingleton<Global>.Inst.IsLogined())
        {
            // The update handler is only added when logged in. Removing a handler that was never
            // added does nothing, so OnDestroy is unaffected.
            MonoSingleton<ExternalFriendManager>.Inst.m_OnExternalFriendUpdate += ExternalFriendCallBack;
        }

        // The first contact batch is only requested if contacts were never loaded. This sets
        // _bLoading before _Tab is assigned, so that first assignment does not refresh the list.
        if(!MonoSingleton<ExternalFriendManager>.Inst.IsUpdatedOnce(ExternalFriend.Type.Contact))
        {
            OnMoreContactBtnClicked();
        }

        _Tab = ExternalFriend.Type.Contact;
    }

    void OnDestroy()
    {
        if (MonoSingleton<ExternalFriendManager>.GetInstance() != null)
        {
            MonoSingleton<ExternalFriendManager>.Inst.m_OnExternalFriendUpdate -= ExternalFriendCallBack;
        }
    }

    void ExternalFriendCallBack(ExternalFriend.Type type)
    {
        // Loading ends only on a contact update. Other updates just refresh the current tab.
        if(type == ExternalFriend.Type.Contact && _bLoading)
        {
            _bLoading = false;
        }

        UpdateFriend();
    }

    void UpdateFriend()
    {
        List<ExternalFriend> listExternalFriend = null;
        if (_Tab == ExternalFriend.Type.Facebook)
        {
            listExternalFriend = MonoSingleton<ExternalFriendManager>.Inst.m_listFacebookExternalFriend;
        }
        else if (_Tab == ExternalFriend.Type.Google)
        {
            listExternalFriend = MonoSingleton<ExternalFriendManager>.Inst.m_listGoogleExternalFriend;
        }
        else if (_Tab == ExternalFriend.Type.Contact)
        {
            listExternalFriend = MonoSingleton<ExternalFriendManager>.Inst.m_listContactExternalFriend;
        }

        ArrayList arrSort = new ArrayList();
        foreach(ExternalFriend friend in listExternalFriend)
        {
            // The invited flag is stored as a boxed bool in m_ExtraField2, which CompareClass
            // casts back.
            friend.m_ExtraField2 = CheckAlreadyInvited(friend);
            arrSort.Add(friend);
        }

        // 이미 초대된 친구 Sorting
        arrSort.Sort(new CompareClass());

        // For an empty list SetData is called with the empty list and the no-friend label is shown.
        if(arrSort.Count == 0)
        {
            _LabelNoFriend.gameObject.SetActive(true);
            SetData(arrSort);
        }
        else
        {
            _LabelNoFriend.gameObject.SetActive(false);
            SetData(arrSort);
        }
    }

    bool CheckAlreadyInvited(ExternalFriend friend)
    {
        // The stored int is compared with the current season, so a friend stored at season 4
        // counts as not invited in season 5.
        string strKey = "InviteFriend" + friend.m_strIdentifier;
        if(!PlayerPrefs.HasKey(strKey))
        {
            return false;
        }

        if (PlayerPrefs.GetInt(strKey) < Singleton<GlobalData>.Inst.GetSeasonInfo().nSeasonNo)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Not-invited friends come before invited ones, and each group is ordered by m_strID.
    /// Comparing an invited x with a not-invited y returns 1, so x sorts after y.
    /// </summary>
    public class CompareClass : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            ExternalFriend xTheExternalFriend = (ExternalFriend)x;
            ExternalFriend yTheExternalFriend = (ExternalFriend)y;
            if ((bool)xTheExternalFriend.m_ExtraField2)
            {
                if ((bool)yTheExternalFriend.m_ExtraField2)
                {
                    return xTheExternalFriend.m_strID.CompareTo(yTheExternalFriend.m_strID);
                }
                return 1;
            }
            else
            {
                if ((bool)yTheExternalFriend.m_ExtraField2)
                {
                    return -1;
                }
                return xTheExternalFriend.m_strID.CompareTo(yTheExternalFriend.m_strID);
            }
        }
    }

    void SetData(ArrayList arrData)
    {
        if (arrData == null)
        {
            Debug.LogError("arrData is null");
            return;
        }

        _arrData = arrData;
        List<int> listRows = null;
        // When the device has more contacts than have been loaded, a one-entry row list holding
        // the item count is passed. For example, 10 of 25 loaded gives [10]; otherwise null is
        // passed.
        if (Contacts.GetContactsCount() > MonoSingleton<ExternalFriendManager>.Inst.m_listContactExternalFriend.Count)
        {
            listRows = new List<int>();
            listRows.Add(arrData.Count);
        }
        _DerbyInfiniteListPopulator.InitTableView(_arrData, listRows);
    }

    public void OnFacebookTabClicked(bool bValue)
    {
        // Only a true value, meaning the toggle was switched on, changes the tab.
        if(!bValue)
        {
            return;
        }

        _Tab = ExternalFriend.Type.Facebook;
    }

    public void OnContactTabClicked(bool bValue)
    {
        if (!bValue)
        {
            return;
        }

        _Tab = ExternalFriend.Type.Contact;
    }

    public void OnGoogleTabClicked(bool bValue)
    {
        if (!bValue)
        {
            return;
        }

        _Tab = ExternalFriend.Type.Google;
    }

    public void OnInviteFriendItemClicked(InviteFriendItemBehavior item)
    {
        _InviteFriendEventPopup.OnInviteFriendItemClicked(item);
    }

    public void OnMoreContactBtnClicked()
    {
        // Loading is set first, so the list stays empty with the spinner showing until the contact
        // callback arrives.
        _bLoading = true;
        MonoSingleton<ExternalFriendManager>.Inst.UpdateContactFriend(LOADING_COUNT);
    }

    public void Invalidate()
    {
        _ScrollPannel.Invalidate(true);
    }
}
