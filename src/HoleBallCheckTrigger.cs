/*
 * A ball named with the selected colour gets collider radius 0.4 and opens the hole; any other
 * ball is pushed up 30 local units.
 */
using UnityEngine;

public class HoleBallCheckTrigger : MonoBehaviour {
	public GachaMachine gachaMachine;
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.IndexOf(gachaMachine.selectBallColor) != -1) {
			other.gameObject.GetComponent<SphereCollider>().radius = 0.4f;			
			gachaMachine.OpenHole();
		} else {
			Vector3 tmp = other.gameObject.transform.localPosition;
			tmp.y += 30.0f;
			other.gameObject.transform.localPosition = tmp;
		}
	}
}
