// Part of the stand-in for Unity's Standard Assets (UnityStandardAssets.ImageEffects.PostEffectsBase and DepthOfField, Water): state holders, nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>
	/// The base of the camera effects; the three flags say on which race course the effect is on.
	/// </summary>
	public class PostEffectsBase : MonoBehaviour
	{
		public bool desertRacecourse;
		public bool grasslandRacecourse;
		public bool waterRacecourse;
	}

	public class DepthOfField : PostEffectsBase
	{
		public Transform focalTransform;
	}
}

public class Water : MonoBehaviour
{
	private Camera _curCamera;

	/// <summary>
	/// The camera whose view the water reflects.
	/// </summary>
	public void SetCurCamera(Camera camera)
	{
		_curCamera = camera;
	}
}
