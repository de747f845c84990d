/*
 * Drives a tutorial overlay built from NGUI widgets. Four background bands cover the screen except
 * for one target widget, a highlight frames the target, and a pointer is shown: either a triangle
 * with a touch label, or an arrow, a circle and typed-out text. The Show methods activate the
 * overlay, call SetBoundary to size the bands around the target and anchor the highlight on it.
 * The arrow-type setters are called after a Show method and place the pointer pieces by anchor
 * offsets. Two pieces of state are shared between methods: _widgetCollider is on during a screen
 * intro until OnClick or OnFinishTypeWriterEffect turns it off, and _colliderTriangleGo is
 * switched on by OnClick and off by DisableNextCollider.
 */
using System.Collections;
using UnityEngine;


/// <summary>
/// Every serialized reference must be assigned in the Inspector, because the methods below
/// dereference them without null checks.
/// </summary>
public class TutorialTouchRegion : MonoBehaviour
{
	private const int nMaxTouchRegionType = 27 ;
	private const int nMaxScreenIntroType = 27 ;
	private const int nMaxRectRegionType = 21 ;

	#region Variable
	#region Inspector Setting
	[SerializeField] private UIWidget _BGLeft ;
	[SerializeField] private UIWidget _BGRight ;
	[SerializeField] private UIWidget _BGBottom ;
	[SerializeField] private UIWidget _BGTop ;
	[SerializeField] private UISprite _highlight ;
	/// <summary>
	/// _widgetTouchRegion, _widgetScreenIntro and _widgetRectRegion are indexed by casting
	/// TOUCHREGION_TYPE, SCREENINTRO_TYPE and RECTREGION_TYPE to int. Each enum value therefore
	/// needs an element at that index, and a value past the array end throws
	/// IndexOutOfRangeException.
	/// </summary>
	[SerializeField] public UIWidget[] _widgetTouchRegion ;
	[SerializeField] private UISprite _arrow ;
	[SerializeField] private UILabel _labelTouch ;
	[SerializeField] private UILabel _labelContentFreely ;
	[SerializeField] private TypewriterEffect _typewriterEffectFreely ;
	[SerializeField] private UIWidget _widgetCircle ;
	[SerializeField] private UISprite _textBGFreely ;
	[SerializeField] private BoxCollider _colliderTriangleGo ;
	[SerializeField] private UIWidget _widgetTriangle ;
	[SerializeField] private Triangle _triangle ;
	[SerializeField] private UIWidget _posLabelContent ;
	[SerializeField] protected UIWidget _widgetLabelContent ;
	/// <summary>
	/// The click list of this trigger is rebuilt by SetNextBtnClickDelegate and emptied by
	/// ResetNextBtnClickDelegate.
	/// </summary>
	[SerializeField] private UIEventTrigger _btnNextTrigger ;
	[SerializeField] private UIWidget _widgetCollider ;
	[SerializeField] private GameObject _goRectRegion_Result ;
	/// <summary>
	/// Every region-showing method and OnClickNextStep hide this collider; nothing in this class
	/// turns it on.
	/// </summary>
	public UIWidget _widgetColliderNextStep ;
	#endregion

	#region Setting Location
	// 1. Circle
	private int _circle_bottom_left ;
	/// <summary>
	/// These circle and label offsets have no initializer and are never assigned in this class, so
	/// each reads 0. SetScreenIntroArrowType then puts those edges exactly on the relative anchor
	/// point it picks.
	/// </summary>
	private int _circle_bottom_right ;
	private int _circle_bottom_bottom ;
	private int _circle_bottom_top ;
	private int _poslabelcontent_bottom_left ;
	private int _poslabelcontent_bottom_right ;
	private int _circle_top_left ;
	private int _circle_top_right ;
	private int _circle_top_bottom ;
	private int _circle_top_top ;
	private int _poslabelcontent_top_left ;
	private int _poslabelcontent_top_right ;
	private int _circle_left_left ;
	private int _circle_left_right ;
	private int _circle_left_bottom ;
	private int _circle_left_top ;
	private int _poslabelcontent_left_left ;
	private int _poslabelcontent_left_right ;
	private int _poslabelcontent_left_top ;
	private int _poslabelcontent_left_bottom ;
	private int _circle_right_left ;
	private int _circle_right_right ;
	private int _circle_right_bottom ;
	private int _circle_right_top ;
	private int _poslabelcontent_right_top ;
	private int _poslabelcontent_right_bottom ;
	#endregion

	#region Interactive Tutorial
	[SerializeField] public UIWidget[] _widgetScreenIntro ;
	[SerializeField] public UIWidget[] _widgetRectRegion ;
	#endregion

	#region Setting Location
	private int _BGLeft_LeftAnchor_Absoulte = -2000;
	private int _BGLeft_RightAnchor_Absoulte = 5;
	private int _BGLeft_BottomAnchor_Absoulte = 5;
	private int _BGLeft_TopAnchor_Absoulte = -5;

	private int _BGRight_LeftAnchor_Absoulte = -5;
	private int _BGRight_RightAnchor_Absoulte = 2000;
	private int _BGRight_BottomAnchor_Absoulte = 5;
	private int _BGRight_TopAnchor_Absoulte = -5;

