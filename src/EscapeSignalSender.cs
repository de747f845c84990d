/*
 * Routes an Escape key release to the most recently registered EscapeSignalReceiver. The static
 * receivers list acts as a stack shared by every sender, and a static timer keeps dispatches at
 * least 0.1 seconds apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class EscapeSignalSender : MonoBehaviour {
	private	 static List<EscapeSignalReceiver> receivers = new List<EscapeSignalReceiver>();

	private static float m_fDelayTime = 0.2f;

	public static void Add(EscapeSignalReceiver receiver) {
		receivers.Add(receiver);
	}
	
	public static void Remove(EscapeSignalReceiver receiver) {
		if (receivers.Contains(receiver)) {
			receivers.Remove(receiver);
		}
	}
	
	public static void Clear() {
		receivers.Clear();
	}
	
	void Update () {
		if(receivers.Count <= 0)
			return;

		// The timer only advances while receivers exist. Its starting value of 0.2 lets the first
		// press through at once.
		m_fDelayTime += Time.deltaTime;
		if (m_fDelayTime < 0.1f)
			return;

		if(Input.GetKeyUp(KeyCode.Escape) && MonoSingleton<Global>.Inst.RestoreNetworkIsOn() == false && GlobalCamera.Inst.IsShowIndicator() == false)
		{			
			EscapeSignalReceiver receiver = receivers[receivers.Count -1];
			// The receiver is removed before SendMessage, so a handler that disables it finds it
			// already gone. An unremovable receiver stays on top and catches every later Escape.
			if (receiver.unremovable == false) receivers.Remove(receiver);
			receiver.SendMessage("OnReceiveEscape");
			m_fDelayTime = 0;
		}

	}

}
