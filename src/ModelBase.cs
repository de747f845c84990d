using UnityEngine;

/// <summary>
/// Base of the horses placed in the simulator (the racing Horse and the PaddockHorse). ID is the
/// one-based lane number; cameras and UI index their per-horse arrays with ID - 1.
/// </summary>
public class ModelBase : MonoBehaviour
{
    [HideInInspector]
    public int ID;

    /// <summary>
    /// The stand point of the model (the front of the horse), a child transform. Its local z is how
    /// far it sits ahead of the model's origin along the track.
    /// </summary>
    public Transform BaseStand;

    public Transform Transform { get; private set; }

    public Vector3 Position
    {
        get { return Transform.position; }
    }

    private void Awake()
    {
        Transform = transform;
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
}
