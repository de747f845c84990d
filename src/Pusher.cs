using UnityEngine;

public class Pusher : MonoBehaviour {
    private Vector3 origin;
	// Use this for initialization
	void Awake () {
        // The start position is stored so the body can oscillate between +1 and -1 on z around it.
        // One full cycle takes 2π seconds.
        origin = this.GetComponent<Rigidbody>().position;
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 offset = new Vector3(0.0f, 0.0f, Mathf.Sin(Time.time));
        this.GetComponent<Rigidbody>().MovePosition(origin + offset);
	}
}
