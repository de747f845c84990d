/*
 * Makes this camera cull per-layer distances by sphere at startup.
 */
using UnityEngine;

public class LayerCullSpherical : MonoBehaviour {

	void Start () {

		GetComponent<Camera>().layerCullSpherical = true;
	}
}
