using UnityEngine;

[AddComponentMenu("NGUI/UI/Top Button Tooltip")]
public class TopBtnTooltip : MonoBehaviour
{
	protected static TopBtnTooltip mInstance;

	public Camera uiCamera;
	public UILabel text;
	public UISprite background;
	public float appearSpeed = 10f;
	public bool scalingTransitions = true;
	protected Transform mTrans;
	protected float mTarget = 0f;
	protected float mCurrent = 0f;
	protected Vector3 mPos;
	protected Vector3 mSize = Vector3.zero;
	protected UIWidget[] mWidgets;

	/// <summary>
	/// Whether the tooltip is currently visible.
	/// </summary>

	static public bool isVisible { get { return mInstance != null && mInstance.mTarget == 1f; } }

	/// <summary>
	/// ShowText reaches only the most recently awakened instance.
	/// </summary>
	private void Awake() { mInstance = this; }
	private void OnDestroy() { mInstance = null; }
    /// <summary>
    /// Find needed components.
    /// </summary>

    protected virtual void Start()
	{
		mTrans = transform;
		mWidgets = GetComponentsInChildren<UIWidget>();
		mPos = mTrans.localPosition;
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		// Starts fully transparent. mWidgets must be filled before SetAlpha runs.
		SetAlpha(0f);
	}

	/// <summary>
	/// Fade the tooltip in or out.
	/// </summary>

	protected virtual void Update()
	{
		if (mCurrent != mTarget)
		{
			// Eases toward the target each frame and snaps once within 0.001, so it stops
			// changing.
			mCurrent = Mathf.Lerp(mCurrent, mTarget, RealTime.deltaTime * appearSpeed);
			if (Mathf.Abs(mCurrent - mTarget) < 0.001f) mCurrent = mTarget;

			// Alpha is squared, so 0.5 gives 0.25. Scale runs from 1.1 when hidden to 1.0 when
			// shown.
			SetAlpha(mCurrent * mCurrent);

			if (scalingTransitions)
			{
				mTrans.localScale = Vector3.one * (1.1f - mCurrent * 0.1f);
			}
		}
	}

	/// <summary>
	/// Set the alpha.
	/// </summary>
	protected virtual void SetAlpha(float val)
	{
		for (int i = 0, imax = mWidgets.Length; i < imax; ++i)
		{
			UIWidget w = mWidgets[i];
			Color c = w.color;
			c.a = val;
			w.color = c;
		}
	}

	/// <summary>
	/// Set the text.
	/// </summary>
	protected virtual void SetText(string tooltipText)
	{
		if (text != null && !string.IsNullOrEmpty(tooltipText))
		{
			mTarget = 1f;

			if (text != null)
			{
				text.text = tooltipText;
			}
		}
		else
		{
			mTarget = 0f;
		}
	}

	/// <summary>
	/// Show a tooltip using the specified text at the specified position.
	/// </summary>
	public static void ShowText(string tooltipText, Vector3 pos)
	{
		if (mInstance != null)
		{
			// A null text only starts the fade-out and keeps the current position.
			if(tooltipText != null)
				mInstance.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);

			mInstance.SetText(tooltipText);
		}
	}
}
