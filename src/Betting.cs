/*
 * Makes its own game object active when the component wakes.
 */
using UnityEngine;

public class Betting : MonoBehaviour 
{

	void Awake() 
	{
		this.gameObject.SetActive(true);
	}
}