	private int _BGBottom_LeftAnchor_Absoulte = -2000;
	private int _BGBottom_RightAnchor_Absoulte = 2000;
	private int _BGBottom_BottomAnchor_Absoulte = -1000;
	private int _BGBottom_TopAnchor_Absoulte = 5;

	private int _BGTop_LeftAnchor_Absoulte = -2000;
	private int _BGTop_RightAnchor_Absoulte = 2000;
	private int _BGTop_BottomAnchor_Absoulte = -5;
	private int _BGTop_TopAnchor_Absoulte = 1000;

	/// <summary>
	/// After SetAnchor points the highlight at a target, these offsets push each edge 10 units
	/// outward, so a 200×100 target gets a 220×120 frame.
	/// </summary>
	private int _highlight_LeftAnchor_Absoulte = -10;
	private int _highlight_RightAnchor_Absoulte = 10;
	private int _highlight_BottomAnchor_Absoulte = -10;
	private int _highlight_TopAnchor_Absoulte = 10;

	private int _arrow_center_left = -8;
	private int _arrow_center_right = 8;
	private int _arrow_BottomAnchor_Absoulte = -30;
	private int _arrow_TopAnchor_Absoulte = 16;

	private int _textBG_LeftAnchor_Absoulte = 70;
	private int _textBG_RightAnchor_Absoulte = 600;
	private int _textBG_BottomAnchor_Absoulte = -90;
	private int _textBG_TopAnchor_Absoulte = -20;

	// down
	private int _arrow_bottom_left = -8;
	/// <summary>
	/// BOTTOM arrow: its side edges sit 8 units either side of the highlight's center (16 wide),
	/// and it runs from 35 below to 9 above the highlight's bottom edge (44 tall). The label
	/// position's top and bottom both sit 50 below that edge.
	/// </summary>
	private int _arrow_bottom_right = 8;
	private int _arrow_bottom_bottom = -35;
	private int _arrow_bottom_top = 9;
	private int _poslabelcontent_bottom_top = -50;
	private int _poslabelcontent_bottom_bottom = -50;

	// up
	private int _arrow_top_left = -8;
	/// <summary>
	/// TOP mirrors BOTTOM: the arrow runs from 9 below to 35 above the highlight's top edge, and
	/// the label position sits 50 above that edge.
	/// </summary>
	private int _arrow_top_right = 8;
	private int _arrow_top_bottom = -9;
	private int _arrow_top_top = 35;
	private int _poslabelcontent_top_top = 50;
	private int _poslabelcontent_top_bottom = 50;

	// left
	private int _arrow_left_left = -35;
	/// <summary>
	/// The LEFT arrow spans from 35 outside to 9 inside the highlight's left edge, and from 8 below
	/// to 8 above its vertical center.
	/// </summary>
	private int _arrow_left_right = 9;
	private int _arrow_left_bottom = -8;
	private int _arrow_left_top = 8;

	// right
	private int _arrow_right_left = -9;
	/// <summary>
	/// RIGHT mirrors LEFT at the right edge. The label position's left and right edges both sit 30
	/// units right of that edge.
	/// </summary>
	private int _arrow_right_right = 35;
	private int _arrow_right_bottom = -8;
	private int _arrow_right_top = 8;
	private int _poslabelcontent_right_left = 30;
	private int _poslabelcontent_right_right = 30;
	#endregion
	#endregion Variable

	public void ShowRectRegionResult( bool bShow )
	{
		_goRectRegion_Result.SetActive( bShow ) ;
	}

	/// <summary>
	/// Toggles the four bands without resizing them. SetBoundary reactivates all four regardless of
	/// this flag, and HideBG does the same as ShowBG(false).
	/// </summary>
	public void ShowBG( bool bShow )
	{
		_BGLeft.gameObject.SetActive( bShow ) ;
		_BGRight.gameObject.SetActive( bShow ) ;
		_BGTop.gameObject.SetActive( bShow ) ;
		_BGBottom.gameObject.SetActive( bShow ) ;
	}

