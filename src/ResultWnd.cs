/*
 * Shows and hides the race result panels: the best-winner view, its frame and the wait-for-result
 * panel. ShowResultBestWinner does nothing in the paddock. Otherwise it turns off the race alarm
 * and shows the winner view. When the sim UI exists, it also hides the track and shows the
 * top-three rank. Finally it picks the grassland or water background set by the current main
 * race's place. HideAllResult also deactivates the window itself.
 */
using UnityEngine;

public class ResultWnd : MonoBehaviour
{
	[SerializeField]
	private ResultBestWinner _ResultBestWinner;

	[SerializeField]
	private GameObject _ResultWaitRaceResult;

	[SerializeField]
	private GameObject _panelResultFrame;

	[SerializeField]
	private GameObject _ResultFrame;
	
	[SerializeField]
	private GameObject[] _goBGGrassland;
	[SerializeField]
	private GameObject[] _goBGWater;
	
	private bool _bBigResult = false;
	private long _llResultMoney;

	void Awake()
	{
		// The frame panel is switched on at Awake, whichever result view is shown later.
		_panelResultFrame.SetActive(true);
	}

	public GameObject GetResultButton()
	{
		return _ResultBestWinner.GetViewResultsBtn();
	}

	public void HideAllResult()
	{
		gameObject.SetActive(false);
		_ResultBestWinner.gameObject.SetActive(false);
		_ResultFrame.gameObject.SetActive(false);
		_ResultWaitRaceResult.SetActive(false);
	}

	public void ShowResultBestWinner()
	{
		if (Global.Inst.IsPaddock())
			return;

		Global.Inst.ShowRaceAlarm(false);
			
		// The wait panel is hidden before the winner view appears, so the two are not shown at
		// once here.
		gameObject.SetActive(true);
		_ResultWaitRaceResult.SetActive(false);
		_ResultFrame.gameObject.SetActive(true);
		_ResultBestWinner.gameObject.SetActive(true);

		_ResultBestWinner.ShowResultBestWinner();

		if (Global.Inst.RaceInfo.SimUI != null)
		{
			Global.Inst.RaceInfo.SimUI.commonUI.track.gameObject.SetActive(false);
			Global.Inst.RaceInfo.SimUI.raceUI.simUIRank.ShowTop3Rank();
		}

		// Place 2 shows the water set; place 1 and every other value show the grassland set.
		if(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace == 1)
		{
			for (int i = 0; i < _goBGGrassland.Length; ++i)
				_goBGGrassland[i].SetActive(true);
				
			for (int i = 0; i < _goBGWater.Length; ++i)
				_goBGWater[i].SetActive(false);
		}
		else if(Global.Inst.RaceInfo.GetCurrentMainRaceInfo().clRaceInfo.nPlace == 2)
		{
			for (int i = 0; i < _goBGGrassland.Length; ++i)
				_goBGGrassland[i].SetActive(false);
				
			for (int i = 0; i < _goBGWater.Length; ++i)
				_goBGWater[i].SetActive(true);
		}
		else
		{
			for (int i = 0; i < _goBGGrassland.Length; ++i)
				_goBGGrassland[i].SetActive(true);
				
			for (int i = 0; i < _goBGWater.Length; ++i)
				_goBGWater[i].SetActive(false);				
		}
	}

	public void HideResultBestWinner()
	{
		_ResultBestWinner.gameObject.SetActive(false);
		_ResultFrame.gameObject.SetActive(false);
	}

	public void ShowResultWaitRaceResult()
	{
		_ResultWaitRaceResult.SetActive(true);
	}

	public void HideResultWaitRaceResult()
	{
		_ResultWaitRaceResult.SetActive(false);
	}
}
