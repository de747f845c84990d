/*
 * Base for steering behaviours attached to a horse object. Awake caches the Horse component on the
 * same object and the scene's RaceBorder, then calls OnAwake for subclass setup. Subclasses
 * implement CalculateDirection, which Horse calls on each enabled behaviour so it can adjust a
 * shared direction vector. IsPostProcess decides which of Horse's two behaviour arrays a subclass
 * lands in.
 */
using UnityEngine;

public abstract class Controlling : MonoBehaviour
{
    private Horse _horse;
    private RaceBorder _raceBorder;

    public Vector3 IntendedForce { get; set; }

    public virtual bool IsPostProcess
    {
        get { return false; }
    }

    public Horse Horse
    {
        get { return _horse; }
    }

    public RaceBorder RaceBorder
    {
        get { return _raceBorder; }
    }

    protected virtual void Awake()
    {
        _horse = GetComponent<Horse>();
        _raceBorder = FindObjectOfType<RaceBorder>();
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void Start()
    {
    }

    /// <summary>
    /// True while the current offset is strictly above the lower bound that controlRefer last
    /// computed, so there is room to move toward lower offsets.
    /// </summary>
    protected bool IsEnableLeftMove()
    {
        if(Horse.controlRefer.minOffset < Horse.TrackOffset)
            return true;

        return false;
    }

    public abstract Vector3 CalculateDirection(ref Vector3 direction, float deltaTime);


    /// <summary>
    /// Compares distance divided by speed for both horses, taking 4 m off this horse's distance,
    /// and returns front when this horse's figure is smaller, otherwise me. This horse's figures
    /// come from the cached Horse, not from me. Example on a plain spline: front has 40 m left at
    /// 10 m/s, giving 4 s; this horse has 50 m at 12 m/s, giving 46/12 ≈ 3.83 s, so front is
    /// returned.
    /// </summary>
    protected Horse CompareCostWithFront(Horse front, Horse me)
    {
        if ((front.baseCenterPoint.Target).GetType() == typeof(CurvySplineGroup))
        {
            CurvySplineGroup frontSpline = front.baseCenterPoint.Target as CurvySplineGroup;

            float frontDistancedFromSplineStart;
            CurvySpline frontSpline2 = frontSpline.DistanceToSpline(front.baseCenterPoint.MoveLength, out frontDistancedFromSplineStart);

            float curDistancedFromSplineStart;
            CurvySpline curSpline = frontSpline.DistanceToSpline(Horse.baseCenterPoint.MoveLength, out curDistancedFromSplineStart);

            // Within a spline group, horses are compared only when both positions map to the same
            // sub-spline; targets of any other type also fall through to me.
            if (frontSpline2 == curSpline)
            {
                float frontArrivalTime = frontDistancedFromSplineStart / front.Speed.CurSpeed;
                float curArrivalTime = (curDistancedFromSplineStart - 4f) / Horse.Speed.CurSpeed;

                if (curArrivalTime < frontArrivalTime)
                    return front;
            }
        }
        else if ((front.baseCenterPoint.Target).GetType() == typeof(CurvySpline))
        {
            float frontArrivalTime = front.baseCenterPoint.RemainLength / front.Speed.CurSpeed;
            float curArrivalTime = (Horse.baseCenterPoint.RemainLength - 4f) / Horse.Speed.CurSpeed;

            if (curArrivalTime < frontArrivalTime)
                return front;
        }

        return me;
    }



}
