/*
 * Deactivates this object and the linked object together in one call.
 */
using UnityEngine;

public class WinnerEndAni : MonoBehaviour {

	[SerializeField] protected GameObject	_goObject;
	
	public void EndWinnerEndAni( ) {
		
		gameObject.SetActive(false);
		_goObject.SetActive(false);
	}
}
