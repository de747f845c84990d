/*
 * Shows the betting countdown in the race track scene: each frame it reads the global remaining
 * time in milliseconds, writes it as three digits and turns on one of three alert states.
 */
using UnityEngine;

public class BetPopupTimer : MonoBehaviour
{
	[SerializeField] private GameObject objNormal;
	[SerializeField] private GameObject obj30SecondsLeft;
	[SerializeField] private GameObject obj10SecondsLeft;
	[SerializeField] private UILabel labelBetRemainTime1;
	[SerializeField] private UILabel labelBetRemainTime2;
	[SerializeField] private UILabel labelBetRemainTime3;

	void Update()
	{
		SetBettingTime( MonoSingleton<Global>.Inst._llBettingRemainTime, false );
	}

	public void SetBettingTime( long llRemainTm, bool bSet = false )
	{
		//경주씬에서만 표시
		if( MonoSingleton<Global>.Inst.SceneControl.m_CurScene != SCENE.RaceTrackScene )
			return;

		// A value of -1 leaves the labels and state objects as they already are.
		if( llRemainTm == -1L )
			return;

		// Milliseconds are cut down to whole seconds: 125900 becomes 125, shown as the digits 1, 2
		// and 5.
		int nTotalSec = (int)( llRemainTm / 1000L );

		//세자리 숫자로 표기
		labelBetRemainTime1.text = string.Format( "{0}", nTotalSec / 100 );
		labelBetRemainTime2.text = string.Format( "{0}", ( nTotalSec % 100 ) / 10 );
		labelBetRemainTime3.text = string.Format( "{0}", nTotalSec % 10 );

		// Exactly one state object is active: above 30 seconds the normal one, 11 to 30 the
		// 30-second one, and 10 or fewer the 10-second one.
		bool bNormal = nTotalSec > 30;
		bool b30Seconds = !bNormal && nTotalSec > 10;
		bool b10Seconds = !bNormal && !b30Seconds;

		objNormal.SetActive( bNormal );
		obj30SecondsLeft.SetActive( b30Seconds );
		obj10SecondsLeft.SetActive( b10Seconds );
	}
} //BetPopupTimer
