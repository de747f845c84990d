/*
 * Holds four widgets, top, left, right and bottom, and moves their inner edges through NGUI anchor
 * offsets so they cover input everywhere except an optional rectangular opening. Block takes the
 * opening directly as a RectOffset, or derives it from a widget either at once or one frame later.
 * ClearBlock collapses every blocker so nothing is covered. Screen width is read from the top
 * blocker and height from the left one, so those widgets must already span the screen.
 */
using System.Collections;
using UnityEngine;

namespace Collection
{
	public class InputBlocker : MonoBehaviour
	{
		[SerializeField] private UIWidget _WidgetBlocker_Top = null;
		[SerializeField] private UIWidget _WidgetBlocker_Left = null;
		[SerializeField] private UIWidget _WidgetBlocker_Right = null;
		[SerializeField] private UIWidget _WidgetBlocker_Bottom = null;
		
		public InputBlocker()
		{
		}
		
		public void Block(RectOffset rectException = null)
		{
			// Each inner edge is offset by half the screen plus the matching edge of the opening.
			// The widget overload subtracts the same half-screen shift, so the blockers stop at
			// the sides of the opening.
			int nScreenWidth = _WidgetBlocker_Top.width;
			int nScreenHeight = _WidgetBlocker_Left.height;
			
			if (rectException != null)
			{
				_WidgetBlocker_Top.bottomAnchor.absolute = (int)(-(nScreenHeight * 0.5) + rectException.top);
				_WidgetBlocker_Left.rightAnchor.absolute = (int)((nScreenWidth * 0.5) + rectException.left);
				_WidgetBlocker_Right.leftAnchor.absolute = (int)((nScreenWidth * 0.5) + rectException.right);
				_WidgetBlocker_Bottom.topAnchor.absolute = (int)(-(nScreenHeight * 0.5) + rectException.bottom);
			}
			else
			{
				_WidgetBlocker_Top.bottomAnchor.absolute = -nScreenHeight;
				_WidgetBlocker_Left.rightAnchor.absolute = nScreenWidth;
				_WidgetBlocker_Right.leftAnchor.absolute = -nScreenWidth;
				_WidgetBlocker_Bottom.topAnchor.absolute = nScreenHeight;
			}
		}
		
		public void Block(UIWidget widget, bool bDelay = false)
		{
			if (bDelay)
			{
				StartCoroutine(BlockDelay(widget));
			}
			else
			{
				int nScreenWidth = _WidgetBlocker_Top.width;
				int nScreenHeight = _WidgetBlocker_Left.height;
				
				// Treats the widget's local position as its centre. Example: centre (100, 50),
				// size 200x80 and screen 1280x720 give top 90, left 0, right 200, bottom 10. After
				// the half-screen shift these become 450, -640, -440 and 370. Block then sets the
				// anchors to -360+450=90, 640-640=0, 640-440=200 and -360+370=10, which are the
				// widget's own edges. Casting to int truncates fractions.
				RectOffset exceptionRect = new RectOffset();
				exceptionRect.top = (int)(widget.transform.localPosition.y + (widget.height * 0.5));
				exceptionRect.left = (int)(widget.transform.localPosition.x - (widget.width * 0.5));
				exceptionRect.right = (int)(widget.transform.localPosition.x + (widget.width * 0.5));
				exceptionRect.bottom = (int)(widget.transform.localPosition.y - (widget.height * 0.5));
				
				exceptionRect.top += (int)(nScreenHeight * 0.5);
				exceptionRect.bottom += (int)(nScreenHeight * 0.5);
				exceptionRect.left -= (int)(nScreenWidth * 0.5);
				exceptionRect.right -= (int)(nScreenWidth * 0.5);
				
				Block(exceptionRect);
			}
		}
		
		private IEnumerator BlockDelay(UIWidget widget)
		{
			// Waits one frame before measuring the widget, then repeats the computation of the
			// immediate branch.
			yield return null;
			
			int nScreenWidth = _WidgetBlocker_Top.width;
			int nScreenHeight = _WidgetBlocker_Left.height;
			
			RectOffset exceptionRect = new RectOffset();
			exceptionRect.top = (int)(widget.transform.localPosition.y + (widget.height * 0.5));
			exceptionRect.left = (int)(widget.transform.localPosition.x - (widget.width * 0.5));
			exceptionRect.right = (int)(widget.transform.localPosition.x + (widget.width * 0.5));
			exceptionRect.bottom = (int)(widget.transform.localPosition.y - (widget.height * 0.5));
			
			exceptionRect.top += (int)(nScreenHeight * 0.5);
			exceptionRect.bottom += (int)(nScreenHeight * 0.5);
			exceptionRect.left -= (int)(nScreenWidth * 0.5);
			exceptionRect.right -= (int)(nScreenWidth * 0.5);
			
			Block(exceptionRect);
		}
		
		public void ClearBlock()
		{
			// Sets each inner anchor to the matching outer one, giving every blocker zero
			// thickness.
			_WidgetBlocker_Top.bottomAnchor.absolute = _WidgetBlocker_Top.topAnchor.absolute;
			_WidgetBlocker_Left.rightAnchor.absolute = _WidgetBlocker_Left.leftAnchor.absolute;
			_WidgetBlocker_Right.leftAnchor.absolute = _WidgetBlocker_Right.rightAnchor.absolute;
			_WidgetBlocker_Bottom.topAnchor.absolute = _WidgetBlocker_Bottom.bottomAnchor.absolute;
		}
	}
}
