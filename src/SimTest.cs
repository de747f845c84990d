/*
 * Start tests a float sum against a narrow window: Func(14) gives 14×0.0125 = 0.175, and adding
 * 0.004943704 gives 0.179943704, which lies inside it.
 */
using UnityEngine;

/// <summary>
/// game simulator 의  test script
/// </summary>
public class SimTest : MonoBehaviour
{
	public CurvySplineGroup spline;

	private void Start () {
		float f1 	= Func();
		float f2 	= Func( 14 ) + 0.004943704f;
		if ( f2 > 0.1799437f && f2 < 0.1799438f ) {

		}
	}

	private float Func() {
		return 0.175f;
	}

	private float Func( float index ) {
		return ( index * 0.0125f );
	}
}
