using UnityEngine;

/// <summary>
/// The splines of a racecourse scene. splineGroup is indexed by SPLINE_TYPE (the race-length
/// centre lines, the way in and out, the paddock loop); splineTrack holds the race tracks, indexed
/// by SPLINE_TYPE as well (SPLINE_1000 to SPLINE_2000).
/// </summary>
public class SimSplineData : MonoBehaviour
{
    public CurvySplineBase[] splineGroup;
    public SimSplineTrack[] splineTrack;
}
