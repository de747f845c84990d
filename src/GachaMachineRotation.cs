/*
 * Switches the cubes' local Y scale between the value the first cube had at Awake and a fixed 4,
 * keeping X and Z.
 */
using UnityEngine;

/// <summary>
/// 스케일 변경
/// </summary>
public class GachaMachineRotation: MonoBehaviour
{
	public GameObject[] cubes;
	private float orgScaleY;		// original 원본값
	private float cubeScaleY = 4;	// descale 값(임의로)

	void Awake()
	{
		// With no cubes the original stays 0, but both loops then do nothing.
		if (cubes.Length > 0)
		{
			orgScaleY = cubes[0].transform.localScale.y;
		}
	}

	public void RestoreScale()
	{
		foreach (GameObject go in cubes)
		{
			go.transform.localScale = new Vector3(go.transform.localScale.x, orgScaleY, go.transform.localScale.z);
		}
	}

	public void Descale()
	{
		foreach (GameObject go in cubes)
		{
			go.transform.localScale = new Vector3(go.transform.localScale.x, cubeScaleY, go.transform.localScale.z);
		}
	}
}
