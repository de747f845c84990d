using UnityEngine;

public class RaceStartUI : MonoBehaviour {

	public GameObject	_goFianl;

	/// <summary>
	/// The root is activated even when bShow is false; only bFinal changes what is shown.
	/// </summary>
	public void ShowRaceStart(bool bShow, bool bFinal = false) {
		gameObject.SetActive(true);
		_goFianl.SetActive(bFinal);
	}
}
