/*
 * Records a per-step snapshot of every horse during a race and plays the snapshots back later with
 * interpolation. InitData fixes the playback start time and step length and empties the recording.
 * AddData is then called once per simulation step to append one array of horse states. GetListData
 * works out which two recorded steps bracket the time elapsed since InitData and blends between
 * them. Both InitData and GetListData read the shared Global timer.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceSlowView
{
	/// <summary>
	/// One horse's state at one recorded step; the slots of each recorded array follow the order of
	/// the horses passed to AddData.
	/// </summary>
	public struct Data
	{
		public Vector3 vecPos;
		public Quaternion quatRot;
		public Vector3 vecBaseCenterPos;
		public float fSpeed;
		public bool bLastWhip;
		public bool bGameEnd;
	}

	public bool recordStart;
	public float playTime;
	public float deltaTime;

	public Animator[] listAnimator; 
	public BetterList<int>	listGrade = new BetterList<int>();

	private List<Data[]> 	listData = new List<Data[]>();
	/// <summary>
	/// Reused output buffer for GetListData, so each call overwrites the array returned by the
	/// previous call.
	/// </summary>
	private Data[] 			tempData = new Data[10];

	public RaceSlowView() {
		recordStart = false;
	}

	/// <summary>
	/// Must run before recording; listGrade is appended to here, not emptied.
	/// </summary>
	public void InitData( RaceBorder raceBorder ) {
		recordStart = true;
		foreach ( int grade in raceBorder.listGrade ) {
			listGrade.Add( grade );
		}
		playTime = Global.Inst.Timer.playTime;
		deltaTime = Global.Inst.Timer.SimFixedDeltaTime;
		listData.Clear();
	}

	public void AddData( Horse[] horses ) {
		// Local array, separate from the tempData field; slots for null horses keep default
		// values.
		Data[] tempData = new Data[horses.Length];
		for ( int i = 0 ; i < horses.Length ; ++i ) {
			if ( horses[i] == null ) {
				continue;
			}
			tempData[i].vecPos 				= horses[i].Transform.position;
			tempData[i].quatRot 			= horses[i].Transform.rotation;
			tempData[i].vecBaseCenterPos 	= horses[i].baseCenterPoint.Transform.position;
			tempData[i].fSpeed 				= horses[i].Speed.CurSpeed;
			tempData[i].bLastWhip 			= horses[i].animatorState.lastWhip;
			tempData[i].bGameEnd 			= horses[i].GameEnd;
			if ( listData.Count != 0 ) {
				// The previous frame takes the new entry's bGameEnd, so the frame before a finish
				// already marks it.
				listData[listData.Count-1][i].bGameEnd = tempData[i].bGameEnd;
			}
		}
		listData.Add( tempData );
	}

	/// <summary>
	/// Returns null when fewer than two steps lie at or after the current frame index, since
	/// interpolation needs the next step.
	/// </summary>
	public Data[] GetListData() {
		float fDeltaPlayTime = 0.0f;
		float fTotalPlayTime = Global.Inst.Timer.playTime - playTime;
		int nFrameIndex = 0;
		// Example: deltaTime 0.02 and 0.05 s elapsed gives nFrameIndex 2 and fDeltaPlayTime 0.04.
		if ( fTotalPlayTime != 0.0f && deltaTime != 0.0f ) {
			nFrameIndex = (int)Mathf.Floor( fTotalPlayTime / deltaTime );
			fDeltaPlayTime = nFrameIndex * deltaTime;
		}
		if ( (listData.Count-1) <= nFrameIndex ) {
			return null;
		}
		// Fraction of the way from step nFrameIndex to the next step, in [0,1); the example above
		// gives (0.05-0.04)/0.02 = 0.5.
		float fRate = ((float)fTotalPlayTime-fDeltaPlayTime)/deltaTime;
		for ( int i = 0 ; i < listData[nFrameIndex].Length ; ++i ) {
			tempData[i].vecPos 				= listData[nFrameIndex][i].vecPos + ( listData[nFrameIndex+1][i].vecPos - listData[nFrameIndex][i].vecPos )*fRate;
			// Rotation and the two flags are not blended; they come from the earlier step.
			tempData[i].quatRot 			= listData[nFrameIndex][i].quatRot;
			tempData[i].vecBaseCenterPos 	= listData[nFrameIndex][i].vecBaseCenterPos + ( listData[nFrameIndex+1][i].vecBaseCenterPos - listData[nFrameIndex][i].vecBaseCenterPos )*fRate;
			tempData[i].fSpeed 				= listData[nFrameIndex][i].fSpeed + ( listData[nFrameIndex+1][i].fSpeed - listData[nFrameIndex][i].fSpeed )*fRate;
			tempData[i].bLastWhip 			= listData[nFrameIndex][i].bLastWhip;
			tempData[i].bGameEnd 			= listData[nFrameIndex][i].bGameEnd;
		}
		return tempData;
	}
}
