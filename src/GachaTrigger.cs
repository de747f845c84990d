using UnityEngine;

/// <summary>
/// Any collider entering the hole ends the round through OnHoleIn.
/// </summary>
public class GachaTrigger : MonoBehaviour {
	public GachaMachine gachaMachine;

	void OnTriggerEnter(Collider other)
	{
		// Sets the radius of the entering object's SphereCollider, if it has one.
		SphereCollider sphere = other.gameObject.GetComponent<SphereCollider>();
		if (sphere != null) sphere.radius = 0.5f;
		
		gachaMachine.OnHoleIn();
	}
}
