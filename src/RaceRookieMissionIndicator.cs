/*
 * Shows rookie-mission markers in the race track scene. Start registers UpdateRookieMission with
 * Global for RookieMission updates and draws once; OnDestroy removes that delegate. Each refresh
 * destroys the markers made last time, then clones objRookieIndicator under the parent slot whose
 * index matches the indicator's name, using the indicator's local position and scale.
 * SetParentsGameObject rebinds two slots to buttons from BettingMain and redraws.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceRookieMissionIndicator : MonoBehaviour
{
    [SerializeField]
    private GameObject objRookieIndicator;

    [SerializeField]
    private GameObject[] objRookieIndicatorParents;

    /// <summary>
    /// Positions here line up with objRookieIndicatorParents; "bookbetting" sits at 3 and 5, and
    /// the inner loop does not stop on a match, so one such indicator gets a marker under both
    /// parents.
    /// </summary>
    private string[] strRookieIndicaotrName = new string[] { "betting", "quickbetting", "autobetting", "bookbetting", "timebonus","bookbetting" };
    private List<GameObject> lstobjShowRookiePoint = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        // Without a Global instance, nothing is subscribed and no markers are drawn.
        if (null == MonoSingleton<Global>.GetInstance())
            return;
        MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
        UpdateRookieMission();
    }

    void OnDestroy()
    {
        if (null == MonoSingleton<Global>.GetInstance())
            return;
        MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.RookieMission, UpdateRookieMission);
    }

    void UpdateRookieMission()
    {
        SetRookieMissionIndicator();
    }


    public void SetRookieMissionIndicator()
    {
        List<Indicator> lstIndicator = Singleton<RookieMissionManager>.Inst.GetIndicatorList(SCENE.RaceTrackScene);

        // Clearing old markers first keeps repeated refreshes from stacking copies.
        for (int k = 0; k < lstobjShowRookiePoint.Count; k++)
        {
            Destroy(lstobjShowRookiePoint[k]);
        }

        lstobjShowRookiePoint.Clear();

        for (int i = 0; i < lstIndicator.Count; i++)
        {
            for (int j = 0; j < strRookieIndicaotrName.Length; j++)
            {

                if (lstIndicator[i].strName.Equals(strRookieIndicaotrName[j]))
                {
                    // A missing parent only skips this slot, and later names are still checked.
                    // Indexing throws if the array is shorter than the matched position.
                    if (null == objRookieIndicatorParents[j])
                    {

                        Debug.LogWarning(" RaceTrackScen's RookieMissionindicator  Check GameObject Link ");
                    }
                    else
                    {
                        GameObject objIndicator = Instantiate(objRookieIndicator) as GameObject;
                        // Parenting comes first so the position and scale below are relative to
                        // that parent.
                        objIndicator.transform.parent = objRookieIndicatorParents[j].transform;
                        objIndicator.transform.localPosition = lstIndicator[i].veclocal;
                        objIndicator.transform.localScale = lstIndicator[i].vecScale;
                        lstobjShowRookiePoint.Add(objIndicator);
                    }
                }
            }
        }
    }


    public void SetParentsGameObject()
    {

        if (null != BettingMain.Inst)
        {
            
                // Slots 2 and 3 match "autobetting" and "bookbetting".
                objRookieIndicatorParents[2] = BettingMain.Inst.objAutoBetButton;
                objRookieIndicatorParents[3] = BettingMain.Inst.objBookingBetButton;
                SetRookieMissionIndicator();
            
        }
    }

}
