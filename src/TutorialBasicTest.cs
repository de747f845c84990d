/*
 * Shows the TutorialBasic on this object at start, then invokes Hide after three seconds.
 */
using UnityEngine;

public class TutorialBasicTest : MonoBehaviour {

	// Use this for initialization
	void Start () {

        gameObject.GetComponent<TutorialBasic>().Show(true);
        Invoke("Hide", 3.0f);
	}

    public void Hide()
    {
    }
}
