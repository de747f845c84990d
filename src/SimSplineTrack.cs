/*
 * Collects the point features placed along a spline group in track order and hands them out by
 * index as a racer advances. Start waits for the group to initialize, records each child
 * PointFeature's nearest TF and its distance to the group's end, then sorts them by TF. SetFeature
 * moves a caller-held index forward as the remaining length shrinks. InitStartPos sets the start
 * and end line poses at TF 0 and 1 and builds nine grid transforms under a new StartPos object.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(CurvySplineGroup))]
public class SimSplineTrack : MonoBehaviour {
	public int		length = 0;
	public Transform[] startPos = null;
	public Vector3	startLinePos = Vector3.zero;
	public Quaternion	startLineQuat = Quaternion.identity;
	public Vector3	endLinePos = Vector3.zero;
	public Quaternion	endLineQuat = Quaternion.identity;

	[HideInInspector]
	public CurvySplineGroup splineGroup = null;

	// Course Camera Data
	[HideInInspector]
	public RaceCameraDataList camDataList = null;

	public float	fenceWidth = 1f;

	private struct Feature{
		public float tf;
		public float distance;
		public PointFeature feature;
	}
	private List<Feature>	listFeature = new List<Feature>();

	void Awake () {
		splineGroup = GetComponent <CurvySplineGroup>();
	}

	IEnumerator Start () {
		while (!splineGroup.IsInitialized) {
			yield return new WaitForEndOfFrame();
		}

		foreach (CurvySpline spline in splineGroup.Splines) {
			PointFeature[]	features = spline.GetComponentsInChildren<PointFeature>();
			for(int i=0; i<features.Length; i++){
				Feature	data = new Feature();
				data.tf = splineGroup.GetNearestPointTF(features[i].transform.position);
				// Distance is measured from the feature to the end of the group, so it shrinks as
				// TF grows. For example, a group length of 1000 with a feature 300 in gives 700.
				data.distance = splineGroup.Length - splineGroup.TFToDistance(data.tf);
				data.feature = features[i];
				listFeature.Add(data);
			}
		}

		// Sorting by TF makes index order match track order, which SetFeature relies on.
		listFeature.Sort(OnTF);
	}

	int OnTF( Feature feature1, Feature feature2 ){
		if( feature1.tf < feature2.tf ){
			return -1;
		}
		if( feature2.tf < feature1.tf ){
			return 1;
		}
		return 0;
	}

	public void InitStartPos() {
		GameObject go = new GameObject();
		Transform startPosObj = go.transform;

		GraphicObject	graphic = GameObject.FindObjectOfType(typeof(GraphicObject)) as GraphicObject;

		startLinePos = splineGroup.Interpolate(0f);
		startLineQuat = splineGroup.GetOrientationFast(0f);
		endLinePos = splineGroup.Interpolate(1f);
		endLineQuat = splineGroup.GetOrientationFast(1f);

		if(graphic != null && graphic.startLine != null)	{
			graphic.startLine.transform.position = startLinePos;
			graphic.startLine.transform.rotation = startLineQuat;
		}

		go.name = "StartPos";
		startPosObj.parent = this.transform;
		startPosObj.position = startLinePos;
		startPosObj.rotation = startLineQuat;

		startPos = new Transform[ 9 ];
		for( int i=0; i<9; ++i ){
			GameObject	transObj = new GameObject();
			startPos[i] = transObj.transform;
			transObj.name = "StartPos_"+(i+1);
			startPos[i].parent = startPosObj;
			// Slots form one row one unit apart, with x from 1.2 to 9.2, placed 1.5 behind the
			// line.
			startPos[i].localPosition = new Vector3( 1.2f + 1.0f*i, 0, -1.5f );
			startPos[i].localEulerAngles = new Vector3( 0, 0, 0 );
		}
	}

	public PointFeature GetFeature( int index ){
		if( index < 0 ){
			return null;
		}
		// Only negative indexes are caught; the index must also be below the list count.
		return listFeature[index].feature;
	}

	/// <summary>
	/// The hint advances at most one step per call. A hint of -1 selects the first feature once
	/// remainLength falls below that feature's distance.
	/// </summary>
	public void SetFeature( ref int hint, float remainLength ){
		if( hint+1 < listFeature.Count ){
			if( remainLength < listFeature[hint+1].distance ){
				hint = hint+1;
			}
		}
	}
}
