/*
 * Seven public methods with empty bodies, so calling any of them changes nothing.
 */
using UnityEngine;

public class RaceTotalInfoSort : MonoBehaviour
{
	public void OnBestRec()
	{
	}

	public void OnCloserPower()
	{
	}

	public void OnCondition()
	{
	}

	public void OnFrontRunnerPower()
	{
	}

	public void OnHorseAge()
	{
	}

	public void OnHorseImpost()
	{
	}

	public void OnHorseName()
	{
	}	
}
