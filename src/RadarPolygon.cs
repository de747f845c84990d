using UnityEngine;

/// <summary>
/// Radar chart of a horse's abilities: one axis per value, spread evenly round the centre with the
/// first axis pointing up. Each value (0 to 1) is the share of the radius its corner lies out on
/// that axis; DrawLinesAndTextures works out the corners and puts the corner marks there.
/// </summary>
public class RadarPolygon : MonoBehaviour
{
    public float radius = 100f;
    public int axisCount = 5;
    /// <summary>Optional marks placed on the corners, one per axis.</summary>
    public Transform[] cornerMarks = new Transform[0];

    [HideInInspector]
    public Vector3[] corners = new Vector3[0];

    private float[] values = new float[0];

    public void SetValue(int index, float value)
    {
        if (values.Length != axisCount)
        {
            System.Array.Resize(ref values, axisCount);
        }

        values[index] = Mathf.Clamp(value, 0f, 1f);
    }

    public void DrawLinesAndTextures()
    {
        if (values.Length != axisCount)
        {
            System.Array.Resize(ref values, axisCount);
        }

        corners = new Vector3[axisCount];
        for (int i = 0; i < axisCount; ++i)
        {
            // Axis i points (90 - 360 * i / count) degrees from the x axis, clockwise from the top.
            double angle = (90.0 - 360.0 * i / axisCount) * System.Math.PI / 180.0;
            float length = radius * values[i];
            corners[i] = new Vector3((float)System.Math.Cos(angle) * length, (float)System.Math.Sin(angle) * length, 0f);

            if (i < cornerMarks.Length && cornerMarks[i] != null)
            {
                cornerMarks[i].localPosition = corners[i];
            }
        }
    }
}
