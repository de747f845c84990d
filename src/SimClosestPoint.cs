using UnityEngine;

/// <summary>
/// A point kept on a spline (the track's centre line) level with a target, usually a horse. Its
/// transform sits on the spline facing along it, so its right vector points across the track.
/// TF is the spline parameter of the point, MoveLength the distance run from the spline's start
/// and RemainLength the distance left to its end; GetOffset is how far the target lies to the
/// right of the point.
/// </summary>
public class SimClosestPoint : MonoBehaviour
{
    private CurvySplineBase _target;
    private Vector3 _targetPos;
    private Transform _transform;

    public float TF;
    public float MoveLength;
    public float RemainLength;

    public Transform Transform
    {
        get
        {
            if (_transform == null)
            {
                _transform = transform;
            }
            return _transform;
        }
    }

    /// <summary>
    /// The spline the point runs on. Changing it keeps the target and starts again from the
    /// spline's beginning until the next Set call.
    /// </summary>
    public CurvySplineBase Target
    {
        get { return _target; }
        set
        {
            _target = value;
            TF = 0f;
            MoveLength = 0f;
            RemainLength = (_target != null) ? _target.Length : 0f;
        }
    }

    /// <summary>
    /// Places the point at the spline position nearest to pos.
    /// </summary>
    public void SetTargetPos(Vector3 pos)
    {
        _targetPos = pos;
        if (_target == null)
        {
            return;
        }

        SetTF(_target.GetNearestPointTF(pos));
        MoveLength = _target.TFToDistance(TF);
        RemainLength = _target.Length - MoveLength;
    }

    /// <summary>
    /// Places the point from a streamed frame: the frame gives the spline parameter (centerTF)
    /// and the distance left, which the server measured on its own track.
    /// </summary>
    public void SetStreamTargetPos(RaceBorder.HorseStreamData streamData, Vector3 pos, float centerTF)
    {
        _targetPos = pos;
        RemainLength = streamData.remainLength;
        if (_target == null)
        {
            return;
        }

        MoveLength = _target.Length - RemainLength;
        SetTF(centerTF);
    }

    /// <summary>
    /// Places the point by the distance left alone (used while skipping, when only the track
    /// progress matters). The target keeps its last position.
    /// </summary>
    public void SetRemainPos(float remainLength)
    {
        RemainLength = remainLength;
        if (_target == null)
        {
            return;
        }

        MoveLength = _target.Length - remainLength;
        SetTF(_target.DistanceToTF(Mathf.Clamp(MoveLength, 0f, _target.Length)));
    }

    /// <summary>
    /// Signed distance of the target from the point across the track, positive to the right.
    /// </summary>
    public float GetOffset()
    {
        return Vector3.Dot(_targetPos - Transform.position, Transform.right);
    }

    private void SetTF(float tf)
    {
        TF = Mathf.Clamp(tf, 0f, 1f);
        Transform.position = _target.Interpolate(TF);
        Transform.rotation = _target.GetOrientationFast(TF);
    }
}
