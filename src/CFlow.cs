using System;
using UnityEngine;

/// <summary>
/// A countdown on the game clock (Time.time). Start(n) runs it for n seconds; it is triggered once
/// they have passed, and stays active until Stop.
/// </summary>
public class CFlow
{
	private bool	_bActive	= false;
	private float	_fEndTime	= 0f;

	public void Start(int nSeconds)
	{
		_bActive = true;
		_fEndTime = Time.time + nSeconds;
	}

	public void Stop()
	{
		_bActive = false;
	}

	public bool IsActive()
	{
		return _bActive;
	}

	public bool IsTriggered()
	{
		return _bActive && Time.time >= _fEndTime;
	}

	/// <summary>
	/// Time left until the trigger, never below zero.
	/// </summary>
	public TimeSpan GetTimeRemain()
	{
		return TimeSpan.FromSeconds(Mathf.Max(0f, _fEndTime - Time.time));
	}
}
