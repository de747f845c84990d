/*
 * Resizes a room-list layout as this object moves vertically. Start records baselines for the
 * panel's clip region, the bottom scroll position, the scroll bar's height and position, and the
 * sprite height. Whenever the local y changes, LateUpdate recomputes every value from those
 * baselines rather than adding to the previous result. Init puts the object back at the origin and
 * resets the sprite height to 203.
 */
using UnityEngine;

public class RoomListClipSizeUpdate : MonoBehaviour
{
	public UIPanel _roomList;
	public GameObject _bottomScroll;
	public UISprite _scrollBar;
	public UISprite _scrollBarSprite;
	public GameObject _tween;

	private Vector4 _clipRoomList;
	private Vector3 _posBottomScroll;
	private int _dimensionHeight;
	private Vector3 _posScrollBar;
	private int _dimensionSpriteHeight;

	private UIScrollBar _uiScrollBar;
	private UITweener _uiTweener;
	private bool checkTween;

	public float _height;

	/// <summary>
	/// Starts at a value that differs from any normal position, so the first LateUpdate applies the
	/// layout.
	/// </summary>
	private float _prevY = 10000.0f;
	// Use this for initialization
	void Start()
	{

		_clipRoomList = _roomList.baseClipRegion;
		_posBottomScroll = _bottomScroll.transform.localPosition;
		_dimensionHeight = (int)_scrollBar.height;
		_dimensionSpriteHeight = (int)_scrollBarSprite.height;
		_posScrollBar = _scrollBar.gameObject.transform.localPosition;


		_uiScrollBar	= _scrollBar.gameObject.GetComponent<UIScrollBar>();
		_uiTweener		= _tween.GetComponent<UITweener>();

		transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
	}

	public void Init()
	{
		transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		_dimensionSpriteHeight = 203;
		_scrollBarSprite.height = _dimensionSpriteHeight;
		
	}

	void LateUpdate()
	{
		if (_prevY != transform.localPosition.y)
		{

			_prevY = transform.localPosition.y;
			
			float absPosY = Mathf.Abs(transform.localPosition.y);

			Vector4		_cRoomList		= _clipRoomList;
			Vector3		_cBottomScroll	= _posBottomScroll;
			int			_iDimensionHeight		= _dimensionHeight;
			int			_iDimensionSpriteHeight = _dimensionSpriteHeight;
			Vector3		_cScrollBar		= _posScrollBar;

			//스크롤 바가 차지하는 만큼 _roomList 의 yAxisClip 설정
		
			_cRoomList.y += absPosY / 2.0f;
			// With y = -40, the clip centre rises by 20 and its height shrinks by 40, the bottom
			// scroll moves up 40, the bar moves up 20 and shrinks by 40, and the sprite height
			// becomes its baseline plus y, i.e. minus 40.
			_cRoomList.w -= absPosY;
			_iDimensionSpriteHeight = Mathf.RoundToInt(_iDimensionSpriteHeight + transform.localPosition.y);

			_cBottomScroll.y += absPosY;
			_cScrollBar.y += absPosY / 2.0f;
			_iDimensionHeight -= (int)absPosY;

			_roomList.baseClipRegion = _cRoomList;
			_scrollBar.height = _iDimensionHeight;
			_scrollBar.gameObject.transform.localPosition = _cScrollBar;
			_bottomScroll.transform.localPosition = _cBottomScroll;
			
			_scrollBarSprite.height = _iDimensionSpriteHeight;

			// The value is set to the opposite end and then back, so both assignments are real
			// changes and the bar reacts to its new size while ending at the original position.
			float test = _uiScrollBar.value;					
			if (test < 0.5f)
			{
				_uiScrollBar.value = 1.0f;
			}
			else
			{
				_uiScrollBar.value = 0.0f;
			}
			_uiScrollBar.value = test;
		}
	}

}
