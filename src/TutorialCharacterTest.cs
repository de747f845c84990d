using UnityEngine;

public class TutorialCharacterTest : MonoBehaviour {

	// Use this for initialization
	void Start () {

        
        gameObject.GetComponent<TutorialCharacter>().Show(true);

        // After 10 seconds Hide starts the character fade-out.
        Invoke("Hide", 10.0f);
	}

    /// <summary>
    /// 튜토리얼 끄기. (10초후에 실행됨)
    /// </summary>
    public void Hide()
    {
        gameObject.GetComponent<TutorialCharacter>().Show(false);
    }
}
