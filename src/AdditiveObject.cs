using UnityEngine;

/// <summary>
/// Marks the root objects of an additively loaded scene, so GlobalSceneControl can find them after
/// the load and show or hide that scene.
/// </summary>
public class AdditiveObject : MonoBehaviour
{
    public ADDITIVE_SCENE additiveScene = ADDITIVE_SCENE.NONE;
}
