/*
 * Keeps the list of drawn items, newest first, capped at 50, and passes it to the infinite list
 * populator. A background sprite shows only while the list holds 4 or fewer entries.
 */
using System.Collections;
using UnityEngine;

public class DrawnItemListView : MonoBehaviour {

    ////////////////////////////////////////////////////////
    // Const Fields
    const int MAX_ITEM_COUNT = 50;
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // Serialize Fields
    [SerializeField]
    DerbyInfiniteListPopulator _DerbyInfiniteListPopulator;

    [SerializeField]
    private UISprite _SpriteListBG;
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // Private Members
    ArrayList _arrData = new ArrayList();
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // This Class's Methods
    public void SetData( ArrayList arrData )
    {
        // Keeps at most 50 entries, e.g. 80 in gives the first 80 trimmed to 50; the populator
        // gets the trimmed list.
        _arrData = arrData.GetRange(0, Mathf.Min(MAX_ITEM_COUNT, arrData.Count));
        // GetRange returns a new ArrayList, so later inserts change this copy and not the caller's
        // list.
        _DerbyInfiniteListPopulator.InitTableView(_arrData);

        // The background shows only for short lists, e.g. 4 entries shows it and 5 hides it.
        if(_arrData.Count > 4)
            _SpriteListBG.enabled = false;
        else
            _SpriteListBG.enabled = true;
    }

    public void InsertDataIntoTop( object objData )
    {
        // The first entry rebuilds the table through SetData, so it plays no new-item effect.
        if (_arrData.Count == 0)
        {
            _arrData.Add(objData);
            SetData(_arrData);
        }
        else
        {
            _arrData.Insert(0, objData);

            // After an insert into a full list of 50 the count is 51, so one entry is removed from
            // index 50.
            if (_arrData.Count > MAX_ITEM_COUNT)
                _arrData.RemoveRange(MAX_ITEM_COUNT, _arrData.Count - MAX_ITEM_COUNT);

            GameObject newItem = _DerbyInfiniteListPopulator.InsertItemIntoTop(objData, 0, MAX_ITEM_COUNT);
            // Only entries added this way, to a non-empty list, play the new-item animation.
            newItem.GetComponent<DrawnItemBehavior>().ShowNewEffect();
        }

        if (_arrData.Count > 4)
            _SpriteListBG.enabled = false;
        else
            _SpriteListBG.enabled = true;
    }
    ////////////////////////////////////////////////////////
}
