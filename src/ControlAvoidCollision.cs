/*
 * Steers a horse away from horses that RaceBorder.CheckExist reports with zero ranges. It narrows
 * a lateral band between neighbours at lower and higher offsets, and steers only if some neighbour
 * sits at a lower offset. The target is 0.95 past the floor, limited by the feature's
 * leftMoveOffset per second and by the band's upper edge. The chosen offset is written back to
 * Horse.TrackOffset.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlAvoidCollision : Controlling {

    public override Vector3 CalculateDirection(ref Vector3 direction, float deltaTime)
    {
        if (Global.Inst.Starter.use_sidemove == 0)
        {
            return direction;
        }

        if (Horse.GetFeature() == null)
            return direction;
        
        List<Horse> list = RaceBorder.CheckExist(Horse.ID, 0f, 0f, 0f, 0f, false, true);

        if (list.Count == 0)
            return direction;        

        float maxOffset = Horse.controlRefer.maxOffset;
        float minOffset = Horse.controlRefer.minOffset;
        bool isConflict = false;

        for(int i=0; i<list.Count; i++)
        {
          // A neighbour at a lower offset raises the floor to 0.1 past it; any other neighbour
          // lowers the ceiling to 0.1 short of it.
          if (list[i].baseCenterPoint.GetOffset() < Horse.baseCenterPoint.GetOffset())
          {
                minOffset = Mathf.Max( list[i].baseCenterPoint.GetOffset() + 0.1f, minOffset );
                isConflict = true;
          }
          else
          {
              maxOffset = Mathf.Min( list[i].baseCenterPoint.GetOffset() - 0.1f, maxOffset );
          }
        }

        if (!isConflict)
            return direction;

        // If the ceiling is already below the current TrackOffset, the direction is left as it is.
        if (maxOffset < Horse.TrackOffset)
        {
            return direction;
        }

        // Example: floor 2.1, current offset 2.5, leftMoveOffset 1 and deltaTime 0.02 give
        // min(3.05, 2.52) = 2.52, which is then capped by maxOffset.
        float trackOffset = minOffset + 0.95f;

        trackOffset = Mathf.Min(trackOffset, Horse.baseCenterPoint.GetOffset() + Horse.GetFeature().leftMoveOffset * deltaTime);
        trackOffset = Mathf.Min(trackOffset, maxOffset);

        Vector3 trackDirection = Horse.Transform.forward;
        trackDirection += Horse.Transform.right * (trackOffset - Horse.baseCenterPoint.GetOffset());
        direction = Vector3.ClampMagnitude(trackDirection, direction.magnitude);

        Horse.TrackOffset = trackOffset;

        return direction;
    }
}
