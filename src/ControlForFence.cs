/*
 * Steers a horse toward the rail. The target offset is its current offset but never less than the
 * track's fenceWidth, and the result becomes Horse.TrackOffset.
 */
using UnityEngine;

public class ControlForFence : Controlling {

    public override Vector3 CalculateDirection(ref Vector3 direction, float deltaTime)
    {
        float trackOffset = 0f;

        // At or beyond fenceWidth the target equals the current offset, so the sideways term is
        // zero. Example: offset 1.5 with fenceWidth 2 adds a sideways push of 0.5.
        trackOffset = Mathf.Max(Horse.baseCenterPoint.GetOffset(), RaceBorder.splineTrack.fenceWidth);

        Vector3 trackDirection = Horse.Transform.forward;
        trackDirection += Horse.Transform.right * (trackOffset - Horse.baseCenterPoint.GetOffset());

        if (Horse.GetFeature() != null && Horse.GetFeature().maxRotationY != 0f)
        {
            // Turn toward the rail by at most the feature's rotation rate.
            direction = Vector3.RotateTowards(Horse.Transform.forward, trackDirection, Horse.GetFeature().maxRotationY * Mathf.PI / 180f * deltaTime, direction.magnitude);
        }
        else
        {
            direction = Vector3.ClampMagnitude(trackDirection, direction.magnitude);
        }

		Horse.TrackOffset = trackOffset;
        return direction;
    }
}
