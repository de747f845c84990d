/*
 * Three click handlers that call SetFenceEffect on the assigned FarmLevelEffect with 1, 2 or 3.
 */
using UnityEngine;

public class TestDonemark : MonoBehaviour {

	public FarmLevelEffect _test;

	public void OnClick1()
	{
		_test.SetFenceEffect (1);
	}

	public void OnClick2()
	{
		_test.SetFenceEffect (2);
	}

	public void OnClick3()
	{
		_test.SetFenceEffect (3);
	}
		
}
