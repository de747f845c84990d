/*
 * NGUI rotation tween that lerps Euler angles directly, so a 0→360 span turns fully.
 */
using UnityEngine;

/// <summary>
/// Tween the object's rotation.
/// </summary>

[AddComponentMenu("NGUI/Tween/360Rotation")]
public class TweenRotation_360 : TweenRotation
{
	/// <summary>
	/// Quaternion.Euler is applied after the lerp, so angles beyond 180 keep their direction.
	/// </summary>
	protected override void OnUpdate (float factor, bool isFinished) {
        cachedTransform.localRotation = Quaternion.Euler(Vector3.Lerp (from, to, factor));
    }
}
