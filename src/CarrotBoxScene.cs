/*
 * Sends the carrot box enter request on Start, except in the tutorial, and the leave request on
 * destroy, and goes back a scene on escape.
 */
using UnityEngine;

public class CarrotBoxScene : MonoBehaviour
{
	public MiniGameHelpManager _miniGameHelp;

	void Awake()
	{
		gameObject.AddComponent<EscapeSignalReceiver>();
		gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;
	}

	public void OnReceiveEscape()
	{
		Global.Inst.GoToPrevScene();
	}

	void Start()
	{
		if(!Global.Inst.IsTutorial())
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_Enter_CarrotBox_Req();
		}
	}

	void OnDestroy()
	{
		if(MonoSingleton<Global>.GetInstance())
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_Leave_CarrotBox_Req();
		}
	}
}