	/// <summary>
	/// Sizes and places the four bands so that they cover a virtual screen and leave a hole exactly
	/// the size of the target. The top and bottom bands span the full virtual width, while the left
	/// and right bands only cover the target's height. Only the target's position goes through
	/// transformOffset; its width and height are used unscaled.
	/// </summary>
	public void SetBoundary( UIWidget widgetTarget, Transform transformOffset = null )
	{
		float manualWidth = 0, manualHeight = 0 ;
		// When the device is at least as wide as the standard ratio, the virtual screen keeps the
		// standard height and widens; otherwise it keeps the standard width and grows taller. For
		// example, with a 1280×720 standard (ratio 16/9) on a 2:1 screen, manualWidth is 1280 × 2
		// / (16/9) = 1440 and manualHeight is 720.
		float ratio = ( ( float )Screen.width / ( float )Screen.height );
		if ( GlobalData.STANDARD_RESOLUTION_RATIO <= ratio )
		{
			manualWidth = GlobalData.STANDARD_RESOLUTION_WIDTH * (ratio / GlobalData.STANDARD_RESOLUTION_RATIO);
			manualHeight = GlobalData.STANDARD_RESOLUTION_HEIGHT ;
		}
		else
		{
			manualWidth = GlobalData.STANDARD_RESOLUTION_WIDTH ;
			manualHeight = GlobalData.STANDARD_RESOLUTION_HEIGHT * ( GlobalData.STANDARD_RESOLUTION_RATIO / ratio );
		}

		float X, Y;
		X = widgetTarget.transform.localPosition.x ;
		Y = widgetTarget.transform.localPosition.y;
		// With an offset, the target's local position is scaled by the offset's localScale and
		// shifted by its localPosition. For example, local x 100 with offset scale 0.5 and offset
		// x 40 gives X = 90.
		if( transformOffset != null )
		{
			X = widgetTarget.transform.localPosition.x * transformOffset.localScale.x + transformOffset.localPosition.x;
			Y = widgetTarget.transform.localPosition.y * transformOffset.localScale.y + transformOffset.localPosition.y;
		}

		Vector3 vPos = new Vector3(X, Y, 0f);

		// These are the target's edges in that space. A 200×100 widget at (0, 50) gives top 100,
		// bottom 0, left -100 and right 100.
		float tempTop = widgetTarget.height * ( 0.5f ) + vPos.y;
		float tempBottom = widgetTarget.height * ( -0.5f ) + vPos.y;
		float tempLeft = widgetTarget.width * ( -0.5f ) + vPos.x;
		float tempRight = widgetTarget.width * ( 0.5f ) + vPos.x;

		// manualWidth_half and manualHeight_half hold plus and minus half of manualHeight, the
		// virtual top and bottom edges. The two _inverse values hold minus and plus half of
		// manualWidth, the virtual left and right edges.
		float manualWidth_half = manualHeight * 0.5f;
		float manualHeight_half = manualHeight * ( -0.5f );
		float manualWidth_half_inverse = manualWidth * ( -0.5f );
		float manualHeight_half_inverse = manualWidth * ( 0.5f );


		float localWidgetWidth = 0, localWidgetHeight = 0 ;
		localWidgetWidth = manualWidth;
		// The top band fills from the target's top up to the virtual top. With the numbers above,
		// its height is ceil(|360 - 100|) = 260 and it is centered at y = 100 + 130 = 230, so it
		// spans 100 to 360. Rounding up keeps the band from falling short of the edge.
		localWidgetHeight = Mathf.Abs(manualWidth_half - tempTop);
		_BGTop.gameObject.SetActive( true );
		_BGTop.width = (int)localWidgetWidth;
		_BGTop.height = Mathf.CeilToInt(localWidgetHeight);
		_BGTop.gameObject.transform.localPosition = new Vector3(0, tempTop + ( _BGTop.height * ( 0.5f ) ), 0);
		
		localWidgetWidth = manualWidth;
		// The bottom band mirrors the top one. Its height is ceil(|-360 - 0|) = 360 and it is
		// centered at y = 0 - 180, so it spans -360 to 0.
		localWidgetHeight = Mathf.Abs(manualHeight_half - tempBottom);
		_BGBottom.gameObject.SetActive( true );
		_BGBottom.width = (int)localWidgetWidth;
		_BGBottom.height = Mathf.CeilToInt(localWidgetHeight);
		_BGBottom.gameObject.transform.localPosition = new Vector3(0, tempBottom + (_BGBottom.height * ( -0.5f ) ), 0);
		
		// The left band covers only the target's row. On a 1440-wide virtual screen its width is
		// ceil(|-720 - (-100)|) = 620, centered at x = -100 - 310 = -410 and at the target's y.
		localWidgetWidth = Mathf.Abs(manualWidth_half_inverse - tempLeft);
		localWidgetHeight = widgetTarget.height;
		_BGLeft.gameObject.SetActive( true );
		_BGLeft.width = Mathf.CeilToInt(localWidgetWidth);
		_BGLeft.height = (int)localWidgetHeight;
		_BGLeft.gameObject.transform.localPosition = new Vector3(tempLeft + ( _BGLeft.width * ( -0.5f ) ), vPos.y, 0);
		
		// The right band mirrors the left from the target's right edge to the virtual right edge;
		// with the same numbers it is 620 wide and centered at x = 410.
		localWidgetWidth = Mathf.Abs(manualHeight_half_inverse - tempRight);
		localWidgetHeight = widgetTarget.height;
		_BGRight.gameObject.SetActive( true );
		_BGRight.width = Mathf.CeilToInt(localWidgetWidth);
		_BGRight.height = (int)localWidgetHeight;
		_BGRight.gameObject.transform.localPosition = new Vector3(tempRight + ( _BGRight.width * ( 0.5f) ), vPos.y, 0);
	}

