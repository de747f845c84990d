/*
 * Turns this camera, and its RaceScreenCamera if it has one, on only while a base collider is
 * inside the check camera's view and turned within 90 degrees of it. Nothing happens until
 * CheckCamera is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraFrustumCheck : MonoBehaviour {

	public Collider[] baseColliders;

	Camera checkCamera;
	public Camera CheckCamera
	{
		get
		{
			return checkCamera;
		}
		set
		{
			checkCamera = value;
			checkCameraTr = checkCamera.transform;
		}
	}
	Transform checkCameraTr;

	Bounds[] bounds;
	Transform[] boundsTr;

	Camera myCamera;

	RaceScreenCamera myRaceScreenCamera;

	void Start() {
		if (baseColliders != null)
		{
			bounds = new Bounds[baseColliders.Length];
			boundsTr = new Transform[baseColliders.Length];
			for (int i = 0; i < baseColliders.Length; i++)
			{
				// World-space bounds are copied once here, so later movement of a collider is not
				// reflected; rotations are read live.
				bounds[i] = baseColliders[i].bounds;
				boundsTr[i] = baseColliders[i].transform;
			}
		}

		myCamera = GetComponent<Camera>();
		myRaceScreenCamera = GetComponent<RaceScreenCamera>();
	}

	// Update is called once per frame
	void Update () {
		if (checkCamera == null)
		{
			return;
		}

		if (myCamera == null)
		{
			return;
		}

		if (bounds == null)
		{
			return;
		}

		if (boundsTr == null)
		{
			return;
		}

		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(checkCamera);

		bool render = false;
		for (int i = 0; i < bounds.Length; i++)
		{
			if (GeometryUtility.TestPlanesAABB(planes, bounds[i]))
			{
				// For example, a check camera at 30 degrees yaw and a collider at 100 degrees
				// differ by 70, so the camera renders.
				if (Quaternion.Angle(checkCameraTr.rotation, boundsTr[i].rotation) < 90)
				{
					render = true;
					break;
				}
			}
		}

		myCamera.enabled = render;

		if(myRaceScreenCamera != null)
		{
			myRaceScreenCamera.enabled = render;
		}
		
	}
}
