/*
 * Resizes NGUI container widgets to the current screen. The full container fills the screen, the
 * top container gets a fixed 40-pixel height at the top, and the content container fills the
 * height that remains below it. Start applies this layout once. Update applies it again only when
 * Screen.width or Screen.height differs from the cached values.
 */
using UnityEngine;

public class ContainerSizeAdjust : MonoBehaviour 
{
	public GameObject _containerFull;
	public GameObject _containerTop;
	public GameObject _containerContent;
	public GameObject _containerBottom;
	
	public int _ratioTop;
	public int _ratioContent;
	public int _ratioBottom;
	
	
	private Vector2 _sizeContainerFull;
	private Vector2 _sizeContainerTop;
	private Vector2 _sizeContainerContent;
	private Vector2 _sizeContainerBottom;
	
	private int _screenWidth;
	private int _screenHeight;
    /// <summary>
    /// Fixed top-bar height in pixels; the content container's height and offset are both derived
    /// from it.
    /// </summary>
    private float _fTopHeight = 40f;

	// Use this for initialization
	void Start () 
	{
		_sizeContainerFull = _containerFull.GetComponent<UIWidget>().localSize;
		_sizeContainerTop = _containerTop.GetComponent<UIWidget>().localSize;
		_sizeContainerContent = _containerContent.GetComponent<UIWidget>().localSize;
		_sizeContainerBottom = _containerBottom.GetComponent<UIWidget>().localSize;
		
		_screenWidth = Screen.width;
		_screenHeight = Screen.height;
		
		// Positions are set directly after SetRect, so the containers' final places come from
		// these localPosition values.
		_containerFull.GetComponent<UIWidget>().SetRect(0, 0, Screen.width, Screen.height );
		_containerFull.transform.localPosition = Vector3.zero;
		

        _containerTop.GetComponent<UIWidget>().SetRect(0, 0, Screen.width, _fTopHeight);
		// With centered widgets on a 1080-high screen, y = 540 - 20 = 520, so the bar spans 500 to
		// 540 and ends at the screen's top edge.
		_containerTop.transform.localPosition = new Vector3(
			0, Screen.height / 2f - _fTopHeight / 2, 0);

        _containerContent.GetComponent<UIWidget>().SetRect(0, 0, Screen.width, Screen.height - _fTopHeight);
        // Moving down by half the bar height puts the content directly under the bar: for 1080
        // pixels the height is 1040, the centre is -20, and the top edge is -20 + 520 = 500.
        _containerContent.transform.localPosition = new Vector3(
            0, -_fTopHeight / 2, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Comparing against the cached ints runs the layout once per resolution change instead of
		// every frame.
		if(_screenWidth != Screen.width || _screenHeight != Screen.height)
		{
			_screenWidth = Screen.width;
			_screenHeight = Screen.height;
			
			_containerFull.GetComponent<UIWidget>().SetRect(0, 0, Screen.width, Screen.height );
			_containerFull.transform.localPosition = Vector3.zero;
			

            _containerTop.GetComponent<UIWidget>().SetRect(0, 0, Screen.width, _fTopHeight);
			_containerTop.transform.localPosition = new Vector3(
				0, Screen.height / 2f - _fTopHeight / 2, 0);
            
			_containerContent.GetComponent<UIWidget>().SetRect(0, 0, Screen.width, Screen.height - _fTopHeight);
			_containerContent.transform.localPosition = new Vector3(
				0, -_fTopHeight / 2, 0);
		}
	}
}
