// Part of the stand-in for the Curvy spline plug-in (CurvySplineBase, CurvySpline, CurvySplineSegment, CurvySplineGroup): Catmull-Rom splines through their control points.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A curve through space. TF ("time factor") runs from 0 at the start to 1 at the end; distances
/// are measured along the curve from the start. Everything is computed on demand, so a spline is
/// ready at once.
/// </summary>
public abstract class CurvySplineBase : MonoBehaviour
{
	public bool IsInitialized
	{
		get { return true; }
	}

	public abstract float Length { get; }

	public abstract Vector3 Interpolate(float tf);

	/// <summary>
	/// The normalised direction of travel at tf.
	/// </summary>
	public abstract Vector3 GetTangent(float tf);

	public abstract float DistanceToTF(float distance);

	public abstract float TFToDistance(float tf);

	/// <summary>
	/// The TF of the point on the curve nearest to position.
	/// </summary>
	public abstract float GetNearestPointTF(Vector3 position);

	public Vector3 InterpolateByDistance(float distance)
	{
		return Interpolate(DistanceToTF(distance));
	}

	/// <summary>
	/// Looking along the curve at tf, with the world's up as up.
	/// </summary>
	public Quaternion GetOrientationFast(float tf)
	{
		Vector3 tangent = GetTangent(tf);
		if (tangent == Vector3.zero)
		{
			return Quaternion.identity;
		}
		return Quaternion.LookRotation(tangent, Vector3.up);
	}
}

/// <summary>
/// Marks a child object of a CurvySpline as one of its control points.
/// </summary>
public class CurvySplineSegment : MonoBehaviour
{
}

/// <summary>
/// A Catmull-Rom spline through the objects below it that carry a CurvySplineSegment, in
/// hierarchy order. With n control points it has n - 1 segments, each taking an equal share of TF, so TF is
/// not proportional to distance. The curve is re-measured when a control point has moved (looked at once a frame).
/// </summary>
public class CurvySpline : CurvySplineBase
{
	// samples per segment for lengths and nearest points
	private const int STEPS = 20;

	private Vector3[] _points = new Vector3[0];
	private Vector3[] _samples = new Vector3[0];
	private float[] _distances = new float[0];
	// the frame the control points were last looked at: a spline is measured at most once a frame
	private int _checkedFrame = -1;

	public override float Length
	{
		get { Refresh(); return _distances.Length == 0 ? 0f : _distances[_distances.Length - 1]; }
	}

	private void Refresh()
	{
		if (_checkedFrame == Time.frameCount && _points.Length > 0)
		{
			return;
		}
		_checkedFrame = Time.frameCount;

		List<Vector3> points = new List<Vector3>();
		// the control points count whether active or not (Curvy keeps a spline's data when it is switched off)
		foreach (CurvySplineSegment segment in GetComponentsInChildren<CurvySplineSegment>(true))
		{
			points.Add(segment.transform.position);
		}

		bool same = points.Count == _points.Length;
		for (int i = 0; same && i < _points.Length; i++)
		{
			same = points[i] == _points[i];
		}
		if (same)
		{
			return;
		}

		_points = points.ToArray();
		int segments = _points.Length - 1;
		if (segments < 1)
		{
			_samples = new Vector3[0];
			_distances = new float[0];
			return;
		}

		_samples = new Vector3[segments * STEPS + 1];
		_distances = new float[_samples.Length];
		for (int k = 0; k < _samples.Length; k++)
		{
			_samples[k] = Evaluate(k / (float)(_samples.Length - 1), false);
			_distances[k] = (k == 0) ? 0f : _distances[k - 1] + Vector3.Distance(_samples[k - 1], _samples[k]);
		}
	}

	/// <summary>
	/// The point (or, with derivative, the unnormalised tangent) at tf.
	/// </summary>
	private Vector3 Evaluate(float tf, bool derivative)
	{
		int n = _points.Length;
		if (n == 0)
		{
			return derivative ? Vector3.zero : transform.position;
		}
		if (n == 1)
		{
			return derivative ? Vector3.zero : _points[0];
		}

		float f = Math.Clamp(tf, 0f, 1f) * (n - 1);
		int i = Math.Min((int)f, n - 2);
		float t = f - i;
		Vector3 p0 = _points[Math.Max(i - 1, 0)];
		Vector3 p1 = _points[i];
		Vector3 p2 = _points[i + 1];
		Vector3 p3 = _points[Math.Min(i + 2, n - 1)];

		Vector3 a = p1 * 2f;
		Vector3 b = p2 - p0;
		Vector3 c = p0 * 2f - p1 * 5f + p2 * 4f - p3;
		Vector3 d = p1 * 3f - p0 - p2 * 3f + p3;
		if (derivative)
		{
			return (b + c * (2f * t) + d * (3f * t * t)) * 0.5f;
		}
		return (a + b * t + c * (t * t) + d * (t * t * t)) * 0.5f;
	}

