/*
 * Makes its own game object survive scene loads, starting from Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
	void Awake() 
	{
		DontDestroyOnLoad(this);
	}
}
