/*
 * Keeps the race clocks and delayed callbacks, which move forward each time OnFixedUpdate is
 * called from outside. Each call counts down the simulation pause and adds the scaled simulation
 * step to playTime, and to uiPlayTime during RACE. It also tells the RaceBorder when Is3xTime
 * flips and ticks every queued callback. The step properties pick a scale from the race state:
 * zero while paused or at RACEEND, a replay scale, a fast scale when Is3xTime holds, and otherwise
 * the default.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GlobalTimer : MonoBehaviour
{
	//--------------------------------------------------------------------
	//	コールバックのみ
	//--------------------------------------------------------------------
	private struct CallBack
	{
		public CallBack(float timer, bool simulTimer, GameObject call,  string function, string arg)
		{
			this.fTimer = timer;
			this.bSimulTimer = simulTimer;
			this.objCall = call;
			this.strFunction = function;
			this.strArg = arg;
		}
		public float fTimer;
		public bool bSimulTimer;
		public GameObject objCall;
		public string strFunction;
		public string strArg;
	}
	/// <summary>
	/// Callbacks queued by CallbackTimer. Each counts down on the simulation step or on the base
	/// step and is removed once it fires.
	/// </summary>
	private List<CallBack> listCallBack = new List<CallBack>();

	//--------------------------------------------------------------------
	//	時計
	//--------------------------------------------------------------------


	public float appStartTime;		// アプリケーション起動時間
	public float playTime;			// 再生時間
	public float uiPlayTime;		// UIでカウントアップしていく再生時間
	
	public DateTime StartSimulatorTime;	//シミュレータスタート時刻

	public bool isPlayStart;		// レース開始
	public bool updateSamplingTime;	// サンプリングタイムを更新

	//--------------------------------------------------------------------
	//	スケール
	//--------------------------------------------------------------------
	private float scaleSimDef = 1.35f;
	private float scaleSimFast = 3f;		// 3倍速

	private float scaleSimAnimDef = 1.2f;
	private float scaleSimAnimFast = 3f;

	private float scaleReplay = 0.3f;	// リプレイ用

	private float scaleBase = 1f;
	
	//--------------------------------------------------------------------
	//	ポーズ
	//--------------------------------------------------------------------
	private float pauseScaleSim;	// シミュレート実行を止める
	private bool pauseSimAnim;

	//--------------------------------------------------------------------
	//	初期化
	//--------------------------------------------------------------------
	void Awake()
	{
		appStartTime = Time.time;	// 起動時間取得
	}


	private int callbackCount;
	//--------------------------------------------------------------------
	//	更新
	//--------------------------------------------------------------------
	public void OnFixedUpdate(bool bLast)
	{
		if (0f < pauseScaleSim)
		{
			// The pause counts down by 0.05 before the steps are read, so
			// PauseSimScaleTimer(0.05f) stops no tick and a pause of 1 stops about nineteen.
			pauseScaleSim -= BaseFixedDeltaTime;
		}

		if (isPlayStart)
		{
			// Is3xTime is checked before and after the step, so FastForwardStart and
			// FastForwardEnd each fire once per crossing, not on every tick.
			bool beforeFast = MonoSingleton<Global>.Inst.RaceInfo.Is3xTime(playTime);

			playTime += SimFixedDeltaTime;

			// タイムスケールが変わったとき
			bool afterFast = MonoSingleton<Global>.Inst.RaceInfo.Is3xTime(playTime);
			if(!beforeFast && afterFast)
			{
				if(MonoSingleton<Global>.Inst.RaceInfo.RaceBorder != null)
				{
					MonoSingleton<Global>.Inst.RaceInfo.RaceBorder.FastForwardStart();
				}
			}
			else if(beforeFast && !afterFast)
			{
				if(MonoSingleton<Global>.Inst.RaceInfo.RaceBorder != null)
				{
					MonoSingleton<Global>.Inst.RaceInfo.RaceBorder.FastForwardEnd();
				}
			}

			if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACE)
			{
				 uiPlayTime += SimFixedDeltaTime;
			}
		}	

		callbackCount = listCallBack.Count;
		// i advances only when nothing is removed, and callbackCount is taken before the loop, so
		// callbacks queued from inside SendMessage wait until the next call. Example with base
		// steps: 0.12 becomes 0.07, then 0.02, then -0.03, and fires on the third call.
		for (int i = 0; i < callbackCount; )
		{
			CallBack callBack = listCallBack[i];
			if (callBack.bSimulTimer)
			{
				callBack.fTimer -= SimFixedDeltaTime;
			}
			else
			{
				callBack.fTimer -= BaseFixedDeltaTime;
			}

			if(callBack.fTimer < 0)
			{
				if (callBack.objCall != null)
				{
					callBack.objCall.SendMessage(callBack.strFunction, callBack.strArg);
				}
				listCallBack.RemoveAt(i);
				callbackCount--;
			}
			else
			{
				// CallBack is a struct, so the reduced timer must be written back into the list.
				listCallBack[i] = callBack;
				i++;
			}
		}
	}

	public void InitSimulTimer()
	{
		MonoSingleton<Global>.Inst.Timer.playTime = 0f;
		MonoSingleton<Global>.Inst.Timer.uiPlayTime = 0f;
	}

	public void PauseSimScaleTimer(float fTimer)
	{
		pauseScaleSim = fTimer;
	}
	public void PauseSimAnim(bool bPause)
	{
		pauseSimAnim = bPause;
	}

	//--------------------------------------------------------------------
	//	スケール
	//--------------------------------------------------------------------
	public float SimFixedDeltaAnimTime
	{
		get
		{
			if (0f < pauseScaleSim) { return 0f; }
			if (pauseSimAnim) { return 0f; }

			// Animation steps use 0.02 per tick: 0.006 in replay, 0.06 when fast and 0.024
			// otherwise. pauseSimAnim zeroes only these animation steps.
			if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.REPLAY) { return 0.02f * scaleReplay; }
			else if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACEEND) { return 0; }

			else if (MonoSingleton<Global>.Inst.RaceInfo.Is3xTime(playTime)) { return 0.02f * scaleSimAnimFast; }
			else { return 0.02f * scaleSimAnimDef; }
		}
	}
	public float SimDeltaAnimTime
	{
		get
		{
			if (0f < pauseScaleSim) { return 0f; }
			if (pauseSimAnim) { return 0f; }

			if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.REPLAY) { return 0.02f * scaleReplay; }
			else if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACEEND) { return 0f; }
			else if (MonoSingleton<Global>.Inst.RaceInfo.Is3xTime(playTime)) { return 0.02f * scaleSimAnimFast; }
			else { return 0.02f * scaleSimAnimDef; }
		}
	}

	public float SimFixedDeltaTime
	{
		get
		{
			if (0f < pauseScaleSim) { return 0f; }

			// Simulation steps use 0.05 per tick: 0.015 in replay, 0.15 when fast and 0.0675
			// otherwise. The fast choice uses playTime before the current step is added.
			if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.REPLAY) 
			{
				return 0.05f * scaleReplay; 
			}
			else if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACEEND)
			{
				return 0; 
			}
			else if (MonoSingleton<Global>.Inst.RaceInfo.Is3xTime(playTime))
			{ 
				return 0.05f * scaleSimFast; 
			}
			else
			{ 
				return 0.05f * scaleSimDef;
			}
		}
	}
	public float SimDeltaTime
	{
		get
		{
			if (0f < pauseScaleSim) { return 0f; }

			if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.REPLAY) { return 0.05f * scaleReplay; }
			else if (MonoSingleton<Global>.Inst.RaceInfo.RaceState == RACE_STATE.RACEEND) { return 0; }

			else if (MonoSingleton<Global>.Inst.RaceInfo.Is3xTime(playTime)) { return 0.05f * scaleSimFast; }
			else { return 0.05f * scaleSimDef; }
		}
	}
	public float BaseFixedDeltaTime
	{
		get
		{
			// Unaffected by pause and race state at 0.05 per tick; it paces the pause countdown
			// and the non-simulation callbacks.
			return 0.05f * scaleBase;
		}
	}

	//--------------------------------------------------------------------
	//	コールバック
	//--------------------------------------------------------------------
	public void CallbackTimer(float fTimer, bool bSimulTimer, GameObject objCall, string strFunction, string strArg)
	{
		// fTimer is measured in the chosen step's units. With bSimulTimer set, the timer freezes
		// while paused or after RACEEND, because the simulation step is then zero.
		CallBack callBack = new CallBack(fTimer, bSimulTimer, objCall, strFunction, strArg);
		listCallBack.Add(callBack);
	}
}
