/*
 * Switches a set of objects on or off together, or shows just one of them chosen from the race
 * cycle.
 */
using UnityEngine;

public class VeriationObject : MonoBehaviour {

    [SerializeField]
    private GameObject[] objects;
    
    public void SetView(bool bView)
    {
        for(int i=0; i<objects.Length; i++)
        {
            objects[i].SetActive(bView);
        }        
    }

    public void SetCurRaceObj()
    {
        int cycle = 0;

        // Example: total cycle 7 with current cycle 3 gives 1, which is then wrapped by
        // objects.Length. A current cycle of 0 skips the division and picks index 0. Null entries
        // are skipped here but not in SetView.
        if (Global.Inst.RaceInfo.GetCurrentRaceCycle() != 0)
        {
            cycle = Global.Inst.RaceInfo.GetTotalRaceCycle() % Global.Inst.RaceInfo.GetCurrentRaceCycle();
        }

        cycle = cycle % objects.Length;

        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i] == null)
                continue;

            objects[i].SetActive(i == cycle ? true : false);
        }
    }
}
