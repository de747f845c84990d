/*
 * Gives this object's renderer, or the renderer of a ParticleSystem on it, its own copy of its
 * material with the render queue set from m_renderQueue, and destroys that copy when the component
 * is destroyed.
 */
using UnityEngine;

public class DalberenRenderQueue : MonoBehaviour {
	
	protected Material m_mat;
	/// <summary>
	/// Set in the Inspector before Start runs; 3000 is Unity's Transparent queue.
	/// </summary>
	public int m_renderQueue = 3000;

	// Use this for initialization
	void Start () {
		
		Renderer aRenderer = this.GetComponent<Renderer>();

		if ( null == aRenderer )
		{
			ParticleSystem particle = this.GetComponent<ParticleSystem>();
			if ( null != particle )
			{
				aRenderer = particle.GetComponent<Renderer>();
			}
		}

		if ( null != aRenderer )
		{
			m_mat = new Material( aRenderer.material );
			m_mat.renderQueue = m_renderQueue;
			aRenderer.material = m_mat;
		}
	}

	void OnDestroy()
	{
		if ( null != m_mat )
		{
			GameObject.Destroy( m_mat );
			m_mat = null;
		}
	}
}
