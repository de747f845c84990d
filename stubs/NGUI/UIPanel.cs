// Part of the replacement for the NGUI toolkit: UIPanel, the group of widgets with alpha, depth and an optional clip rectangle.
using UnityEngine;

/// <summary>Holds the clipping kinds of a panel.</summary>
public class UIDrawCall
{
	public enum Clipping
	{
		None,
		TextureMask,
		SoftClip,
		ConstrainButDontClip,
	}
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	/// <summary>The clip rectangle before the offset: center x, center y, width, height, in the panel's space.</summary>
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	/// <summary>How far the clip rectangle is moved (scrolling moves the panel one way and the offset the other).</summary>
	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	/// <summary>The rectangle the panel shows: center x, center y, width, height, in the panel's space.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping == UIDrawCall.Clipping.None)
			{
				Vector2 size = GetViewSize();
				return new Vector4(0f, 0f, size.x, size.y);
			}
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	public float height { get { return GetViewSize().y; } }

	public override Vector3[] localCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z * 0.5f, x1 = r.x + r.z * 0.5f;
			float y0 = r.y - r.w * 0.5f, y1 = r.y + r.w * 0.5f;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	/// <summary>The size of the area the panel shows: its clip rectangle, or the screen (in UI units) when it does not clip.</summary>
	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		float w = Screen.width, h = Screen.height;
		UIRoot root = GetComponentInParent<UIRoot>();
		if (root != null && h > 0)
		{
			float scale = (float)root.activeHeight / h;
			w *= scale;
			h *= scale;
		}
		return new Vector2(w, h);
	}

	/// <summary>Sets the clip rectangle to (x, y, width, height) in the panel's space.</summary>
	public void SetRect(float x, float y, float width, float height)
	{
		mClipRange = new Vector4(x + width * 0.5f - mClipOffset.x, y + height * 0.5f - mClipOffset.y, width, height);
	}

	/// <summary>True when some of the widget falls inside the area the panel shows.</summary>
	public bool IsVisible(UIWidget w)
	{
		if (w == null) return false;
		if (mClipping == UIDrawCall.Clipping.None || mClipping == UIDrawCall.Clipping.ConstrainButDontClip) return true;

		Vector4 r = finalClipRegion;
		float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
		foreach (Vector3 corner in w.worldCorners)
		{
			Vector3 p = cachedTransform.InverseTransformPoint(corner);
			minX = Mathf.Min(minX, p.x); maxX = Mathf.Max(maxX, p.x);
			minY = Mathf.Min(minY, p.y); maxY = Mathf.Max(maxY, p.y);
		}
		return maxX > r.x - r.z * 0.5f && minX < r.x + r.z * 0.5f && maxY > r.y - r.w * 0.5f && minY < r.y + r.w * 0.5f;
	}

	/// <summary>
	/// Moves target so that targetBounds (in the panel's space) stays inside the clip rectangle, or covers it when larger.
	/// immediate moves it at once, otherwise a spring takes it there. True when it had to move.
	/// </summary>
	public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate)
	{
		Vector4 r = finalClipRegion;
		Vector3 offset = new Vector3(
			ConstrainOffset(targetBounds.min.x, targetBounds.max.x, r.x - r.z * 0.5f, r.x + r.z * 0.5f),
			ConstrainOffset(targetBounds.min.y, targetBounds.max.y, r.y - r.w * 0.5f, r.y + r.w * 0.5f),
			0f);
		if (offset.x == 0f && offset.y == 0f) return false;

		if (immediate)
		{
			target.localPosition = target.localPosition + offset;
			targetBounds.center = targetBounds.center + offset;
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
		}
		else
		{
			SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
		}
		return true;
	}

	static float ConstrainOffset(float min, float max, float areaMin, float areaMax)
	{
		if (max - min > areaMax - areaMin)
		{
			if (min > areaMin) return areaMin - min;
			if (max < areaMax) return areaMax - max;
		}
		else
		{
			if (min < areaMin) return areaMin - min;
			if (max > areaMax) return areaMax - max;
		}
		return 0f;
	}

	/// <summary>The panel that t belongs to: the nearest one on t or above it.</summary>
	public static UIPanel Find(Transform trans)
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null) return panel;
		}
		return null;
	}
}
