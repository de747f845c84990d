using UnityEngine;

/// <summary>
/// Empty Unity behaviour; it declares no fields and its Start and Update bodies do nothing.
/// </summary>
public class SimulationPacketProcessing : MonoBehaviour
{
    // Use this for initialization
    void Start() {
	    
	}
	
	// Update is called once per frame
	void Update() {
	    
	}
}
