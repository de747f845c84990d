using UnityEngine;

/// <summary>
/// Moves its object along a spline: Distance is how far along the spline it is, and Walk moves it
/// on, wrapping round at the end of the spline.
/// </summary>
public class SimSplineWalker : MonoBehaviour
{
    public CurvySplineBase Spline;
    public float Distance;

    public void Walk(float length)
    {
        if (Spline == null || Spline.Length <= 0f)
        {
            return;
        }

        Distance = (Distance + length) % Spline.Length;
        if (Distance < 0f)
        {
            Distance += Spline.Length;
        }

        float tf = Spline.DistanceToTF(Distance);
        transform.position = Spline.Interpolate(tf);
        transform.rotation = Spline.GetOrientationFast(tf);
    }
}
