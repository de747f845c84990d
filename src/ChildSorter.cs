/*
 * Keeps a row of bet-history units under this object and lays them out horizontally 87 units
 * apart. A new bet first tries to update an existing unit. Failing that, it fills the last empty
 * placeholder (type BT_MAX), or else pads with placeholders so that the new unit completes a group
 * of three. The list is then sorted and repositioned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChildSorter : MonoBehaviour
{
    List<BetHistoryUnitCtrl> mChildren = new List<BetHistoryUnitCtrl>();

    string strBetHistoryUnitPrefabPath = "Prefabs/Betting/ObjBetHistory";
    private Vector3 vecStartPos = new Vector3(-87.0f, 0.0f, 0.0f);
    private Vector3 vecPosGap = new Vector3(87.0f, 0.0f, 0.0f);

    /// <summary>
    /// Orders units by object name, and on equal names by bet count in descending order.
    /// </summary>
    public static int SortByName( BetHistoryUnitCtrl a, BetHistoryUnitCtrl b )
    {
        int nReturnValue = string.Compare( a.transform.name, b.transform.name );
        if( nReturnValue != 0 ) 
        {
            return nReturnValue;
        }

        if( a.BetCount > b.BetCount ) 
        {
            return -1;
        }
        else
        {
            if( a.BetCount == b.BetCount ) 
            {
                return 0;
            }
        }

        return 1;
    }

    public int history_count
    {
        get{
            return mChildren.Count;
        }
    }

    public List<BetHistoryUnitCtrl> children
    {
        get{
            return mChildren;
        }
    }
    
    public void Clear()
    {
        for (int i = 0; i < mChildren.Count; i++)
        {
            Destroy(mChildren[i].gameObject);
        }
        
        mChildren.Clear();
    }
    
    public void ChildRePosition()
    {
        for ( int i = 0; i < children.Count; i++ ) 
        {
            // Positions run -87, 0, 87 for the first three units, continuing in steps of 87.
            children[i].transform.localPosition = vecStartPos + vecPosGap * i;
        }
    }

    void Start()
    {
        ChildRePosition();
    }

    public void AddBettingHistoryUnit(ENUM_BETTING_TYPE eType, int nBetTicketCount, int nHorseNo1, int nHorseNo2)
    {
        if(IsUpdateBetHistory(eType, nBetTicketCount, nHorseNo1, nHorseNo2) == false)
        {
            if(children.Count > 0 && children[mChildren.Count-1].BetType == ENUM_BETTING_TYPE.BT_MAX)
            {
                mChildren[mChildren.Count - 1].Init(eType, nBetTicketCount, nHorseNo1, nHorseNo2);
            }
            else
            {
                // Pads before adding: from 0 units it adds two placeholders and then the new unit
                // (3 in all), and from 3 units it adds two more (6 in all).
                for ( int i = children.Count; (i + 1) % 3 != 0; i++ ) 
                {

                    GameObject go = Instantiate(Resources.Load(strBetHistoryUnitPrefabPath, typeof(GameObject))) as GameObject;
                    go.transform.parent = transform;
                    go.transform.localScale = Vector3.one;
                    go.GetComponent<BetHistoryUnitCtrl>().Init(ENUM_BETTING_TYPE.BT_MAX, 0, 0, 0);

                    AddChildToMChild(go);
                }
                GameObject newGo = Instantiate(Resources.Load(strBetHistoryUnitPrefabPath, typeof(GameObject))) as GameObject;
                newGo.transform.parent = transform;
                newGo.transform.localScale = Vector3.one;
                
                newGo.GetComponent<BetHistoryUnitCtrl>().Init(eType, nBetTicketCount, nHorseNo1, nHorseNo2);

                AddChildToMChild(newGo);
            }

            mChildren.Sort( SortByName );
        }
        ChildRePosition();
    }

    void AddChildToMChild(GameObject gameObject)
    {
        BetHistoryUnitCtrl child = gameObject.GetComponent<BetHistoryUnitCtrl>();
        // Only active units are added to the list, so an inactive instance is neither positioned
        // nor counted.
        if(child && child.gameObject &&  NGUITools.GetActive(child.gameObject))
            mChildren.Add(child);
    }

    /// <summary>
    /// Stops at the first unit whose UpdateBetCount accepts the bet, so at most one unit is
    /// updated.
    /// </summary>
    public bool IsUpdateBetHistory(ENUM_BETTING_TYPE eType, int nBetTicketCount, int nHorse1, int nHorse2)
    {
        for ( int i = 0; i < mChildren.Count; i++ ) 
        {
            if(mChildren[i].UpdateBetCount(eType, nBetTicketCount, nHorse1, nHorse2))
                return true;
        }

        return false;
    }
}
