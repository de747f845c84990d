/*
 * Holds a sprite, an animation and a symbol index that defaults to -1.
 */
using UnityEngine;

public class GachaSymbol : MonoBehaviour {
	
	public UISprite				m_sprite					= null;
	public Animation			m_ani						= null;

	[HideInInspector]
	public int					m_symbol					= -1;

	void Start() {
	
	}
	
	void Update() {
	
	}
}