	/// <summary>
	/// Shows the overlay around a preset rect-region widget. Both colliders and every pointer
	/// element are hidden, leaving only the bands and the highlight.
	/// </summary>
	public void ShowRectRegion(RECTREGION_TYPE rectRegionType)
	{
		gameObject.SetActive(true);

		_widgetCollider.gameObject.SetActive(false);

		_widgetColliderNextStep.gameObject.SetActive(false);

		int rectRegionIndex = (int)rectRegionType;
		UIWidget widgetTarget = _widgetRectRegion[rectRegionIndex];
		// No offset is passed, so the preset widget's own local position is treated as lying in
		// the overlay's space.
		SetBoundary(widgetTarget);

		// highlight
		_highlight.SetAnchor(widgetTarget.transform);

		// These offsets are written after SetAnchor has pointed the highlight's edges at the
		// target.
		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

		// Init
		_posLabelContent.gameObject.SetActive(false);
		_arrow.gameObject.SetActive(false);
		_textBGFreely.gameObject.SetActive(false);
		_widgetCircle.gameObject.SetActive(false);
		_triangle.gameObject.SetActive(false);
		_labelTouch.gameObject.SetActive(false);
		_textBGFreely.gameObject.SetActive(false);

	}

	/// <summary>
	/// Works like the enum overload but for any widget, passing transformOffset through for a
	/// widget placed under another transform. The highlight still anchors to the widget itself.
	/// </summary>
	public void ShowRectRegion(UIWidget widget, Transform transformOffset = null)
	{
		gameObject.SetActive(true);

		_widgetCollider.gameObject.SetActive(false);

		_widgetColliderNextStep.gameObject.SetActive(false);

		SetBoundary(widget, transformOffset);

		// highlight
		_highlight.SetAnchor(widget.transform);

		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

		// Init
		_posLabelContent.gameObject.SetActive(false);
		_arrow.gameObject.SetActive(false);
		_textBGFreely.gameObject.SetActive(false);
		_widgetCircle.gameObject.SetActive(false);
		_triangle.gameObject.SetActive(false);
		_labelTouch.gameObject.SetActive(false);
		_textBGFreely.gameObject.SetActive(false);
	}

