/*
 * Shows exactly one of four cup objects for the race cup type. Any value other than the four
 * listed falls back to the derby cup.
 */
using UnityEngine;

public class RaceTypeBoard : MonoBehaviour {

    public GameObject derbyCup;
    public GameObject kingsCup;
    public GameObject queensCup;
    public GameObject royalCup;

    public void Init(RACECUP_TYPE raceCupType)
    {
        // Each branch sets all four objects, so calling Init again with another type leaves only
        // the new cup visible, whatever was shown before.
        if (raceCupType == RACECUP_TYPE.DerbyCup)
        {
            derbyCup.gameObject.SetActive(true);
            kingsCup.gameObject.SetActive(false);
            queensCup.gameObject.SetActive(false);
            royalCup.gameObject.SetActive(false);
        }
        else if(raceCupType == RACECUP_TYPE.KingsCup)
        {
            derbyCup.gameObject.SetActive(false);
            kingsCup.gameObject.SetActive(true);
            queensCup.gameObject.SetActive(false);
            royalCup.gameObject.SetActive(false);
        }
        else if (raceCupType == RACECUP_TYPE.QueensCup)
        {
            derbyCup.gameObject.SetActive(false);
            kingsCup.gameObject.SetActive(false);
            queensCup.gameObject.SetActive(true);
            royalCup.gameObject.SetActive(false);
        }
        else if(raceCupType == RACECUP_TYPE.RoyalCup)
        {
            derbyCup.gameObject.SetActive(false);
            kingsCup.gameObject.SetActive(false);
            queensCup.gameObject.SetActive(false);
            royalCup.gameObject.SetActive(true);
        }
        else
        {
            derbyCup.gameObject.SetActive(true);
            kingsCup.gameObject.SetActive(false);
            queensCup.gameObject.SetActive(false);
            royalCup.gameObject.SetActive(false);
        }
    }
    
}
