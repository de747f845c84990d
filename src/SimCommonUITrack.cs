/*
 * Shows a minimap of the track. The start, end and leading-horse markers are placed by mapping
 * world positions into a fixed UI rectangle, and the background is chosen by race distance.
 */
using UnityEngine;

public class SimCommonUITrack : MonoBehaviour
{
	/// <summary>
	/// World-space bounds, on z horizontally and on negated x vertically, that map onto the uiStart
	/// rectangle.
	/// </summary>
	public static float origLeft = -378f;
	public static float origRight = 378f;
	public static float origTop = 153f;
	public static float origBottom = -153f;
	public static float uiStartLeft = -66f;
	public static float uiStartRight = 73f;
	public static float uiStartTop = 21f;
	public static float uiStartBottom = -38f;
	public GameObject trackBG1;
	public GameObject trackBG2;
	public Transform start;
	public Transform end;
	public Transform first;
	public UILabel distance;

	private void Awake() {
	}

	private void HideLength() {
		trackBG1.SetActive( false );
		trackBG2.SetActive( false );
	}

	public void ActivePositionInfo( bool bActive ) {
		first.gameObject.SetActive( bActive );
	}

	public void SetLength( int dist ) {
		HideLength();

		distance.text = dist.ToString() + "M";
		// Races of 1900 m or more use the second background.
		if ( 1900 <= dist ) {
			trackBG2.SetActive( true );
		} else {
			trackBG1.SetActive( true );
		}
	}

	public void SetStartPos( Vector3 vecPos, Quaternion quatRot, bool flicker ) {
		if ( start == null ) {
			return;
		}
		start.localPosition = ChangeTrackPos( vecPos );
		// World yaw becomes a rotation about the UI z axis, so a yaw of 0 points the marker at 180
		// degrees.
		start.localRotation = Quaternion.Euler( 0, 0, 180 - quatRot.eulerAngles.y );
		TweenAlpha tf = start.gameObject.GetComponent<TweenAlpha>();
		if ( tf != null ) {
			// Resets the marker's alpha to the tween's start value; it blinks only when flicker is
			// true.
			tf.value = tf.from;
			tf.enabled = flicker;
		}
	}

	public void SetEndPos( Vector3 vecPos ) {
		if ( end == null ) {
			return;
		}
		end.localPosition = ChangeTrackPos( vecPos );
	}

	public void SetFirstPos( Vector3 vecPos ) {
		if ( first == null ) {
			return;
		}
		first.localPosition = ChangeTrackPos( vecPos );
	}

	private Vector3 ChangeTrackPos( Vector3 vecPos ) {
		Vector3 vecPosResult = Vector3.zero;
		Mathf.Clamp( vecPos.z, origLeft, origRight );
		Mathf.Clamp( -vecPos.x, uiStartBottom, uiStartTop );
		// Example: world position (0,0,0) gives fRateX and fRateY of 0.5, so the marker lands at x
		// = 139×0.5-66 = 3.5 and y = 59×0.5-38 = -8.5.
		float fRateX = ( vecPos.z + origRight ) / ( origRight - origLeft );
		float fRateY = ( -vecPos.x + origTop ) / ( origTop - origBottom );
		vecPosResult.x = ( uiStartRight - uiStartLeft ) * fRateX + uiStartLeft;
		vecPosResult.y = ( uiStartTop - uiStartBottom ) * fRateY + uiStartBottom;
		return vecPosResult;
	}
}
