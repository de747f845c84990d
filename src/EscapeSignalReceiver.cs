/*
 * Keeps this component registered with EscapeSignalSender only while it is enabled. The sent flag
 * stops OnDisable and OnDestroy from unregistering it twice.
 */
using UnityEngine;

public class EscapeSignalReceiver : MonoBehaviour {

	private bool sent = false;

	public bool unremovable = false;

	void OnEnable () {
		sent = true;
		EscapeSignalSender.Add(this);
	}
	void OnDisable () {
		if (sent) {
			EscapeSignalSender.Remove(this);
			sent = false;
		}
	}
	void OnDestroy () {
		if (sent) {
			EscapeSignalSender.Remove(this);
			sent = false;
		}
	}

}
