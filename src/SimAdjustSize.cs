/*
 * Base for components on a camera object that track the global simulator stop flag. Awake zeroes
 * the stored screen size, runs the OnAwake hook and only then clears bStopSimulator, so a value a
 * subclass sets in OnAwake is overwritten.
 */
using UnityEngine;

/// <summary>
/// 카메라  비율에 맞추기
/// </summary>
[RequireComponent(typeof(Camera))]
public class SimAdjustSize : MonoBehaviour
{
	protected	float prevScreenWidth		= 1280;
	protected 	float prevScreenHeight		= 720;
	protected 	float fTitleBarHeight		= 44;

	protected 	float fSimulationPosX;
	protected 	float fSimulationPosY		= 30.0f;
	protected	float fSimulationWidthX 	= 1280.0f;
	protected 	float fSimulationWidthY 	= 350.0f;

	public 		bool	bStopSimulator;

	private void Awake() {
		prevScreenWidth						= 0;
		prevScreenHeight					= 0;
		OnAwake();
		bStopSimulator = false;
	}

	private void Start() {
		OnStart();
	}

	public virtual void OnAwake() {}
	public virtual void OnStart() {}

	private void Update() {
		// The camera is toggled only when the global flag differs from the cached copy, so it is
		// not re-enabled every frame.
		if ( MonoSingleton<Global>.Inst._bStopSimulator !=  bStopSimulator ) {
			bStopSimulator = MonoSingleton<Global>.Inst._bStopSimulator;
			GetComponent<Camera>().enabled	= !bStopSimulator;
		}
	}

	/// <summary>
	/// execute when view size is changed
	/// </summary>
	public virtual void OnChangeSize() {}
}
