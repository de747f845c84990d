/*
 * Single-instance popup shown as the basic tutorial reward; closing it notifies the lobby, and it
 * loads the lobby when the current scene is the race track.
 */
using System;
using UnityEngine;

public class PopupTutorialBasicReward : PopupBase
{
	protected static PopupTutorialBasicReward s_instance = null;
	public static PopupTutorialBasicReward Inst			{ get { return s_instance; } }
	
	
	
	// 인스턴스 생성 및 파괴	
	public static PopupTutorialBasicReward Create() {
		if (null == s_instance) {
			s_instance = MibeRel.Instantiate_UIRoot<PopupTutorialBasicReward>("Prefabs/Popups/PopupTutorialBasicReward");
		} else {
			// A second Create only raises an assertion and returns the popup that already exists.
			CAssert.Test(false);
		}
		return s_instance;
	}
	
	public static void Destroy() {
		if (null != s_instance) {
			UnityEngine.Object.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}
	
	protected override void OnDestroy() {
		base.OnDestroy();
		
		// Clears the static reference when the popup is destroyed some other way, and never wipes
		// a newer instance.
		if (this == s_instance) {
			s_instance = null;
		}
	}
	
	public void OnOK()
	{
		Destroy();
		LobbyScene lobbyScene = UnityEngine.Object.FindObjectOfType<LobbyScene>();
		if(lobbyScene != null)
			lobbyScene.CheckFirstTutorial();
		
		// 경주장 튜토리얼 후 로비이동..
		if(Global.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene)
			Global.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
	}
}
