// Part of the replacement for the NGUI toolkit: UIRect, the base of widgets and panels (alpha, corners, anchors).
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>One side's anchor: the side sits at relative (0 = the target's left/bottom, 1 = its right/top) plus absolute pixels.</summary>
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }

	/// <summary>Corners in the object's own space: bottom-left, top-left, top-right, bottom-right.</summary>
	public abstract Vector3[] localCorners { get; }

	/// <summary>The same corners in world space.</summary>
	public virtual Vector3[] worldCorners
	{
		get
		{
			Vector3[] corners = localCorners;
			Transform t = cachedTransform;
			for (int i = 0; i < 4; ++i) corners[i] = t.TransformPoint(corners[i]);
			return corners;
		}
	}

	protected bool isAnchored
	{
		get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
	}

	/// <summary>Marks the rect as needing a redraw (nothing is drawn here).</summary>
	public virtual void Invalidate(bool includeChildren) { }

	/// <summary>Anchors all four sides to the edges of t.</summary>
	public virtual void SetAnchor(Transform t)
	{
		leftAnchor.target = t; leftAnchor.relative = 0f; leftAnchor.absolute = 0;
		rightAnchor.target = t; rightAnchor.relative = 1f; rightAnchor.absolute = 0;
		bottomAnchor.target = t; bottomAnchor.relative = 0f; bottomAnchor.absolute = 0;
		topAnchor.target = t; topAnchor.relative = 1f; topAnchor.absolute = 0;
		UpdateAnchors();
	}

	public void SetAnchor(GameObject go)
	{
		SetAnchor(go != null ? go.transform : null);
	}

	protected virtual void Update()
	{
		if (isAnchored) UpdateAnchors();
	}

	/// <summary>Places the rect's sides from its anchors, in the space of its parent.</summary>
	protected virtual void UpdateAnchors() { }

	/// <summary>The value a side gets from its anchor, in the parent's space; the current side when unanchored.</summary>
	protected float AnchorSide(AnchorPoint anchor, bool horizontal, float current)
	{
		if (anchor.target == null) return current;
		Transform parent = cachedTransform.parent;
		Vector3[] corners;
		UIRect rect = anchor.target.GetComponent<UIRect>();
		if (rect != null) corners = rect.worldCorners;
		else
		{
			Vector3 p = anchor.target.position;
			corners = new Vector3[] { p, p, p, p };
		}
		for (int i = 0; i < 4; ++i) if (parent != null) corners[i] = parent.InverseTransformPoint(corners[i]);
		float from = horizontal ? corners[0].x : corners[0].y;
		float to = horizontal ? corners[2].x : corners[2].y;
		return from + (to - from) * anchor.relative + anchor.absolute;
	}
}
