using UnityEngine;

/// <summary>
/// A point of the course where the race cameras change: InitialDistance is its distance from the
/// start along the track, camList the cameras one of which is chosen when the leader gets there.
/// </summary>
public class RaceCameraTrigger : MonoBehaviour
{
    public float InitialDistance;
    public RaceCameraData[] camList;

    public Transform Transform
    {
        get { return transform; }
    }
}
