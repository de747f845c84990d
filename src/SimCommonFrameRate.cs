/*
 * Shows how many frames ran in the last second by keeping a sliding window of frame timestamps.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 초당 Frame
/// </summary>
public class SimCommonFrameRate : MonoBehaviour
{
	public UILabel 				frameRate;													// 1초 프레임 카운터.
	private List<float>			timeData = new List<float>();								// 1초 데이터 저장.

	void Start() {
		timeData.Clear();
	}

	void Update() {
		float fCurTime = Time.time;
		int i = 0;
		// Timestamps are appended in time order, so stale ones sit at the front and the loop stops
		// at the first recent one.
		while ( i < timeData.Count ) {
			if ( timeData[i] < fCurTime-1.0f ) {
				timeData.RemoveAt( i );
				continue;
			}
			break;
		}
		timeData.Add( fCurTime );
		frameRate.text = timeData.Count.ToString();
	}
}
