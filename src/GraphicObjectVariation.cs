/*
 * Prepares this object's dressing once through ObjectSet, which GraphicObject.LoadComplete calls:
 * it caches particle systems and collider bounds for each culling entry and destroys mesh objects
 * whose renderers are disabled. Afterwards Update plays or stops each entry's particles as its
 * cached bounds enter or leave the view of CheckCamera, which must be assigned before any culling
 * happens.
 */
using UnityEngine;

public class GraphicObjectVariation : MonoBehaviour
{
	[System.Serializable]
	public struct CullingParticle{
		public GameObject baseObject;
		public Collider baseCollider;

		[HideInInspector]
		public ParticleSystem[] particleSystems;
		[HideInInspector]
		public Bounds particleBound;
		[HideInInspector]
		public Transform particleBoundTr;
	}

	public GameObject[] autoRemoveObj;
	public CullingParticle[] cullingParticles;

	Camera checkCamera;
	Transform checkCameraTr;
	public Camera CheckCamera
	{
		get {
			return checkCamera;
		}

		set {
			checkCamera = value;
			checkCameraTr = checkCamera.transform;
		}
	}

	/// <summary>
	/// Last applied play state per culling entry; created by ObjectSet, so ObjectSet must run
	/// before CullingCheck compares states.
	/// </summary>
	bool[] particleEnabled = null;

	public void ObjectSet()
	{
		if (cullingParticles != null)
		{
			particleEnabled = new bool[cullingParticles.Length];
			for (int n = 0; n < cullingParticles.Length; ++n)
			{
				if (cullingParticles[n].baseObject == null)
					continue;

				cullingParticles[n].particleSystems = cullingParticles[n].baseObject.GetComponentsInChildren<ParticleSystem>();
				if(cullingParticles[n].baseCollider != null)
				{
					// Bounds is a struct, so this is a snapshot taken once; later movement of the
					// collider does not change the culling test.
					cullingParticles[n].particleBound = cullingParticles[n].baseCollider.bounds;
					cullingParticles[n].particleBoundTr = cullingParticles[n].baseCollider.transform;
				}
			}
		}

		if (autoRemoveObj != null)
		{
			MeshRenderer[] meshrenderer;
			GameObject checkGameObject = null;
			bool bCheck = false;

			for (int i = 0; i < autoRemoveObj.Length; i++)
			{
				if (autoRemoveObj[i] == null)
					continue;

				// Renderers are grouped by GameObject in the order found; on reaching a renderer
				// of a different object, the previous object is destroyed if none of its renderers
				// were enabled, and this tracking carries over between autoRemoveObj entries.
				meshrenderer = autoRemoveObj[i].GetComponentsInChildren<MeshRenderer>();
				for (int n = 0; n < meshrenderer.Length; ++n)
				{
					//같은 게임오브젝트가 아니라면
					if(checkGameObject != meshrenderer[n].gameObject)
					{
						//조건을 채우지 못했다면
						if(checkGameObject != null && bCheck == false)
						{
							DestroyObject(checkGameObject);
						}
						bCheck = false;
					}
					checkGameObject = meshrenderer[n].gameObject;

					if (meshrenderer[n].enabled == true)
					{
						bCheck = true;
					}
				}
			}
		}

		// The forced pass stops every entry's particles and records them as off, so the next
		// Update starts the visible ones.
		CullingCheck(true);
	}
	
	void Update()
	{
		CullingCheck(false);
	}

	void CullingCheck(bool bForceSet)
	{
		if(checkCamera == null)
			return;

		if (cullingParticles == null)
			return;

		if (cullingParticles.Length == 0)
			return;
		
		for (int i = 0; i < cullingParticles.Length; i++)
		{
			bool bCheck = false;
			if(bForceSet == false)
			{
				Plane[] planes = GeometryUtility.CalculateFrustumPlanes(checkCamera);
				if (GeometryUtility.TestPlanesAABB(planes, cullingParticles[i].particleBound) == true)
				{
					bCheck = true;
				}
			}
			
			if (bForceSet || particleEnabled[i] != bCheck)
			{
				if (cullingParticles[i].particleSystems != null)
				{
					for(int n=0; n<cullingParticles[i].particleSystems.Length; ++n){
						if (bCheck)
						{
							cullingParticles[i].particleSystems[n].Play();
						}
						else
						{
							cullingParticles[i].particleSystems[n].Stop();
						}	
					}
				}

				particleEnabled[i] = bCheck;
			}
		}
	}
}
