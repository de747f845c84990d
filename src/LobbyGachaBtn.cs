/*
 * Shows the lobby gacha button only when player info is loaded, IsiOSReview is false and the race
 * tutorial icon flag is off, checking again on every enable and on each LobbyTutorial update from
 * Global.
 */
using UnityEngine;

public class LobbyGachaBtn : MonoBehaviour {
	
	void Awake() {
		MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.LobbyTutorial, new Global.CallFunc(UpdateLobbyGachaBtn));
	}
	
	void OnEnable() {
		UpdateLobbyGachaBtn();
	}
	
	void OnDestroy() {
		if(MonoSingleton<Global>.GetInstance() == null) {
			return;
		}
		
		MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.LobbyTutorial, new Global.CallFunc(UpdateLobbyGachaBtn));
	}
	
	private void UpdateLobbyGachaBtn() {
		if(Singleton<GlobalData>.Inst._myInfo != null && MonoSingleton<Global>.Inst.IsiOSReview() == false) {
			if(Singleton<GlobalData>.Inst._myInfo.bIsShowRaceTutorialICON) {
				gameObject.SetActive(false);
			} else {
				gameObject.SetActive(true);
			}
		} else {
			gameObject.SetActive(false);
		}
	}

	public void OnClickGacha() {
		GachaSlot.Create();
	}
}
