/*
 * Drives a countdown gauge for a farm plot from a total and a remaining time in seconds. SetGage
 * records the wall-clock start. Each Update measures the seconds since then and redraws the bar,
 * the percent and an hh:mm:ss label. It also updates the quarter and one-third step indices and
 * calls TimeupFunc once the remaining time has passed. Step callbacks fire only when a step
 * changes, and the last remaining seconds are kept for GetFinishNowCostIndex.
 */
using UnityEngine;

public class GageCtrl : MonoBehaviour {

	// Work data
	private int _nTotalTime;
	private int _nRemainTime;
	private int _nDuringTime; // 경과한 시간 = Total - Remain
	private System.DateTime _tmStartTime;
	private int _nCurrentRemainSeconds;

	// UI resource
	[SerializeField]
	UISprite spGageBar;
	[SerializeField]
	UILabel labelPercentNum;
	[SerializeField]
	UILabel labelRemainTime;

	// Modified resource
	private int _nGageWidth = 132;

	// parents delegate
	public delegate void TimeupDelegate();
	public delegate void OneThirdDelegate(int thNumer);
	public delegate void QuarterDelegate(int thNumber);
	public TimeupDelegate TimeupFunc;
	public OneThirdDelegate OneThirdFunc;
	public QuarterDelegate QuarterFunc;

	private bool _bDoning;
	private int _nQuarterIndex = 0;
	private int _nOneThirdIndex = 0;

	void Update()
	{
		if (_bDoning == false)
			return;

		System.DateTime tmCurrentTime = System.DateTime.Now;
		System.TimeSpan tmCtrl = tmCurrentTime - _tmStartTime;

		// Timer
		if (tmCtrl.TotalSeconds > (double)_nRemainTime)
		{
			TimeUp();
			return;
		}

		// Progress counts the time already passed before SetGage plus the time since. E.g. total
		// 7200 and remain 3600, 600 s in: 100*4200/7200 gives 58 percent, and 132*4200/7200 gives
		// a bar 77 wide. nTotalTime must be nonzero.
		labelPercentNum.text = ((100 * ((int)tmCtrl.TotalSeconds + _nDuringTime)) / _nTotalTime).ToString();
		int nWidth = (_nGageWidth * ((int)tmCtrl.TotalSeconds + _nDuringTime)) / _nTotalTime;
		spGageBar.width = nWidth;

		int nRemainSeconds = _nRemainTime - (int)tmCtrl.TotalSeconds;
		_nCurrentRemainSeconds = nRemainSeconds;
		GetRemainTimeQuarterIndex(_nTotalTime, nRemainSeconds);
		GetRemainTimeOneThirdIndex(_nTotalTime, nRemainSeconds);
		labelRemainTime.text = string.Format("{0:00}:{1:00}:{2:00}", nRemainSeconds / 60 / 60, (nRemainSeconds / 60) % 60, nRemainSeconds % 60);
	}

	public int GetFinishNowCostIndex(ENUM_SEED_TYPE eSeedType)
	{
		int nFinithCostIndex = 0;

		for (int i = 0; i < 3; i++)
		{
			int nFinishCostTime = Singleton<FarmGlobalData>.Inst._nFinishCostTime[(int)eSeedType, i];
			// Takes the first column whose threshold in seconds is below the remaining time. E.g.
			// 3000 s left against row {80,40,0} fails 4800 and stops at 2400, giving 1. If nothing
			// matches, as with 0 s left, the result stays 0.
			if(_nCurrentRemainSeconds > nFinishCostTime * 60)
			{
				nFinithCostIndex = i;
				break;
			}
		}

		return nFinithCostIndex;
	}

	public int GetQuarterIndex()
	{
		return _nQuarterIndex;
	}

	public int GetOneThirdIndex()
	{
		return _nOneThirdIndex;
	}
	
	private void TimeUp()
	{
		labelRemainTime.text = "00:00:00";

		// Cleared before the handler runs, so a handler may call SetGage to start the next count.
		_bDoning = false;

		if (TimeupFunc != null)
			TimeupFunc();
	}

	private long GetSecondTime(System.TimeSpan dif)
	{
		long lSecondTime = 0;

		lSecondTime += dif.Hours * 60;
		lSecondTime += dif.Minutes;
		lSecondTime *= 60;
		lSecondTime += dif.Seconds;

		return lSecondTime;
	}

	public void SetGage(int nTotalTime, int nRemainTime)
	{
		_bDoning = true;

		_nTotalTime = nTotalTime;
		_nRemainTime = nRemainTime;
		_nDuringTime = nTotalTime - nRemainTime;

		_tmStartTime = System.DateTime.Now;
	}


	private void GetRemainTimeOneThirdIndex(int TotalSeconds, int ReminaSeconds)
	{
		int nCurrentStep = 0;

		// With 3000 of 7200 s left, 2400 is not above it but 4800 is, so this gives step 1. Steps
		// run from 0 to 2 as time runs out.
		if(TotalSeconds / 3 > ReminaSeconds)
		{
			nCurrentStep = 2;
		}
		else if(TotalSeconds * 2 / 3 > ReminaSeconds)
		{
			nCurrentStep = 1;
		}
		else
		{
			nCurrentStep = 0;
		}

		if(nCurrentStep != _nOneThirdIndex)
		{
			_nOneThirdIndex = nCurrentStep;
			if(OneThirdFunc != null)
			{
				OneThirdFunc(_nOneThirdIndex);
			}
		}
	}
	private void GetRemainTimeQuarterIndex(int TotalSeconds, int ReminaSeconds)
	{
		int nCurrentStep = 0;

		// Same scheme in fourths: 3000 of 7200 s left fails 1800 but passes 3600, giving step 2.
		// Steps run from 0 to 3.
		if(TotalSeconds / 4 > ReminaSeconds)
		{
			nCurrentStep = 3;
		}
		else if(TotalSeconds * 2 / 4 > ReminaSeconds)
		{
			nCurrentStep = 2;
		}
		else if(TotalSeconds * 3 / 4 > ReminaSeconds)
		{
			nCurrentStep = 1;
		}
		else
		{
			nCurrentStep = 0;
		}

		if(nCurrentStep != _nQuarterIndex)
		{
			_nQuarterIndex = nCurrentStep;
			if(QuarterFunc != null)
			{
				QuarterFunc(_nQuarterIndex);
			}
		}
	}
}
