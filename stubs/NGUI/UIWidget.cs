// Part of the replacement for the NGUI toolkit: UIWidget, a rectangle with color, depth, size and pivot.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	/// <summary>Which point of the rectangle sits at the object's position.</summary>
	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	/// <summary>The pivot as a fraction of the size (0,0 = bottom-left, 1,1 = top-right).</summary>
	Vector2 pivotOffset
	{
		get
		{
			float x = (mPivot == Pivot.TopLeft || mPivot == Pivot.Left || mPivot == Pivot.BottomLeft) ? 0f
				: (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) ? 1f : 0.5f;
			float y = (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) ? 0f
				: (mPivot == Pivot.TopLeft || mPivot == Pivot.Top || mPivot == Pivot.TopRight) ? 1f : 0.5f;
			return new Vector2(x, y);
		}
	}

	public virtual Texture mainTexture
	{
		get { return null; }
		set { }
	}

	public override Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth;
			float y0 = -po.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	/// <summary>Sizes the widget to its content (its texture or sprite size where it has one) and rounds its position.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		cachedTransform.localPosition = pos;
	}

	/// <summary>Marks the widget as needing a redraw (nothing is drawn here).</summary>
	public virtual void MarkAsChanged() { }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Places the widget so that its rectangle is (x, y, width, height) in the parent's space.</summary>
	public void SetRect(float x, float y, float width, float height)
	{
		Vector2 po = pivotOffset;
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.Floor(x + width * po.x + 0.5f);
		pos.y = Mathf.Floor(y + height * po.y + 0.5f);
		cachedTransform.localPosition = pos;
		this.width = Mathf.FloorToInt(width + 0.5f);
		this.height = Mathf.FloorToInt(height + 0.5f);
	}

	protected override void UpdateAnchors()
	{
		Vector2 po = pivotOffset;
		Vector3 pos = cachedTransform.localPosition;
		float oldLeft = pos.x - po.x * mWidth;
		float oldBottom = pos.y - po.y * mHeight;
		float oldRight = oldLeft + mWidth;
		float oldTop = oldBottom + mHeight;

		float left = AnchorSide(leftAnchor, true, oldLeft);
		float right = AnchorSide(rightAnchor, true, oldRight);
		float bottom = AnchorSide(bottomAnchor, false, oldBottom);
		float top = AnchorSide(topAnchor, false, oldTop);

		if (left != oldLeft || right != oldRight || bottom != oldBottom || top != oldTop)
			SetRect(left, bottom, right - left, top - bottom);
	}
}
