/*
 * Each frame, computes the lateral band a horse may steer within and the distance to the nearest
 * blocking horse ahead. Init must run first to bind the horse and its race border. CalcReferData
 * then reads the horse's spline probes, the current track feature's turn limit, and every other
 * horse's progress and offset. It leaves its results in the public fields nextOffset, minOffset,
 * maxOffset and maxFront, where steering code reads them.
 */
using UnityEngine;

public class ControlRefer
{
    private Horse Horse;
    private RaceBorder RaceBorder;

    /// <summary>
    /// Results of CalcReferData. After a run, nextOffset lies inside the band and minOffset is
    /// never below the track's fenceWidth.
    /// </summary>
    public float nextOffset = 0f;
    public float minOffset = 0f;
    public float maxOffset = 0f;
    /// <summary>
    /// Distance along the track to the closest horse ahead whose offset is within 1.05 of
    /// nextOffset; it stays float.MaxValue when there is none.
    /// </summary>
    public float maxFront;

    public ControlRefer()
    {
    }

    public void Init(Horse horse, RaceBorder raceBorder)
    {
        Horse = horse;
        RaceBorder = raceBorder;
    }

    /// <summary>
    /// With a turn-limited feature, the band is as wide as the shift in offset the side probe
    /// shows. The probe is swung from the next point's forward toward the center point's right, by
    /// at most maxRotationY degrees per second. Without such a feature, the band runs from the
    /// fence outward.
    /// </summary>
    public void CalcReferData(float deltaTime, Vector3 direction)
    {
        Horse[] horses = RaceBorder.horses;

        if (Horse.GetFeature() != null && Horse.GetFeature().maxRotationY != 0f)
        {
            // next offset
            nextOffset = Horse.baseNextPoint.GetOffset();

            Vector3 dirForward = Horse.baseCenterPoint.Transform.right;
            // The degrees are converted to radians and scaled by deltaTime, so maxRotationY is a
            // per-second limit; CurSpeed is passed as RotateTowards' allowed change in magnitude.
            Horse.baseNextSidePoint.SetTargetPos(
                Horse.Transform.position + Vector3.RotateTowards(
                                                Horse.baseNextPoint.Transform.forward,
                                                Horse.baseCenterPoint.Transform.right,
                                                Horse.GetFeature().maxRotationY * Mathf.PI / 180f * deltaTime,
                                                Horse.Speed.CurSpeed));

            // min max offset
            float maxRotationOffset = Mathf.Abs(nextOffset - Horse.baseNextSidePoint.GetOffset());
            // Example: nextOffset 5 and a side probe at 6.2 give a spread of 1.2, so minOffset
            // becomes max(fenceWidth, 3.8).
            minOffset = Mathf.Max(RaceBorder.splineTrack.fenceWidth, nextOffset - maxRotationOffset);
            maxOffset = Mathf.Max(float.MaxValue, nextOffset + maxRotationOffset);

            nextOffset = Mathf.Clamp(nextOffset, minOffset, maxOffset);
        }
        else
        {
            // next offset
            nextOffset = Horse.baseCenterPoint.GetOffset();

            // min max offset
            minOffset = RaceBorder.splineTrack.fenceWidth;
            maxOffset = float.MaxValue;

            nextOffset = Mathf.Clamp(nextOffset, minOffset, maxOffset);
        }

        // maxFront
        maxFront = float.MaxValue;

        // set refer array
        for (int iLoop = 0; iLoop < horses.Length; iLoop++)
        {
            if (horses[iLoop] == null)
                continue;

            if (horses[iLoop] == Horse)
                continue;

            float deltaLength = horses[iLoop].baseCenterPoint.MoveLength - Horse.baseCenterPoint.MoveLength;
            // Only horses from 8 m behind to 4 m ahead, measured by the difference in MoveLength
            // along the center probe, narrow the band.
            if (4f < deltaLength) // 다른말의 위치가 와 앞은 스킵
                continue;

            if (deltaLength < -8f) // 다른 말의 위치가 뒤로 8m 가넘어가면 스킵
                continue;

            float deltaOffset = horses[iLoop].TrackOffset - nextOffset;

            // Example: nextOffset 5 and another horse at offset 3 give deltaOffset -2. The
            // candidate 3 + 1.05 = 4.05 raises minOffset, but minOffset is then held at or below
            // nextOffset and at or above the fence.
            if (deltaOffset < 0)
            {
                float maxOffset = horses[iLoop].TrackOffset + 0.95f + 0.1f;
                minOffset = Mathf.Max(minOffset, maxOffset);

                minOffset = Mathf.Min(minOffset, nextOffset);
                minOffset = Mathf.Max(minOffset, RaceBorder.splineTrack.fenceWidth);
            }
            else if (0f < deltaOffset)
            {
                // This local holds the other horse's offset minus 1.05, the highest offset that
                // keeps clear of it on the higher side. Example: a horse at 5.5 with nextOffset 5
                // gives 4.45, which then lifts back to 5.
                float minOffset = horses[iLoop].TrackOffset - 0.95f - 0.1f;
                maxOffset = Mathf.Min(maxOffset, minOffset);

                maxOffset = Mathf.Max(maxOffset, nextOffset);
            }
            else
            {
                // An exact tie in offset pins both bounds to nextOffset.
                minOffset = nextOffset;
                maxOffset = nextOffset;
            }

            // Example: a horse 2 m ahead at offset 5.5, with nextOffset 5, overlaps (0.5 < 1.05),
            // so maxFront becomes at most 2.
            if (0f < deltaLength && Mathf.Abs(deltaOffset) < 1.05f)
            {
                maxFront = Mathf.Min(deltaLength, maxFront);
            }
        }
    }

