using UnityEngine;

/// <summary>
/// 공통 영역 UI
/// </summary>
public class SimCommonUI : MonoBehaviour  
{
	/// <summary>
	/// Holds the shared fade, track minimap and frame-rate widgets.
	/// </summary>
	public SimCommonUIFade 		fade;
	public SimCommonUITrack 	track;
	public SimCommonFrameRate 	frameRate;
}