	/// <summary>
	/// Unlike ShowRectRegion, this only hides the text background. The triangle, touch label, arrow
	/// and circle keep their state until SetTouchRegionArrowType sets them.
	/// </summary>
	public void ShowTouchRegion(TOUCHREGION_TYPE touchRegionType)
	{
		gameObject.SetActive( true );

		_widgetCollider.gameObject.SetActive(false);

		_widgetColliderNextStep.gameObject.SetActive(false);

		int touchRegionIndex = (int)touchRegionType;
		UIWidget widgetTarget = _widgetTouchRegion[ touchRegionIndex ];
		SetBoundary( widgetTarget );

		// highlight
		_highlight.SetAnchor( widgetTarget.transform );
		
		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

		// Init
		_textBGFreely.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides only the bands; the highlight and pointer pieces are left as they are.
	/// </summary>
	public void HideBG()
	{
		_BGTop.gameObject.SetActive( false );
		_BGBottom.gameObject.SetActive( false );
		_BGLeft.gameObject.SetActive( false );
		_BGRight.gameObject.SetActive( false );
	}

	/// <summary>
	/// Hides the triangle and the touch label, so a touch prompt looks like a plain rect region;
	/// the bands and highlight stay.
	/// </summary>
	public void ShowTouchRegionToRectRegion()
	{
		// triangle
		_widgetTriangle.gameObject.SetActive(false);

		// label "Touch Here"
		_labelTouch.gameObject.SetActive(false);
	}

	/// <summary>
	/// With bDelay, the same steps run one frame later in ShowTouchRegionDelay, and this method
	/// returns before touching anything else. The object is activated first because Unity cannot
	/// start a coroutine on an inactive GameObject.
	/// </summary>
	public void ShowTouchRegion(UIWidget widget, Transform transformOffset = null, bool bDelay = false)
	{
		gameObject.SetActive(true);

		if ( bDelay == true )
		{
			StartCoroutine( ShowTouchRegionDelay( widget, transformOffset ) );
			return;
		}

		_widgetCollider.gameObject.SetActive(false);

		_widgetColliderNextStep.gameObject.SetActive(false);

		SetBoundary(widget, transformOffset);

		// highlight
		_highlight.SetAnchor(widget.transform);

		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

		// Init
		_textBGFreely.gameObject.SetActive(false);
	}

	/// <summary>
	/// Waits one frame and then repeats the immediate path of ShowTouchRegion. If the object is
	/// deactivated during that frame, Unity stops the coroutine and nothing is laid out.
	/// </summary>
	private IEnumerator ShowTouchRegionDelay( UIWidget widget, Transform transformOffset = null )
	{
		yield return null ;

		_widgetCollider.gameObject.SetActive(false);

		_widgetColliderNextStep.gameObject.SetActive(false);

		SetBoundary(widget, transformOffset);

		// highlight
		_highlight.SetAnchor(widget.transform);

		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;
		
		// Init
		_textBGFreely.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Call this after a ShowTouchRegion overload: it anchors the triangle to the highlight, so the
	/// highlight must already sit on the target. It hides the screen-intro pieces and shows the
	/// triangle, its animation and the touch label.
	/// </summary>
	public void SetTouchRegionArrowType(ARROWDIRECTION_TYPE direction)
	{
		// Init
		_posLabelContent.gameObject.SetActive(false);
		_arrow.gameObject.SetActive(false);
		_textBGFreely.gameObject.SetActive(false);
		_widgetCircle.gameObject.SetActive(false);

		// triangle
		_widgetTriangle.gameObject.SetActive(true);
		_widgetTriangle.SetAnchor(this._highlight.transform);

		_triangle.gameObject.SetActive(true);
		_triangle.ShowAnimation(direction);

		// label "Touch Here"
		_labelTouch.gameObject.SetActive(true);

		// direction / anchor
		if ( direction == ARROWDIRECTION_TYPE.LEFT )
		{
			// Each branch pins both edges of each axis to one point of the highlight. LEFT uses 33
			// units inside the left edge at the vertical center; RIGHT, BOTTOM and TOP use -33
			// from the right edge, +33 from the bottom and -33 from the top. A direction matching
			// no branch keeps the previous anchor values.
			_widgetTriangle.leftAnchor.relative = 0.0f ;
			_widgetTriangle.leftAnchor.absolute = 33 ;
			_widgetTriangle.rightAnchor.relative = 0.0f ;
			_widgetTriangle.rightAnchor.absolute = 33 ;
			_widgetTriangle.topAnchor.relative = 0.5f ;
			_widgetTriangle.topAnchor.absolute = 0 ;
			_widgetTriangle.bottomAnchor.relative = 0.5f ;
			_widgetTriangle.bottomAnchor.absolute = 0 ;
		}
		else if ( direction == ARROWDIRECTION_TYPE.RIGHT )
		{
			_widgetTriangle.leftAnchor.relative = 1.0f ;
			_widgetTriangle.leftAnchor.absolute = -33 ;
			_widgetTriangle.rightAnchor.relative = 1.0f ;
			_widgetTriangle.rightAnchor.absolute = -33 ;
			_widgetTriangle.topAnchor.relative = 0.5f ;
			_widgetTriangle.topAnchor.absolute = 0 ;
			_widgetTriangle.bottomAnchor.relative = 0.5f ;
			_widgetTriangle.bottomAnchor.absolute = 0 ;
		}
		else if ( direction == ARROWDIRECTION_TYPE.BOTTOM )
		{
			_widgetTriangle.leftAnchor.relative = 0.5f ;
			_widgetTriangle.leftAnchor.absolute = 0 ;
			_widgetTriangle.rightAnchor.relative = 0.5f ;
			_widgetTriangle.rightAnchor.absolute = 0 ;
			_widgetTriangle.topAnchor.relative = 0.0f ;
			_widgetTriangle.topAnchor.absolute = 33 ;
			_widgetTriangle.bottomAnchor.relative = 0.0f ;
			_widgetTriangle.bottomAnchor.absolute = 33 ;
		}
		else if ( direction == ARROWDIRECTION_TYPE.TOP )
		{
			_widgetTriangle.leftAnchor.relative = 0.5f ;
			_widgetTriangle.leftAnchor.absolute = 0 ;
			_widgetTriangle.rightAnchor.relative = 0.5f ;
			_widgetTriangle.rightAnchor.absolute = 0 ;
			_widgetTriangle.topAnchor.relative = 1.0f ;
			_widgetTriangle.topAnchor.absolute = -33 ;
			_widgetTriangle.bottomAnchor.relative = 1.0f ;
			_widgetTriangle.bottomAnchor.absolute = -33 ;
		}
	}

	/// <summary>
	/// Shows a preset screen-intro target with localized text and turns on _widgetCollider, which
	/// OnClick or OnFinishTypeWriterEffect later turn off. The pointer pieces are left for
	/// SetScreenIntroArrowType.
	/// </summary>
	public void ShowScreenIntro(SCREENINTRO_TYPE screenIntroType)
	{
		gameObject.SetActive(true);
		_widgetCollider.gameObject.SetActive(true);

		int screenIntroIndex = (int)screenIntroType;
		UIWidget widgetTarget = _widgetScreenIntro[screenIntroIndex];

		// The key is the prefix plus the enum's integer value, so index 3 gives
		// "Tutorial_ScreenIntro3".
		string strKey = "Tutorial_ScreenIntro" + screenIntroIndex;
		string strValue = Global.Inst.GetLocalizationTutorial(strKey);
		// Japanese text is set to size 28 and every other language to 30.
		if (Localization.language == "Japanese")
		{
			_labelContentFreely.fontSize = 28;
		}
		else
		{
			_labelContentFreely.fontSize = 30;
		}
		_labelContentFreely.text = strValue;

		SetBoundary(widgetTarget);
		
		_highlight.SetAnchor(widgetTarget.transform);
		
		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

	}

	/// <summary>
	/// Works like the enum overload with caller-supplied text, and passes transformOffset on to
	/// SetBoundary.
	/// </summary>
	public void ShowScreenIntro(UIWidget widget, string strValue, Transform transformOffset = null)
	{
		gameObject.SetActive(true);

		_widgetCollider.gameObject.SetActive(true);

		if (Localization.language == "Japanese")
		{
			_labelContentFreely.fontSize = 28;
		}
		else
		{
			_labelContentFreely.fontSize = 30;
		}
		_labelContentFreely.text = strValue;
		
		SetBoundary(widget, transformOffset);
		
		_highlight.SetAnchor(widget.transform);
		
		_highlight.leftAnchor.absolute = _highlight_LeftAnchor_Absoulte;
		_highlight.rightAnchor.absolute = _highlight_RightAnchor_Absoulte;
		_highlight.bottomAnchor.absolute = _highlight_BottomAnchor_Absoulte;
		_highlight.topAnchor.absolute = _highlight_TopAnchor_Absoulte;

	}
	
	/// <summary>
	/// Call this after a ShowScreenIntro overload. It shows the arrow, circle and label position,
	/// then sets their anchor values for the chosen side and restarts the typewriter. The circle
	/// anchors to the arrow, so the circle offsets are measured from the arrow.
	/// </summary>
	public void SetScreenIntroArrowType(ARROWDIRECTION_TYPE direction)
	{
		_posLabelContent.gameObject.SetActive(true);
		_arrow.gameObject.SetActive(true);
		_widgetCircle.gameObject.SetActive(true);
		_widgetCircle.SetAnchor(_arrow.gameObject);
		
		_triangle.gameObject.SetActive(false);
		_triangle.ShowAnimation(ARROWDIRECTION_TYPE.Go);
		
		_labelTouch.gameObject.SetActive(false);
		
		// direction
		if ( direction == ARROWDIRECTION_TYPE.LEFT )
		{
			// LEFT puts the arrow, circle and label position on the left edge, centered
			// vertically. The label content pivots right and moves 70 units left, so the text
			// extends leftward; no text background is shown.
			_arrow.leftAnchor.relative = 0.0f;
			_arrow.leftAnchor.absolute = _arrow_left_left;
			_arrow.rightAnchor.relative = 0.0f;
			_arrow.rightAnchor.absolute = _arrow_left_right;
			_arrow.bottomAnchor.relative = 0.5f;
			_arrow.bottomAnchor.absolute = _arrow_left_bottom;
			_arrow.topAnchor.relative = 0.5f;
			_arrow.topAnchor.absolute = _arrow_left_top;

			_widgetCircle.leftAnchor.relative = 0.0f;
			_widgetCircle.leftAnchor.absolute = _circle_left_left;
			_widgetCircle.rightAnchor.relative = 0.0f;
			_widgetCircle.rightAnchor.absolute = _circle_left_right;
			_widgetCircle.bottomAnchor.relative = 0.5f;
			_widgetCircle.bottomAnchor.absolute = _circle_left_bottom;
			_widgetCircle.topAnchor.relative = 0.5f;
			_widgetCircle.topAnchor.absolute = _circle_left_top;

			_posLabelContent.leftAnchor.relative = 0.0f;
			_posLabelContent.leftAnchor.absolute = _poslabelcontent_left_left;
			_posLabelContent.rightAnchor.relative = 0.0f;
			_posLabelContent.rightAnchor.absolute = _poslabelcontent_left_right;
			_posLabelContent.bottomAnchor.relative = 0.5f;
			_posLabelContent.bottomAnchor.absolute = _poslabelcontent_left_bottom;
			_posLabelContent.topAnchor.relative = 0.5f;
			_posLabelContent.topAnchor.absolute = _poslabelcontent_left_top;

			// freely
			_textBGFreely.gameObject.SetActive(false);
			_widgetLabelContent.pivot = UIWidget.Pivot.Right;
			_labelContentFreely.gameObject.SetActive(true);
			_typewriterEffectFreely.ResetToBeginning();
			_typewriterEffectFreely.enabled = true;

			// triangle
			_widgetTriangle.gameObject.SetActive(false);
			_widgetLabelContent.gameObject.transform.localPosition = new Vector3(-70f, 0f, 0f);
			SetWidgetTriangleAnchor(_labelContentFreely.gameObject);

			// arrow
			_arrow.spriteName = "tutorial_highlightLine(5.0)(5.0)";

			// OnClick, called right after the typewriter restarts, calls Finish on it. The whole
			// text therefore appears at once, _widgetCollider is hidden and _colliderTriangleGo is
			// enabled; every branch ends this way.
			OnClick();
		}
		else if ( direction == ARROWDIRECTION_TYPE.RIGHT )
		{
			// RIGHT uses the same layout on the right edge, with the label pivoting left at local
			// position zero so the text extends rightward.
			_arrow.leftAnchor.relative = 1f;
			_arrow.leftAnchor.absolute = _arrow_right_left;
			_arrow.rightAnchor.relative = 1f;
			_arrow.rightAnchor.absolute = _arrow_right_right;
			_arrow.bottomAnchor.relative = 0.5f;
			_arrow.bottomAnchor.absolute = _arrow_right_bottom;
			_arrow.topAnchor.relative = 0.5f;
			_arrow.topAnchor.absolute = _arrow_right_top;
			
			_widgetCircle.leftAnchor.relative = 1f;
			_widgetCircle.leftAnchor.absolute = _circle_right_left;
			_widgetCircle.rightAnchor.relative = 1f;
			_widgetCircle.rightAnchor.absolute = _circle_right_right;
			_widgetCircle.bottomAnchor.relative = 0.5f;
			_widgetCircle.bottomAnchor.absolute = _circle_right_bottom;
			_widgetCircle.topAnchor.relative = 0.5f;
			_widgetCircle.topAnchor.absolute = _circle_right_top;
			
			_posLabelContent.leftAnchor.relative = 1f;
			_posLabelContent.leftAnchor.absolute = _poslabelcontent_right_left;
			_posLabelContent.rightAnchor.relative = 1f;
			_posLabelContent.rightAnchor.absolute = _poslabelcontent_right_right;
			_posLabelContent.bottomAnchor.relative = 0.5f;
			_posLabelContent.bottomAnchor.absolute = _poslabelcontent_right_bottom;
			_posLabelContent.topAnchor.relative = 0.5f;
			_posLabelContent.topAnchor.absolute = _poslabelcontent_right_top;

			// freely
			_textBGFreely.gameObject.SetActive(false);
			_widgetLabelContent.pivot = UIWidget.Pivot.Left;
			_labelContentFreely.gameObject.SetActive(true);
			_typewriterEffectFreely.ResetToBeginning();
			_typewriterEffectFreely.enabled = true;
			
			// triangle
			_widgetTriangle.gameObject.SetActive(false);
			_widgetLabelContent.gameObject.transform.localPosition = new Vector3(0, 0, 0);
			SetWidgetTriangleAnchor(_labelContentFreely.gameObject);
			
			// arrow
			_arrow.spriteName = "tutorial_highlightLine(5.0)(5.0)";

			OnClick();
		}
		else if ( direction == ARROWDIRECTION_TYPE.BOTTOM )
		{
			// BOTTOM anchors below the highlight's bottom edge, shows the text background, pivots
			// the label on its top and uses the other arrow sprite.
			_arrow.leftAnchor.relative = 0.5f;
			_arrow.leftAnchor.absolute = _arrow_bottom_left;
			_arrow.rightAnchor.relative = 0.5f;
			_arrow.rightAnchor.absolute = _arrow_bottom_right;
			_arrow.bottomAnchor.relative = 0.0f;
			_arrow.bottomAnchor.absolute = _arrow_bottom_bottom;
			_arrow.topAnchor.relative = 0.0f;
			_arrow.topAnchor.absolute = _arrow_bottom_top;
			
			_widgetCircle.leftAnchor.relative = 0.5f;
			_widgetCircle.leftAnchor.absolute = _circle_bottom_left;
			_widgetCircle.rightAnchor.relative = 0.5f;
			_widgetCircle.rightAnchor.absolute = _circle_bottom_right;
			_widgetCircle.bottomAnchor.relative = 0.0f;
			_widgetCircle.bottomAnchor.absolute = _circle_bottom_bottom;
			_widgetCircle.topAnchor.relative = 0.0f;
			_widgetCircle.topAnchor.absolute = _circle_bottom_top;
			
			_posLabelContent.leftAnchor.relative = 0.5f;
			_posLabelContent.leftAnchor.absolute = _poslabelcontent_bottom_left;
			_posLabelContent.rightAnchor.relative = 0.5f;
			_posLabelContent.rightAnchor.absolute = _poslabelcontent_bottom_right;
			_posLabelContent.bottomAnchor.relative = 0.0f;
			_posLabelContent.bottomAnchor.absolute = _poslabelcontent_bottom_bottom;
			_posLabelContent.topAnchor.relative = 0.0f;
			_posLabelContent.topAnchor.absolute = _poslabelcontent_bottom_top;

			// freely
			_textBGFreely.gameObject.SetActive(true);
			_widgetLabelContent.pivot = UIWidget.Pivot.Top;
			_labelContentFreely.gameObject.SetActive(true);
			_typewriterEffectFreely.ResetToBeginning();
			_typewriterEffectFreely.enabled = true;
			
			// triangle
			_widgetTriangle.gameObject.SetActive(false);
			_widgetLabelContent.gameObject.transform.localPosition = new Vector3(0, 0, 0);
			SetWidgetTriangleAnchor(_labelContentFreely.gameObject);
			
			// arrow
			_arrow.spriteName = "tutorial_highlightLine(0.6)(0.6)";
			
			OnClick();
		}
		else if ( direction == ARROWDIRECTION_TYPE.TOP )
		{
			// TOP mirrors BOTTOM above the highlight's top edge, with the label pivoting on its
			// bottom.
			_arrow.leftAnchor.relative = 0.5f;
			_arrow.leftAnchor.absolute = _arrow_top_left;
			_arrow.rightAnchor.relative = 0.5f;
			_arrow.rightAnchor.absolute = _arrow_top_right;
			_arrow.bottomAnchor.relative = 1.0f;
			_arrow.bottomAnchor.absolute = _arrow_top_bottom;
			_arrow.topAnchor.relative = 1.0f;
			_arrow.topAnchor.absolute = _arrow_top_top;
			
			_widgetCircle.leftAnchor.relative = 0.5f;
			_widgetCircle.leftAnchor.absolute = _circle_top_left;
			_widgetCircle.rightAnchor.relative = 0.5f;
			_widgetCircle.rightAnchor.absolute = _circle_top_right;
			_widgetCircle.bottomAnchor.relative = 1.0f;
			_widgetCircle.bottomAnchor.absolute = _circle_top_bottom;
			_widgetCircle.topAnchor.relative = 1.0f;
			_widgetCircle.topAnchor.absolute = _circle_top_top;
			
			_posLabelContent.leftAnchor.relative = 0.5f;
			_posLabelContent.leftAnchor.absolute = _poslabelcontent_top_left;
			_posLabelContent.rightAnchor.relative = 0.5f;
			_posLabelContent.rightAnchor.absolute = _poslabelcontent_top_right;
			_posLabelContent.bottomAnchor.relative = 1.0f;
			_posLabelContent.bottomAnchor.absolute = _poslabelcontent_top_bottom;
			_posLabelContent.topAnchor.relative = 1.0f;
			_posLabelContent.topAnchor.absolute = _poslabelcontent_top_top;

			// freely
			_textBGFreely.gameObject.SetActive(true);
			_widgetLabelContent.pivot = UIWidget.Pivot.Bottom;
			_labelContentFreely.gameObject.SetActive(true);
			_typewriterEffectFreely.ResetToBeginning();
			_typewriterEffectFreely.enabled = true;
			
			// triangle
			_widgetTriangle.gameObject.SetActive(false);
			_widgetLabelContent.gameObject.transform.localPosition = new Vector3(0, 0, 0);
			SetWidgetTriangleAnchor(_labelContentFreely.gameObject);
			
			// arrow
			_arrow.spriteName = "tutorial_highlightLine(0.6)(0.6)";
			
			OnClick();
		}

		// The circle is activated again after the branch, so every call ends with it visible,
		// including a direction that matches no branch.
		_widgetCircle.gameObject.SetActive(true);
	}

	/// <summary>
	/// Pins the triangle 25 units right of goTarget's right edge, at its vertical middle, with both
	/// edges of each axis on that point. Every branch of SetScreenIntroArrowType passes the content
	/// label here.
	/// </summary>
	public void SetWidgetTriangleAnchor(GameObject goTarget)
	{
		_widgetTriangle.SetAnchor(goTarget.transform);
		_widgetTriangle.leftAnchor.relative = 1.0f;
		_widgetTriangle.leftAnchor.absolute = 25;
		_widgetTriangle.rightAnchor.relative = 1.0f;
		_widgetTriangle.rightAnchor.absolute = 25;
		_widgetTriangle.topAnchor.relative = 0.5f;
		_widgetTriangle.topAnchor.absolute = 0;
		_widgetTriangle.bottomAnchor.relative = 0.5f;
		_widgetTriangle.bottomAnchor.absolute = 0;
	}

	/// <summary>
	/// Only activates the triangle widget. Its position comes from the last SetWidgetTriangleAnchor
	/// or SetTouchRegionArrowType call.
	/// </summary>
	public void ShowTriangle()
	{
		_widgetTriangle.gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides _widgetCollider once the typewriter ends; OnClick includes the same step.
	/// </summary>
	public void OnFinishTypeWriterEffect()
	{
		_widgetCollider.gameObject.SetActive(false);
	}

	/// <summary>
	/// Rebuilds the next button's click list with DisableNextCollider first and the caller's
	/// delegate second, so _colliderTriangleGo is already off when the caller's code runs.
	/// DisableNextCollider is found by its name string, so renaming it breaks this link.
	/// </summary>
	public void SetNextBtnClickDelegate(EventDelegate eventDelegate)
	{
		_btnNextTrigger.onClick.Clear();

		EventDelegate _eventDelegate = new EventDelegate();
		_eventDelegate.target = this;
		_eventDelegate.methodName = "DisableNextCollider";
		_btnNextTrigger.onClick.Add(_eventDelegate);
		_btnNextTrigger.onClick.Add(eventDelegate);
	}

	/// <summary>
	/// Empties the whole list, including the DisableNextCollider entry.
	/// </summary>
	public void ResetNextBtnClickDelegate()
	{
		_btnNextTrigger.onClick.Clear();
	}
	
	/// <summary>
	/// SetNextBtnClickDelegate refers to this method by name, so it must stay public under this
	/// name. OnClick turns the collider back on.
	/// </summary>
	public void DisableNextCollider()
	{
		_colliderTriangleGo.enabled = false;
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides _widgetCollider, makes the typewriter show all its text at once, and enables
	/// _colliderTriangleGo, which undoes DisableNextCollider.
	/// </summary>
	public void OnClick()
	{
		_widgetCollider.gameObject.SetActive(false);
		_typewriterEffectFreely.Finish();
		_colliderTriangleGo.enabled = true;
	}

	public void ShowWidgetCollider( bool bShow )
	{
		_widgetCollider.gameObject.SetActive( bShow ) ;
	}

	/// <summary>
	/// The collider is hidden before Global is notified with TutorialNextStep, so it is already off
	/// when that call is made.
	/// </summary>
	public void OnClickNextStep()
	{
		_widgetColliderNextStep.gameObject.SetActive(false);
		Global.Inst.UpdateDelegate( UPDATE_TYPE.TutorialNextStep ) ;
	}

	/// <summary>
	/// Does the same as ResetNextBtnClickDelegate.
	/// </summary>
	public void ResetDelegate()
	{
		ResetNextBtnClickDelegate();
	}
}