    /// <summary>
    /// Sorts another horse into a 3 by 3 grid relative to this one. termType splits rows at ±4 m of
    /// progress and columns at ±0.95 of offset. colType uses ±4.1 m and ±1.05. termType maps the
    /// middle row onto the BOTTOM values, so only colType yields MID values.
    /// </summary>
    private void GetDirectionType(Horse horse, out DIRECTION_TYPE termType, out DIRECTION_TYPE colType)
    {
        float deltaLength = horse.baseCenterPoint.MoveLength - Horse.baseCenterPoint.MoveLength;
        float deltaOffset = horse.TrackOffset - nextOffset;

        if (4f < deltaLength) // 다른말의 위치가 와 앞은 스킵
        {
            if (0.95f < deltaOffset)
                termType = DIRECTION_TYPE.TOP_RIGHT;
            else if (deltaOffset < -0.95f)
                termType = DIRECTION_TYPE.TOP_LEFT;
            else
                termType = DIRECTION_TYPE.TOP_MID;
        }
        else if (deltaLength < -4f)
        {
            if (0.95f < deltaOffset)
                termType = DIRECTION_TYPE.BOTTOM_RIGHT;
            else if (deltaOffset < -0.95f)
                termType = DIRECTION_TYPE.BOTTOM_LEFT;
            else
                termType = DIRECTION_TYPE.BOTTOM_MID;
        }
        else
        {
            if (0.95f < deltaOffset)
                termType = DIRECTION_TYPE.BOTTOM_RIGHT;
            else if (deltaOffset < -0.95f)
                termType = DIRECTION_TYPE.BOTTOM_LEFT;
            else
                termType = DIRECTION_TYPE.BOTTOM_MID;
        }

        // 충돌처리, BOTTOM부분만 따로 도출해 주어야 한다.
        if (4.1f < deltaLength) // 다른말의 위치가 와 앞은 스킵
        {
            if (1.05f < deltaOffset)
                colType = DIRECTION_TYPE.TOP_RIGHT;
            else if (deltaOffset < -1.05f)
                colType = DIRECTION_TYPE.TOP_LEFT;
            else
                colType = DIRECTION_TYPE.TOP_MID;
        }
        else if (deltaLength < -4.1f)
        {
            if (1.05f < deltaOffset)
                colType = DIRECTION_TYPE.BOTTOM_RIGHT;
            else if (deltaOffset < -1.05f)
                colType = DIRECTION_TYPE.BOTTOM_LEFT;
            else
                colType = DIRECTION_TYPE.BOTTOM_MID;
        }
        else
        {
            if (1.05f < deltaOffset)
                colType = DIRECTION_TYPE.MID_RIGHT;
            else if (deltaOffset < -1.05f)
                colType = DIRECTION_TYPE.MID_LEFT;
            else
                colType = DIRECTION_TYPE.MID_MID;
        }
    }
}
