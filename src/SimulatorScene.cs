using UnityEngine;

/// <summary>
/// getting script to explore content of scene
/// </summary>
public class SimulatorScene : MonoBehaviour
{	
	/// <summary>
	/// the type of scene start
	/// you can execute small size of scene(Paddock) or complicated scene(in Race)
	/// </summary>
	public enum START_TYPE
	{
		/// <summary>
		/// start with race scene
		/// </summary>
		Race = 0,
		/// <summary>
		/// start with paddock scene
		/// </summary>
		Paddock,
	};

	/// <summary>
	/// start type of scene
	/// </summary>
	public START_TYPE startType = START_TYPE.Race;

	private void Start() {
		// The id is unused; the call only touches Global.Inst.
		int id = Global.Inst.GetInstanceID();
	}
}
