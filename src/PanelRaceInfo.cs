/*
 * Shows or hides the panel together with its RaceInfo child, and refreshes the info whenever it is
 * shown.
 */
using UnityEngine;

public class PanelRaceInfo : MonoBehaviour {

    public RaceInfo _raceInfo;
    
    public void ShowRaceInfo(bool bShow)
    {
        gameObject.SetActive(bShow);

        _raceInfo.gameObject.SetActive(bShow);
        if (bShow)
        {
            _raceInfo.UpdateRaceInfo();
        }
    }

    public bool IsShowRaceInfo()
    {
        // Reports the child's own active flag, not the panel's.
        return _raceInfo.gameObject.activeSelf;
    }
}
