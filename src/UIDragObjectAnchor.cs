/*
 * Drags a target transform along a plane under the pointer, then lets it coast on decaying
 * momentum, optionally kept inside a panel's bounds. OnPress claims the touch, resets movement and
 * builds the drag plane. OnDrag raycasts each pointer position onto that plane, scales the offset,
 * feeds momentum and calls Move. After release, LateUpdate applies the remaining momentum each
 * frame. Move, LateUpdate and CancelMovement share mTargetPos and mMomentum, so CancelMovement
 * runs at each press to resync mTargetPos with the target's real position.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Interaction/Drag Object Anchor")]
public class UIDragObjectAnchor : MonoBehaviour
{
	public enum DragEffect
	{
	    None,
		Momentum,
		MomentumAndSpring,
	}

	public Transform target;
	public UIPanel panelRegion;
	public Vector3 scrollMomentum = Vector3.zero;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public float momentumAmount = 35f;
	public bool restrictWithinPanel = false;
	public UIRect contentRect;
	
	/// <summary>
	/// Per-axis multiplier applied to drag offsets in the target's local space; the default zero z
	/// keeps motion in the target's local XY plane.
	/// </summary>
	[SerializeField]
	protected Vector3 scale = new Vector3(1f, 1f, 0f);

	/// <summary>
	/// When nonzero, OnEnable folds it once into scrollMomentum (scale times this factor) and
	/// resets it to zero so the conversion happens only once.
	/// </summary>
	[SerializeField] [HideInInspector] private float scrollWheelFactor = 0;

	public Vector3 dragMovement { get { return scale; } set { scale = value; } }

	/// <summary>
	/// Built on press, facing the panel or camera and passing through the pressed point; OnDrag
	/// raycasts every pointer position onto it.
	/// </summary>
	Plane mPlane;

	/// <summary>
	/// World position that Move accumulates into when a panel is set; CancelMovement resyncs it
	/// with the target.
	/// </summary>
	Vector3 mTargetPos;
	Vector3 mLastPos;
	/// <summary>
	/// Built from drag offsets and drained each frame by spring damping in LateUpdate.
	/// </summary>
	Vector3 mMomentum = Vector3.zero;
	/// <summary>
	/// Pending wheel impulse, subtracted from momentum each frame while it springs back to zero.
	/// </summary>
	Vector3 mScroll = Vector3.zero;
	Bounds mBounds;
	/// <summary>
	/// Touch that began the drag; drags and releases from any other touch are ignored.
	/// </summary>
	int mTouchID;

	/// <summary>
	/// Stays false until the first drag event after a press; that event only seeds mLastPos and
	/// moves nothing.
	/// </summary>
	public bool mStarted    = false;

	public bool mPressed	= false;

	public bool _bPress = false;

	void OnEnable ()
	{
		if (scrollWheelFactor != 0f)
		{
			scrollMomentum = scale * scrollWheelFactor;
			scrollWheelFactor = 0f;
		}

		// If we don't have a rect, but have a target, then the target's widget should be used as the rect
		if (contentRect == null && target != null && Application.isPlaying)
		{
			var w = target.GetComponent<UIWidget>();

			if (w != null)
			{
				contentRect = w;
			}
		}
	}

	void OnDisable ()
	{
		mStarted = false;
	}

	void FindPanel ()
	{
		// UIPanel.Find searches from the target's parent; with no panel found, restriction cannot
		// work, so it is switched off.
		panelRegion = (target != null) ? UIPanel.Find(target.transform.parent) : null;
		if (panelRegion == null) restrictWithinPanel = false;
	}

	void UpdateBounds ()
	{
		if (contentRect)
		{
		    // Converts contentRect's four world corners into the panel's local space and grows a
		    // zero-size box around them, giving the content bounds relative to the panel.
		    var trans = panelRegion.cachedTransform;
			var toLocal = trans.worldToLocalMatrix;
			var corners = contentRect.worldCorners;
			for (var i = 0; i < 4; ++i) corners[i] = toLocal.MultiplyPoint3x4(corners[i]);

			mBounds = new Bounds(corners[0], Vector3.zero);
			for (var i = 1; i < 4; ++i) mBounds.Encapsulate(corners[i]);
		}
		else mBounds = NGUIMath.CalculateRelativeWidgetBounds(panelRegion.cachedTransform, target);
	}

	/// <summary>
	/// Start or stop dragging the object.
	/// </summary>

	void OnPress (bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject) && target != null)
		{
            // Records the raw press state even when another touch already owns the drag.
            _bPress = pressed;

            if (pressed)
			{
				// A second press while one is active is ignored, so only the first touch drives
				// the drag.
				if (!mPressed)
				{
					mTouchID = UICamera.currentTouchID;
					mPressed = true;
					mStarted = false;
					// Clears leftover momentum and resyncs mTargetPos before the new drag starts.
					CancelMovement();

					if (restrictWithinPanel && panelRegion == null) FindPanel();
					if (restrictWithinPanel) UpdateBounds();
					CancelSpring();

					// The plane's normal is the panel's (or camera's) back vector, so later rays
					// land on a surface parallel to the UI.
					var trans = UICamera.currentCamera.transform;
					mPlane = new Plane((panelRegion != null ? panelRegion.cachedTransform.rotation : trans.rotation) * Vector3.back,
						UICamera.lastWorldPosition);
				}
			}
			else if (mPressed && mTouchID == UICamera.currentTouchID)
			{
				mPressed = false;
				// On release with MomentumAndSpring, an out-of-bounds target is constrained with
				// the non-immediate flag and coasting is cancelled.
				if (restrictWithinPanel && dragEffect == DragEffect.MomentumAndSpring && panelRegion.ConstrainTargetToBounds(target, ref mBounds, false)) CancelMovement();
			}
		}
	}

	/// <summary>
	/// Drag the object along the plane.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
		if (mPressed && mTouchID == UICamera.currentTouchID && enabled && NGUITools.GetActive(gameObject) && target != null)
		{
			// Lets the click be judged by how far the pointer moved.
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
			var ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			float dist = 0f;

			if (mPlane.Raycast(ray, out dist))
			{
				var currentPos = ray.GetPoint(dist);
				var offset = currentPos - mLastPos;
				mLastPos = currentPos;

				// mLastPos is stale on the first drag after a press, so that offset is discarded
				// to avoid a jump.
				if (!mStarted)
				{
					mStarted = true;
					offset = Vector3.zero;
				}

				if (offset.x != 0f || offset.y != 0f)
				{
					// Scales the offset in the target's local axes and converts it back to world
					// space; e.g. scale (1,0,0) keeps only local horizontal motion.
					offset = target.InverseTransformDirection(offset);
					offset.Scale(scale);
					offset = target.TransformDirection(offset);
				}

				// Adjust the momentum
				if (dragEffect != DragEffect.None) mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);

				// Move the target
				var before = target.localPosition;
				Move(offset);

				// Constrain the target
				if (restrictWithinPanel)
				{
					// Shifts the stored bounds by the same local movement, so they track the
					// target without recomputing corners.
					mBounds.center = mBounds.center + (target.localPosition - before);
					// Except under MomentumAndSpring, the target is clamped immediately while
					// dragging, and momentum is cancelled when a clamp happened.
					if (dragEffect != DragEffect.MomentumAndSpring && panelRegion.ConstrainTargetToBounds(target, ref mBounds, true)) CancelMovement();
				}
			}
		}
	}

	/// <summary>
	/// Move the dragged object by the specified amount.
	/// </summary>
    void Move (Vector3 worldDelta)
    {

        if (panelRegion != null)
        {
            // With a panel, position is driven from the accumulated mTargetPos rather than read
            // back from the target.
            mTargetPos += worldDelta;
            target.position = mTargetPos;

            // Round the local coordinates
            var localPos = target.localPosition;
            // Both horizontal anchors of the target's widget get the rounded local x as their
            // absolute offset.
            localPos.x = Mathf.Round(localPos.x);
            localPos.y = Mathf.Round(localPos.y);

            var widget = target.gameObject.GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.leftAnchor.absolute = (int)localPos.x;
                widget.rightAnchor.absolute = (int)localPos.x;
            }

            var sp = panelRegion.GetComponent<UIScrollView>();
            // Refreshes the panel's scroll view scrollbars, if it has a scroll view, to match the
            // moved content.
            if (sp != null) sp.UpdateScrollbars(true);
        }
        else
        {
            // Without a panel the world position moves directly and mTargetPos is left unchanged.
            target.position += worldDelta;
        }
    }

    /// <summary>
    /// Apply the remaining momentum.
    /// </summary>
    void LateUpdate()
    {
        if (target) {
            float delta = RealTime.deltaTime;

            // Fade the remaining scrolling momentum
            mMomentum -= mScroll;
            // Each frame the scroll impulse drains momentum while itself springing toward zero at
            // strength 20, so one wheel tick acts over several frames.
            mScroll = NGUIMath.SpringLerp(mScroll, Vector3.zero, 20f, delta);

            // Dampened momentum
            if (mMomentum.magnitude < 0.0001f) {
                // Negligible momentum ends the frame early; while pressed this also skips the
                // damping below.
                return;
            }

            // Coasting happens only after release; while pressed, momentum is only damped.
            if (!mPressed) {

                if (panelRegion == null) {
                    FindPanel();
                }
                // SpringDampen returns this frame's share of momentum and reduces mMomentum by it;
                // Move applies that share.
                Move(NGUIMath.SpringDampen(ref mMomentum, 9f, delta));

                if (restrictWithinPanel && panelRegion != null) {
                    UpdateBounds();

                    // With DragEffect.None the clamp is immediate, otherwise sprung; an
                    // out-of-bounds target stops coasting, an in-bounds one has any spring
                    // disabled.
                    if (panelRegion.ConstrainTargetToBounds(target, ref mBounds, dragEffect == DragEffect.None)) {
                        CancelMovement();
                    }
                    else {
                        CancelSpring();
                    }
                }

                // A second damping pass; once momentum falls below the threshold, CancelMovement
                // rounds the position and stops motion.
                NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
                if (mMomentum.magnitude < 0.0001f) {
                    CancelMovement();
                }
            }
            else {                
                NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
            }
        }
    }

	/// <summary>
	/// Cancel movement -- used when values get locked into place.
	/// </summary>

	public void CancelMovement ()
	{
		// Rounds local position to whole units, then resyncs mTargetPos and zeroes momentum and
		// scroll so nothing keeps moving.
		if (target != null)
    	{
    		// Reset the values
    		var v = target.localPosition;
    		v.x = Mathf.RoundToInt(v.x);
    		v.y = Mathf.RoundToInt(v.y);
			v.z = Mathf.RoundToInt(v.z);
			target.localPosition = v;
    	}

		mTargetPos = (target != null) ? target.position : Vector3.zero;
		mMomentum = Vector3.zero;
		mScroll = Vector3.zero;
	}

	/// <summary>
	/// Disable the spring movement.
	/// </summary>

	public void CancelSpring ()
	{
		// Turns off a SpringPosition on the target, if one exists, so it cannot pull against the
		// drag; target must be non-null here.
		var sp = target.GetComponent<SpringPosition>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>
	/// Add some movement to the drag scrolling.
	/// </summary>

	void OnScroll (float delta)
	{
		// The wheel delta is scaled by 0.05; e.g. delta 1 with scrollMomentum (0,10,0) subtracts
		// (0,0.5,0) from mScroll.
		if (enabled && NGUITools.GetActive(gameObject)) mScroll -= scrollMomentum * (delta * 0.05f);
	}
}
