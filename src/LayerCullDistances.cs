/*
 * Gives layers 24, 25 and 26 cull distances; zero on other layers means far clip.
 */
using UnityEngine;

public class LayerCullDistances : MonoBehaviour {

	void Start () {
		float[] culldistances = new float[32];
		culldistances[24] = 50.0f;
		culldistances[25] = 250.0f;
		culldistances[26] = 500.0f;
		GetComponent<Camera>().layerCullDistances = culldistances;
	}
}
