/*
 * Hides this object and activates the linked normal animation object instead.
 */
using UnityEngine;

public class WinnerStartAni : MonoBehaviour {

	[SerializeField] protected GameObject	_goNormalAni;
	
	public void EndAnimationStartAni() {
		
		gameObject.SetActive(false);
		_goNormalAni.SetActive(true);
	}
}
