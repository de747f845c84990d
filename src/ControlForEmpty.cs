/*
 * Handles spurt transitions and sideways steering around blockers. The horse switches to
 * READY_SPURT when the remaining length falls below its CurStamina plus 330. It then moves to
 * SPURT once CheckExist with a range of 4 finds nobody. With side movement on, it scans a wider
 * box. Horses at a lower TrackOffset count as blocking and make it shift, while any horse at a
 * higher offset with no more than 0.95 of room cancels the shift. The chosen offset also raises
 * controlRefer.minOffset.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControlForEmpty : Controlling {

    public override Vector3 CalculateDirection(ref Vector3 direction, float deltaTime)
    {
        if (Horse.GetFeature() == null || Horse.GetFeature().keepLane)
            return direction;

        // 전력질주 준비
        if (Horse.Strategy.StrategyTrack.eTrack != STRATEGY_TRACK.READY_SPURT &&
            Horse.Strategy.StrategyTrack.eTrack != STRATEGY_TRACK.SPURT &&
            Horse.Strategy.StrategyTrack.eTrack != STRATEGY_TRACK.CEREMONY &&
            Horse.baseCenterPoint.RemainLength < Horse.Stamina.CurStamina + 330f)
        {
            // Example: with CurStamina 200 the switch happens once RemainLength is below 530. The
            // current track is cancelled before the new one is set.
            StrategyTrack newStrategy = new StrategyTrack(Horse, STRATEGY_TRACK.READY_SPURT);
            Horse.Strategy.CancleStrategy(Horse.Strategy.StrategyTrack.eTrack);
            Horse.Strategy.SetStrategy(newStrategy);

            // The run sound plays only in the RACE state, so a switch in any other state is
            // silent.
            if (Global.Inst.RaceInfo.RaceState == RACE_STATE.RACE)
                RaceBorder.raceSound.PlayRunSound(true);
        }

        // 전력질주 발동
        if (Horse.Strategy.StrategyTrack.eTrack == STRATEGY_TRACK.READY_SPURT)
        {
            // An empty result means no horse lies within the range of 4 given to CheckExist.
            List<Horse> list = RaceBorder.CheckExist(Horse.ID, 4f, 0f, 0f, 0f, false, true);

            if (list.Count == 0)
            {
                StrategyTrack newStrategy = new StrategyTrack(Horse, STRATEGY_TRACK.SPURT);
                Horse.Strategy.CancleStrategy(Horse.Strategy.StrategyTrack.eTrack);
                Horse.Strategy.SetStrategy(newStrategy);
            }
        }


        // forward로 달리기
        if (Global.Inst.Starter.use_sidemove == 0)
        {
            return direction;
        }

        // Features with skipCheckCol skip the sideways steering but still get the spurt
        // transitions above.
        if (Horse.GetFeature().skipCheckCol)
            return direction;

        float trackOffset = Horse.TrackOffset;
        float moveOffset = Horse.GetFeature().leftMoveOffset;
        bool bBlocked = false;

        // 충돌검사
        List<Horse> overtakelist = RaceBorder.CheckExist(Horse.ID, 8f, 8f, 0.5f, 0.5f, true, true);

        for (int i = 0; i < overtakelist.Count; ++i)
        {
            // A negative value means the other horse sits at a lower offset and blocks. The shift
            // it causes is capped at leftMoveOffset * deltaTime.
            float offset = overtakelist[i].TrackOffset - Horse.TrackOffset;          

            // 막혀있다
            if (offset < 0)
            {
                bBlocked = true;
                moveOffset = Mathf.Min(moveOffset + 0.1f, Horse.GetFeature().leftMoveOffset * deltaTime);      // 제자리에서 뺑뺑 돌지 않게                
            }
            else // 오른쪽으로 앞질러간다
            {
                // The room left beside that horse; none stops the steering.
                offset = offset - 0.95f;

                if (offset <= 0f)
                {
                    return direction;
                }

                // The shift grows by 0.1 for each horse checked, but never beyond the room found.
                moveOffset = Mathf.Min(offset, moveOffset + 0.1f);
            }
        }

        // Without a blocker the horse keeps its direction, even if room was found.
        if (!bBlocked)
            return direction;

        // Example: TrackOffset 3, moveOffset 0.02 and fenceWidth 2 give 3.02; fenceWidth acts as
        // the lowest allowed offset.
        trackOffset = Mathf.Max(Horse.TrackOffset + moveOffset, RaceBorder.splineTrack.fenceWidth);

        // Raising controlRefer.minOffset below makes ControlAvoidCollision start its floor at
        // least at this offset.
        Vector3 trackDirection = Horse.Transform.forward;

        // 가장 최대치로 붙은 다음에는 이동을 할수 없다
        if (Horse.controlRefer.minOffset < trackOffset)
            Horse.controlRefer.minOffset = trackOffset;

        trackDirection += Horse.Transform.right * (trackOffset - Horse.baseCenterPoint.GetOffset());

        // maxRotationY is converted from degrees per second to radians for this step. For example,
        // 90 with deltaTime 0.02 allows about 0.0314 radians.
        if (Horse.GetFeature() != null && Horse.GetFeature().maxRotationY != 0f)
        {
            // With maxRotationY set, the direction turns towards the track direction by a limited angle.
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
