using UnityEngine;

/// <summary>
/// Any collider entering the hole ends the round through OnHoleIn.
/// </summary>
public class GachaTrigger : MonoBehaviour {
	public GachaMachine gachaMachine;

	void OnTriggerEnter(Collider other)
	{
		// Assumes every entering object has a SphereCollider.
		other.gameObject.GetComponent<SphereCollider>().radius = 0.5f;
		
		gachaMachine.OnHoleIn();
	}
}
