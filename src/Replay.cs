/*
 * Toggles a replay child object. ShowReplay always keeps this object active and sets only the
 * child, while disabling this object hides the child.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	[SerializeField]	protected GameObject	_goReplay;
	
	public void ShowReplay(bool bShow, int nRatio=0 ) {
		if ( bShow == true ) {
			gameObject.SetActive(true);
			_goReplay.SetActive(true);
		} else {
			gameObject.SetActive(true);
			_goReplay.SetActive(false);
		}
	}
	
	public void HideReplay() {
		_goReplay.SetActive (false);
	}

	void OnDisable() {
		HideReplay();
	}
}
