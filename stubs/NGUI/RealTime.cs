// Part of the replacement for the NGUI toolkit: RealTime, the frame time that ignores the time scale.
using UnityEngine;

public class RealTime : MonoBehaviour
{
	/// <summary>The length of the current frame, not scaled by Time.timeScale.</summary>
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
