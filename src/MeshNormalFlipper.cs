/*
 * Negates the w sign of every tangent on this object's mesh instance, once in Awake and again each
 * time Flip is picked from the context menu, so using Flip toggles the flipped state back and
 * forth.
 */
using UnityEngine;

public class MeshNormalFlipper : MonoBehaviour {

	private Mesh mesh;
	private Vector4[] tangents;
 
	void Awake () {
		this.mesh = this.GetComponent<MeshFilter>().mesh;
		this.tangents = this.mesh.tangents;
		for (int i = 0; i < this.tangents.Length; ++i) {
			this.tangents[i].w *= -1;
		}
		this.mesh.tangents = this.tangents;
	}
 
	[ContextMenu("Flip")]
	void Flip () {
		this.mesh = this.GetComponent<MeshFilter>().mesh;
		this.tangents = this.mesh.tangents;
		for (int i = 0; i < this.tangents.Length; ++i) {
			this.tangents[i].w *= -1;
		}
		this.mesh.tangents = this.tangents;
	}
}
