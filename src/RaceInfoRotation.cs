/*
 * Scrolls two info objects left as a looping ticker, and moves each one that passes _fEndX to
 * _fStartX (plus _nGap) beyond the other, so the two keep alternating.
 */
using UnityEngine;

public class RaceInfoRotation : MonoBehaviour 
{
	private const int DISTANCE = 3;
	private const float SPEED = 10.0f;

	private const float _fStartX = 470.0f;
	private const float _fEndX = -635.0f;
	private const int _nFontWidth = 14;

	[SerializeField]
	private GameObject _raceInfo1;

	[SerializeField]
	private GameObject _raceInfo2;
	
	private int _nRaceOrderDigitNum;
	private float _nGap;

	private void OnEnable()
	{
	}

	private void Update()
	{
		Vector3 vPos1 = _raceInfo1.transform.localPosition;
		// Speed is DISTANCE times SPEED, 30 units per second.
		vPos1.x -= Time.deltaTime * DISTANCE * SPEED;
		if (vPos1.x <= _fEndX)
		{
			vPos1.x = _raceInfo2.transform.localPosition.x + _fStartX + _nGap;
		}

		_raceInfo1.transform.localPosition = vPos1;


		// _raceInfo1 is already moved this frame, so a wrap of _raceInfo2 is placed relative to
		// its new position.
		Vector3 vPos2 = _raceInfo2.transform.localPosition;
		vPos2.x -= Time.deltaTime * DISTANCE * SPEED;
		if (vPos2.x <= _fEndX)
		{
			vPos2.x = _raceInfo1.transform.localPosition.x + _fStartX + _nGap;
		}

		_raceInfo2.transform.localPosition = vPos2;
	}
}
