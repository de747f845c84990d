using UnityEngine;

/// <summary>
/// Marks a camera that films the race for a screen in the racecourse; CameraFrustumCheck switches
/// it on only while its screen can be seen.
/// </summary>
public class RaceScreenCamera : MonoBehaviour
{
}
