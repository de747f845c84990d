using UnityEngine;

/// <summary>
/// Adjuster of UIPanel
/// </summary>
public class SimPanelAdjustSize : SimAdjustSize
{
	/// <summary>
	/// UIPanel Component
	/// </summary>
	private UIPanel panel;

	public override void OnAwake() {
		panel = GetComponent<UIPanel>();
	}

	/// <summary>
	/// 화면 비율이 변경되었을시 호출됨
	/// </summary>
	public override void OnChangeSize() {
		float curWidth = (float)Screen.width;
		float curHeight = (float)Screen.height;

		// Clip height is the simulation band scaled from a 720 high layout and centred after
		// moving it up by fSimulationPosY.
		panel.baseClipRegion = new Vector4( 0, curHeight/2.0f-(curHeight*fSimulationWidthY/720f/2f+fSimulationPosY), curWidth-fSimulationPosX*2, curHeight*fSimulationWidthY/720f );
	}
}
