/*
 * Keeps the NGUI UIRoot's manual height in step with the screen, so that screens taller than 16:9
 * get a proportionally taller virtual height. It resizes in Awake and again whenever Update sees
 * the screen size change.
 */
using UnityEngine;

public class CameraResizer : MonoBehaviour
{
	public const float	DEF_ORTHOGRAPHIC_SIZE	= 360f;
	public const float	DEF_SCREEN_WIDTH		= 1280f;
	public const float	DEF_SCREEN_HEIGHT	= 720f;
	public const float	DEF_SCREEN_RATIO		= 9f / 16f;
	private int			_nScreenHeight		= 0;
	private int			_nScreenWidth		= 0;

	private float _fHeight = DEF_SCREEN_HEIGHT;

		// Use this for initialization
	void Awake()
	{
		Resize();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (_nScreenWidth != Screen.width || _nScreenHeight != Screen.height) {
			Resize();
		}
	}
	
	public void Resize()
	{
		_nScreenHeight	= Screen.height;
		_nScreenWidth	= Screen.width;
		
		UIRoot uiRoot			= this.gameObject.GetComponent<UIRoot>(); 
		float fCurScreenRatio	= (float)_nScreenHeight	/	(float)_nScreenWidth;
	
		// Only screens taller than 16:9 change manualHeight; wider screens keep their current
		// value. For example, at 1024x768 the ratio is 0.75 / 0.5625 ≈ 1.333, so 720 becomes 960.
		if ( DEF_SCREEN_RATIO < fCurScreenRatio ) {
			float fMultRatio = fCurScreenRatio / DEF_SCREEN_RATIO;

			float fResizeHeight = _fHeight;
			fResizeHeight *= fMultRatio;
			
			uiRoot.manualHeight = (int)fResizeHeight;
		}
	}
}
