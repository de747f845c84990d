using UnityEngine;

/// <summary>
/// Declares no members; BettingPanel only holds a reference to it.
/// </summary>
public class UIAnimationPlayer : MonoBehaviour
{
}
