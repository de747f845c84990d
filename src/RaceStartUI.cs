using UnityEngine;

public class RaceStartUI : MonoBehaviour {

	public GameObject	_goFianl;

	/// <summary>
	/// Shows or hides the root; bFinal picks whether the final part is shown.
	/// </summary>
	public void ShowRaceStart(bool bShow, bool bFinal = false) {
		gameObject.SetActive(bShow);
		_goFianl.SetActive(bFinal);
	}
}
