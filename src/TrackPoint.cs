using UnityEngine;

public class PointFeature : MonoBehaviour
{
	[HideInInspector]
	public FEATURE_TYPE featureType;
	public bool keepLane;
	public bool noInside;
	public bool skipCheckCol;
	public float leftMoveOffset;
	public float leftMoveCheckWidth;
	public float maxRotationY;

	/// <summary>
	/// Track markers are hidden at runtime; they are only seen in the editor.
	/// </summary>
	private void Awake() {
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach ( var element in renderers ) {
			element.enabled = false;
		}
	}
	private void Start() {}
	private void Update() {}

	protected virtual void OnDrawGizmos() {

	}	

}

/// <summary>
/// Track Point Script 
/// This Script is attached to individual Point of Track
/// The state of Point ( whether Cut or not), 
/// </summary>
public class TrackPoint : MonoBehaviour
{
	public bool 		preCut;
	public bool 		nextCut;
	public bool isCircle;			//  is part of Circle // 원형 A,B,C,D
	public bool isAxisZ;			//  Z-axis direction has to be changed

	/// <summary>
	/// Used for Spine Point
	/// ( Not assigned)
	/// </summary>
	[HideInInspector]
	public int seqNumber;
	/// <summary>
	/// Reference of Transform value
	/// same as this.transform
	/// </summary>
	private Transform objTr;

	/// <summary>
	/// getting Transform component
	/// </summary>
	public Transform ObjTr {
		get {
			if(objTr == null) {
				objTr = this.transform;
			}
			return objTr;
		}
	}

	private void Awake() {
		// -1 marks a point with no sequence number yet.
		seqNumber = -1;
		Renderer[] renderers = this.GetComponentsInChildren<Renderer>();
		foreach( Renderer element in renderers ) {
			element.enabled = false ;
		}
	}
	private void Start() {}
	private void Update() {}
}
