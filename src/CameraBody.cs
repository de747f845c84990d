using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The body of a race camera: its film gate and lens kit. LensFOVList holds, per lens of the kit,
/// the vertical field of view Unity's camera needs to match that lens on this film gate; camera
/// data pick lenses by index. FocusTransform is what the camera keeps in focus.
/// </summary>
public class CameraBody : MonoBehaviour
{
    [System.Serializable]
    public class LensFOV
    {
        public float _focalLength;
        public float _unityVFOV;
    }

    /// <summary>Height of the film gate in millimetres (35 mm full frame).</summary>
    public float filmHeight = 24f;

    /// <summary>Focal lengths of the lens kit in millimetres.</summary>
    public float[] lensKit = new float[] { 12f, 14f, 18f, 21f, 25f, 28f, 35f, 40f, 50f, 65f, 75f, 85f, 100f, 135f, 150f, 200f, 300f, 400f, 500f, 600f };

    [HideInInspector]
    public List<LensFOV> LensFOVList = new List<LensFOV>();

    public Transform FocusTransform { get; set; }

    private Camera _camera;

    public void OnAwake()
    {
        _camera = GetComponent<Camera>();

        LensFOVList.Clear();
        for (int i = 0; i < lensKit.Length; ++i)
        {
            LensFOV lens = new LensFOV();
            lens._focalLength = lensKit[i];
            // Vertical angle of view = 2 * atan(gate height / (2 * focal length)), in degrees.
            lens._unityVFOV = (float)(2.0 * System.Math.Atan(filmHeight / (2.0 * lensKit[i])) * 180.0 / System.Math.PI);
            LensFOVList.Add(lens);
        }
    }

    /// <summary>
    /// Starts the camera on the first lens of the kit.
    /// </summary>
    public void OnStart()
    {
        if (_camera != null && 0 < LensFOVList.Count)
        {
            _camera.fieldOfView = LensFOVList[0]._unityVFOV;
        }
    }
}
