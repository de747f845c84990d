/*
 * Swaps this object's mesh and materials to the set configured for the current racetrack channel,
 * or hides its renderer when that channel's set is disabled; GraphicObject.LoadComplete calls
 * SetData on each active instance after loading.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class ChannelInfoObject : MonoBehaviour
{
	[System.Serializable]
	public struct Data
	{
		public bool enable;
		public Mesh mesh;
		public Material[] materials;
	}

	private MeshFilter meshFilter;
	private MeshRenderer meshRenderer;

	[SerializeField] private Data amateur;
	[SerializeField] private Data pro;
	[SerializeField] private Data master;

	private void Awake()
	{
		meshFilter = GetComponent<MeshFilter> ();
		meshRenderer = GetComponent<MeshRenderer> ();
	}

	public void SetData(ENUM_RACETRACK_CHANNEL eChannel)
	{
		// Both references are cached in Awake, so a call that arrives before Awake changes
		// nothing.
		if (meshFilter == null || meshRenderer == null) {
			return;
		}

		// A disabled entry only hides the renderer and keeps the mesh and materials set earlier; a
		// channel value matching none of the three branches changes nothing.
		if (eChannel == ENUM_RACETRACK_CHANNEL.AMATEUR) {
			meshRenderer.enabled = amateur.enable;
			if(amateur.enable == true){
				meshFilter.mesh = amateur.mesh;
				meshRenderer.materials = amateur.materials;
			}
		} else if(eChannel == ENUM_RACETRACK_CHANNEL.PRO) {
			meshRenderer.enabled = pro.enable;
			if(pro.enable == true){
				meshFilter.mesh = pro.mesh;
				meshRenderer.materials = pro.materials;
			}
		} else if(eChannel == ENUM_RACETRACK_CHANNEL.MASTER) {
			meshRenderer.enabled = master.enable;
			if(master.enable == true){
				meshFilter.mesh = master.mesh;
				meshRenderer.materials = master.materials;
			}
		}
	}
}