	public override Vector3 Interpolate(float tf)
	{
		Refresh();
		return Evaluate(tf, false);
	}

	public override Vector3 GetTangent(float tf)
	{
		Refresh();
		Vector3 tangent = Evaluate(tf, true);
		return (tangent == Vector3.zero) ? Vector3.zero : tangent.normalized;
	}

	public override float TFToDistance(float tf)
	{
		Refresh();
		if (_distances.Length == 0)
		{
			return 0f;
		}
		float f = Math.Clamp(tf, 0f, 1f) * (_distances.Length - 1);
		int k = Math.Min((int)f, _distances.Length - 2);
		return _distances[k] + (_distances[k + 1] - _distances[k]) * (f - k);
	}

	public override float DistanceToTF(float distance)
	{
		Refresh();
		if (_distances.Length == 0)
		{
			return 0f;
		}
		float length = _distances[_distances.Length - 1];
		if (distance <= 0f || length <= 0f)
		{
			return 0f;
		}
		if (distance >= length)
		{
			return 1f;
		}

		// the last sample at or before distance
		int low = 0;
		int high = _distances.Length - 1;
		while (high - low > 1)
		{
			int mid = (low + high) / 2;
			if (_distances[mid] <= distance)
			{
				low = mid;
			}
			else
			{
				high = mid;
			}
		}
		float span = _distances[high] - _distances[low];
		float part = (span > 0f) ? (distance - _distances[low]) / span : 0f;
		return (low + part) / (_distances.Length - 1);
	}

	public override float GetNearestPointTF(Vector3 position)
	{
		Refresh();
		if (_samples.Length < 2)
		{
			return 0f;
		}

		float bestTF = 0f;
		float bestSqr = float.MaxValue;
		for (int k = 0; k < _samples.Length - 1; k++)
		{
			Vector3 from = _samples[k];
			Vector3 along = _samples[k + 1] - from;
			float lengthSqr = Vector3.Dot(along, along);
			float u = (lengthSqr > 0f) ? Math.Clamp(Vector3.Dot(position - from, along) / lengthSqr, 0f, 1f) : 0f;
			Vector3 offset = from + along * u - position;
			float sqr = Vector3.Dot(offset, offset);
			if (sqr < bestSqr)
			{
				bestSqr = sqr;
				bestTF = (k + u) / (_samples.Length - 1);
			}
		}
		return bestTF;
	}
}

/// <summary>
/// Several splines run one after another as one curve (a race track). Its TF is proportional to
/// the distance along the whole group.
/// </summary>
public class CurvySplineGroup : CurvySplineBase
{
	public List<CurvySpline> Splines = new List<CurvySpline>();

	public override float Length
	{
		get
		{
			float length = 0f;
			foreach (CurvySpline spline in Splines)
			{
				length += spline.Length;
			}
			return length;
		}
	}

	/// <summary>
	/// The spline that holds the given distance along the group, and the distance from that
	/// spline's start. Null when the group has no splines.
	/// </summary>
	public CurvySpline DistanceToSpline(float distance, out float localDistance)
	{
		localDistance = 0f;
		float start = 0f;
		for (int i = 0; i < Splines.Count; i++)
		{
			float length = Splines[i].Length;
			if (distance < start + length || i == Splines.Count - 1)
			{
				localDistance = Math.Clamp(distance - start, 0f, length);
				return Splines[i];
			}
			start += length;
		}
		return null;
	}

	public override float DistanceToTF(float distance)
	{
		float length = Length;
		return (length > 0f) ? Math.Clamp(distance / length, 0f, 1f) : 0f;
	}

	public override float TFToDistance(float tf)
	{
		return Math.Clamp(tf, 0f, 1f) * Length;
	}

	public override Vector3 Interpolate(float tf)
	{
		float localDistance;
		CurvySpline spline = DistanceToSpline(TFToDistance(tf), out localDistance);
		return (spline == null) ? transform.position : spline.Interpolate(spline.DistanceToTF(localDistance));
	}

	public override Vector3 GetTangent(float tf)
	{
		float localDistance;
		CurvySpline spline = DistanceToSpline(TFToDistance(tf), out localDistance);
		return (spline == null) ? Vector3.zero : spline.GetTangent(spline.DistanceToTF(localDistance));
	}

	public override float GetNearestPointTF(Vector3 position)
	{
		float length = Length;
		if (length <= 0f)
		{
			return 0f;
		}

		float bestDistance = 0f;
		float bestSqr = float.MaxValue;
		float start = 0f;
		foreach (CurvySpline spline in Splines)
		{
			float tf = spline.GetNearestPointTF(position);
			Vector3 offset = spline.Interpolate(tf) - position;
			float sqr = Vector3.Dot(offset, offset);
			if (sqr < bestSqr)
			{
				bestSqr = sqr;
				bestDistance = start + spline.TFToDistance(tf);
			}
			start += spline.Length;
		}
		return bestDistance / length;
	}
}
