/*
 * Hides the target betting info object when new race info arrives and shows it when the race
 * starts, and listens only while enabled. Delegates are added only when the user is logged in, but
 * removed whenever the global instance exists.
 */
using UnityEngine;

public class PanelMyBetingInfoWnd : MonoBehaviour
{
	public GameObject _myBettingInfoWnd;

	void OnEnable()
	{
		if ( Global.Inst.IsLogined() )
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo);
			Global.Inst.AddDelegate(UPDATE_TYPE.RaceStart, UpdateRaceStart);
		}
	}

	void OnDisable()
	{
		if ( Global.GetInstance() )
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.NewRaceInfo, UpdateNewRaceInfo);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.RaceStart, UpdateRaceStart);
		}
	}

	public void UpdateNewRaceInfo()
	{
		ShowMyBettingInfoWnd(false);
	}

	public void UpdateRaceStart()
	{
		ShowMyBettingInfoWnd(true);
	}

	public void ShowMyBettingInfoWnd (bool bShow) 
	{
		_myBettingInfoWnd.SetActive(bShow);
	}
}
