/*
 * Shows either the ready graphic or the start graphic, restarting the first TweenScale found under
 * it. Start hides both, so neither appears until a state call.
 */
using UnityEngine;

public class SimRaceUIState : MonoBehaviour
{
	public GameObject ready;
	public GameObject start;

	void Start()
	{
		StateHide();	
	}

	public void StateReady()
	{
		ready.SetActive(true);
		start.SetActive(false);

		// ResetToBeginning before Play makes the scale animation replay from its start on every
		// call.
		TweenScale script = ready.GetComponentInChildren<TweenScale>();
		if(script != null)
		{
			script.ResetToBeginning();
			script.Play(true);
		}
	}

	public void StateStart()
	{
		start.SetActive(true);
		ready.SetActive(false);

		TweenScale script = start.GetComponentInChildren<TweenScale>();
		if(script != null)
		{
			script.ResetToBeginning();
			script.Play(true);
		}
	}

	public void StateHide()
	{
		ready.SetActive(false);
		start.SetActive(false);
	}
}
