// Part of the replacement for the NGUI toolkit: UIScrollView (and its older name UIDraggablePanel), UIDragScrollView, UICenterOnChild.
using UnityEngine;

/// <summary>
/// A panel whose content scrolls: moving the panel's object one way and its clip offset the other keeps the visible
/// area in place while the content moves through it.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
		/// <summary>Both ways (the game's own addition).</summary>
		Semifree,
	}

	public delegate void OnDragNotification();

	public Movement movement = Movement.Horizontal;

	/// <summary>The allowed move per axis when movement is Custom.</summary>
	public Vector2 customMovement;

	/// <summary>Called when a drag of the view ends.</summary>
	public OnDragNotification onDragFinished;

	/// <summary>How fast the content still moves after a drag (no drags happen here, so it stays still).</summary>
	public Vector3 currentMomentum { get; set; }

	UIPanel mPanel;

	UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	bool canMoveHorizontally
	{
		get { return movement != Movement.Vertical && (movement != Movement.Custom || customMovement.x != 0f); }
	}

	bool canMoveVertically
	{
		get { return movement != Movement.Horizontal && (movement != Movement.Custom || customMovement.y != 0f); }
	}

	/// <summary>Moves the content by relative (in the panel's space), keeping the visible area where it is.</summary>
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		if (panel != null)
		{
			Vector2 co = panel.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			panel.clipOffset = co;
		}
	}

	/// <summary>
	/// Scrolls to a fraction of the content: x from its left edge (0) to its right edge (1), y from its top edge (0)
	/// to its bottom edge (1), on the axes the view can move along.
	/// </summary>
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
		Vector4 clip = panel.finalClipRegion;
		float halfW = clip.z * 0.5f, halfH = clip.w * 0.5f;

		Vector3 move = Vector3.zero;
		if (canMoveHorizontally)
		{
			float left = b.min.x + Mathf.Clamp01(x) * Mathf.Max(0f, b.size.x - clip.z);
			move.x = (clip.x - halfW) - left;
		}
		if (canMoveVertically)
		{
			float top = b.max.y - Mathf.Clamp01(y) * Mathf.Max(0f, b.size.y - clip.w);
			move.y = (clip.y + halfH) - top;
		}
		if (move.x != 0f || move.y != 0f) MoveRelative(move);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Scrolls back to the top-left of the content.</summary>
	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, true);
	}

	/// <summary>Shows the scroll position on the view's scroll bars (this view has none to show it on).</summary>
	public virtual void UpdateScrollbars(bool recalculateBounds)
	{
	}
}

/// <summary>The older name of UIScrollView.</summary>
public class UIDraggablePanel : UIScrollView
{
}

/// <summary>Passes drags on its object to the scroll view (no drags happen here).</summary>
public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>Scrolls the view so that a child sits in its middle.</summary>
public class UICenterOnChild : MonoBehaviour
{
	const float springStrength = 8f;

	GameObject mCenteredObject;

	/// <summary>The child last centered on.</summary>
	public GameObject centeredObject { get { return mCenteredObject; } }

	public void CenterOn(Transform target)
	{
		if (target == null) return;
		UIPanel panel = UIPanel.Find(transform);
		if (panel == null) return;

		mCenteredObject = target.gameObject;
		Transform panelTrans = panel.cachedTransform;
		Vector4 clip = panel.finalClipRegion;
		Vector3 center = panelTrans.TransformPoint(new Vector3(clip.x, clip.y, 0f));
		Vector3 offset = target.position - center;
		Vector3 localOffset = panelTrans.InverseTransformDirection(offset);

		UIScrollView view = panel.GetComponent<UIScrollView>();
		if (view != null && view.movement == UIScrollView.Movement.Horizontal) localOffset.y = 0f;
		if (view != null && view.movement == UIScrollView.Movement.Vertical) localOffset.x = 0f;
		localOffset.z = 0f;

		SpringPanel.Begin(panel.gameObject, panelTrans.localPosition - localOffset, springStrength);
	}
}
