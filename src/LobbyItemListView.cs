/*
 * Builds a wrap-around, horizontally scrolling list of LobbyItem, one per row of Storage's lobby
 * listData, spaced ITEM_INTERVAL apart on a grid inside an NGUI scroll view. Start creates the
 * items, scrolls to the index saved in PlayerPrefs (or the middle one) and rotates items so that
 * entry sits in the middle slot. Each frame, a change in the panel's clip x calls RefreshItems,
 * which turns the clip x into a fractional index. When that index rounds away from centerIndex, it
 * clones the end item onto the opposite end and destroys the original, and indexChangedCounter
 * keeps later clip positions mapping to the right slots. The arrow handlers find the centred item
 * by its scale and send OnClick to its neighbour, wrapping at both ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyItemListView : MonoBehaviour
{
    public enum ItemType
    {
        CarrotBox,
        RaceTrack,
        Event,
    }

    // public field ------------------------------------
	// .......................................................  
	
    [SerializeField]
    protected GameObject _grid;
    
	[SerializeField]
    protected GameObject _goScrollView;
    
	[SerializeField]
    protected GameObject _prefabLobbyItem;
    
    // private field ------------------------------------
	// ......................................................      
    private const string playerPrefsKeyForIndicatingIndex = "LobbyItemListView_IndicatingIndex";

    /// <summary>
    /// Grid distance between neighbouring items, and the divisor that turns panel clip x into an
    /// item index.
    /// </summary>
    private const float ITEM_INTERVAL = 260.0f;

    private List<LobbyItem> items;

    /// <summary>
    /// Row count read in Start; AddItem refuses to grow the list past it.
    /// </summary>
    int nGameItemCount;

    UIScrollView scrollView;
	UIPanel scrollViewPanel;
    
    //center index
    private int centerIndex;
    /// <summary>
    /// Net number of rotations: +1 each time the first item moves to the end, -1 each time the last
    /// moves to the front. FindIndicatingIndexValue subtracts this many intervals from the clip x.
    /// </summary>
    private int indexChangedCounter;

	/// <summary>
	/// Clip x seen on the last refresh; Update refreshes only when the panel's x differs from it.
	/// </summary>
	private float oldPosition;
	
	void Awake()
    {
        items = new List<LobbyItem>();
        scrollView = _goScrollView.GetComponent<UIScrollView>();
        scrollViewPanel = _goScrollView.GetComponent<UIPanel>();
        // Seeded from the current clip, so the first Update does nothing unless the panel has
        // already moved.
        oldPosition = scrollViewPanel.finalClipRegion.x;
        
 	}

    void Start()
    {
        nGameItemCount = Singleton<Storage>.Inst.Lobby.listData.size;

        for (int i = 0; i < nGameItemCount; ++i)
        {
            // The row index is cast to ItemType, so rows 0, 1 and 2 become CarrotBox, RaceTrack
            // and Event; later rows get unnamed enum values.
            AddItem(i, (ItemType)i);
        }

        // Middle slot via Mathf.RoundToInt, which rounds halves to even: 5 items give 2, 4 items
        // give RoundToInt(1.5) = 2, and 6 items give RoundToInt(2.5) = 2.
        centerIndex = Mathf.RoundToInt((items.Count - 1) / 2.0f);
        centerIndex = Mathf.RoundToInt((items.Count - 1) / 2.0f);

        // -1 means PlayerPrefs holds no saved index, and the middle slot is used.
        int nCurrentIndex = LoadIndicatingIndex();
        if (nCurrentIndex == -1)
        {
            nCurrentIndex = centerIndex;
        }

        ChangeIndicatingIndex(nCurrentIndex);

        // Each silent RefreshItems call rotates at most one item, so this repeats |centerIndex -
        // nCurrentIndex| times to bring the restored entry into the middle slot. With 5 items,
        // centre 2 and saved 4, it runs twice.
        for (int i = nCurrentIndex < 0 ? 0 : Mathf.Abs(centerIndex - nCurrentIndex); i > 0 ; --i)
        {
            RefreshItems(true);
        }
    }

    void Update()
    {
		// Exact float comparison, so any movement of the clip, however small, refreshes every
		// item.
		if(oldPosition != scrollViewPanel.finalClipRegion.x)
		{
			//when character selecting by UIPanel scroll, it cause change the value of panel.finalclipregion.x.
            OnDragChanged();
			oldPosition = scrollViewPanel.finalClipRegion.x;
		}
    }

    public void OnClickLeftArrow()
    {
        int currentItemIdx = CurrentSelItem();

        int nGoalIndex = 0;
        // Wraps from the first slot to the last; CurrentSelItem also returns 0 when no item is
        // centred.
        if ( currentItemIdx == 0)
        {
            nGoalIndex = items.Count-1;
        }
        else
        {
            nGoalIndex = currentItemIdx-1;
        }

        // This method only picks the target item; whatever component on that item handles the
        // OnClick message does the actual moving.
        items[nGoalIndex].gameObject.SendMessage("OnClick");;
    }

    public void OnClickRightArrow()
    {
        int currentItemIdx = CurrentSelItem();

        int nGoalIndex = 0;
        if ( currentItemIdx == items.Count-1)
        {
            nGoalIndex = 0;
        }
        else
        {
            nGoalIndex = currentItemIdx+1;
        }

        items[nGoalIndex].gameObject.SendMessage("OnClick");;
    }

    /// <summary>
    /// Returns the first item whose scale lies in (0.8, 1]; given RefreshSize, that means within
    /// 0.75 of a slot from the indicated value.
    /// </summary>
    private int CurrentSelItem()
    {
        int currentItemIdx = 0;
        for ( int i = 0 ; i < items.Count ; ++i)
        {
            if ( IsItemInCenter( items[i] ) )
            {
                currentItemIdx = i;
                break;
            }            
        }

        return currentItemIdx;
    }
    
	private void OnDragChanged()
    {
        RefreshItems();
    }

    private int LoadIndicatingIndex()
    {
        if (PlayerPrefs.HasKey(playerPrefsKeyForIndicatingIndex))
        {
            return PlayerPrefs.GetInt(playerPrefsKeyForIndicatingIndex);
        }
        else
        {
            return -1;
        }
    }

    private void SaveIndicatingIndex(int index)
    {
        PlayerPrefs.SetInt(playerPrefsKeyForIndicatingIndex, index);
    }

    private void RefreshItems(bool dontPlayEff = false)
    {
        float indicatingIndexValue = FindIndicatingIndexValue();
        
        // Adding 0.5 and truncating rounds halves up for non-negative values, e.g. 2.6 gives 3 and
        // 2.4 gives 2.
        int indicatingIndex = (int)(indicatingIndexValue + 0.5f);
        if (centerIndex != indicatingIndex)
        {
            // Left of centre: the last item is cloned in front of the first. Every slot then
            // shifts up by one, so the value gains 1 and the counter loses 1, keeping
            // FindIndicatingIndexValue consistent on later frames. The other branch mirrors this.
            if (indicatingIndex < centerIndex)
            {
                ++indicatingIndexValue;

                --indexChangedCounter;

                AddMirrorItem(items.Count - 1, MirrorType.Before);
                // Unity defers Destroy to the end of the frame, but RemoveAt drops the item from
                // the list at once, so the item count stays the same.
                Destroy(items[items.Count - 1].gameObject);
                items.RemoveAt(items.Count - 1);
            }
            else
            {
                --indicatingIndexValue;

                ++indexChangedCounter;

                AddMirrorItem(0, MirrorType.After);
                Destroy(items[0].gameObject);
                items.RemoveAt(0);
            }

            // Start passes true, which skips the change hook and the menu sound during the initial
            // rotation.
            if ( !dontPlayEff )
            {
                IndicationgItemChanged();
                MonoSingleton<SoundManager>.Inst.PlayEffect (COMMON_EFFECT_LIST.EFFECTMENU);
            }
        }

        // Every item, including a fresh clone, is refreshed with its distance from the updated
        // fractional index.
        for ( int i = items.Count , j = 0 ; j < i ; ++j )
        {
            int index = j;
            float fDistance = indicatingIndexValue - index;
            LobbyItem item = items[j];
            item.Refresh( fDistance );
        }
    }

    private void IndicationgItemChanged()
    {
    }

    // GameObject Setting no back and forward
    private void AddItem(int index, ItemType type)
    {
        // Logs and creates nothing once the list already holds one item per row.
        if (items.Count >= nGameItemCount)
        {      
            Debug.LogError("LobbyListView is Full");
            return;
        }

        var item = Instantiate(_prefabLobbyItem) as GameObject;

        item.transform.parent = _grid.transform;
        // The item's x is its list position times the interval, e.g. the third item sits at 520.
        item.transform.localPosition = new Vector3( Get_Center_Position(items.Count), 0, 0);
        // Starts invisible at zero scale until the first Refresh sets its size.
        item.transform.localScale = Vector3.zero;
        item.name = "LobbyItem";

        var lobbyItem = item.GetComponent<LobbyItem>();
        lobbyItem.SetItemInfo(index, this, type);
        items.Add(lobbyItem);
    }

    private enum MirrorType
    {
        Before,
        After,
    }
    /// <summary>
    /// Clones items[baseIndex] one interval beyond the current front (Before) or back (After). It
    /// re-runs SetItemInfo with the same row and type so the copy shows the same data, then inserts
    /// it at index 0 or at the end.
    /// </summary>
    private void AddMirrorItem(int baseIndex, MirrorType type)
    {
        LobbyItem orgItem = items[baseIndex];
        var item = Instantiate(orgItem.gameObject) as GameObject;

        item.transform.parent = _grid.transform;
        float x = GetMirrorItemXPos(type);
        item.transform.localPosition = new Vector3(x, 0, 0);
        item.name = "LobbyItem";

        var lobbyItem = item.GetComponent<LobbyItem>();
        lobbyItem.SetItemInfo(orgItem._index, this, orgItem.GetItemType());
        int insertedIndex = GetMirrorItemIndex( type );
        items.Insert(insertedIndex, lobbyItem);
    }

    private float GetMirrorItemXPos( MirrorType type )
    {
        if ( type == MirrorType.Before )
        {
            return items[0].transform.localPosition.x - ITEM_INTERVAL;
        }
        else
        {
            return items[items.Count-1].transform.localPosition.x + ITEM_INTERVAL;
        }
    }

    private int GetMirrorItemIndex(MirrorType type)
    {
        if (type == MirrorType.Before)
        {
            return 0;
        }
        else
        {
            return items.Count;
        }
    }

    /// <summary>
    /// True only for a uniform scale greater than 0.8 and at most 1.0.
    /// </summary>
    private bool IsItemInCenter( LobbyItem item )
    {
        if( 0.8f < item.gameObject.transform.localScale.x )
        {
            if( 1.0f >= item.gameObject.transform.localScale.x )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rounds the raw clip x to an index without subtracting indexChangedCounter;
    /// ChangeIndicatingIndex uses it.
    /// </summary>
    private int FindIndicatingIndex()
    {
		float x = scrollViewPanel.finalClipRegion.x;
        return Mathf.RoundToInt ( x / ITEM_INTERVAL );
    }

    private float FindIndicatingIndexValue()
    {
		// E.g. clip x 780 with a counter of 1 gives (780 - 260) / 260 = 2.0.
		float fPosition = scrollViewPanel.finalClipRegion.x - indexChangedCounter * ITEM_INTERVAL;
        return fPosition / ITEM_INTERVAL;
    }
    
	
    private void ChangeIndicatingIndex( int nIndexToGo )
    {
        // Logs both messages and leaves the scroll where it is for a negative index or one above
        // items.Count.
        if ( nIndexToGo < 0 || nIndexToGo > items.Count )
        {
            Debug.LogError ( "nIndexToGo is invalid" );
            Debug.LogError ( "nIndexToGo : " + nIndexToGo );
            return;
        }

        // 현재 진행중인 모션에 문제가 발생한다면 이곳이 원인입니다.
        int nCurrentIndex = FindIndicatingIndex();
        // E.g. going from index 1 to index 3 gives 2 slots, an offset of 520, and MoveRelative
        // moves the content by -520.
        int nDistanceToGo = nIndexToGo - nCurrentIndex;
        float fOffsetToGo = nDistanceToGo * ITEM_INTERVAL;
        scrollView.MoveRelative( new Vector3( -fOffsetToGo, 0.0f, 0.0f ) );
    }

    private float Get_Center_Position(int nPosition)
    {
        return nPosition*ITEM_INTERVAL;
    }
}
