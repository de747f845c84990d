/*
 * Single-instance popup that asks whether to skip the tutorial, built as a plain MonoBehaviour
 * rather than a PopupBase. Both button delegates default to Destroy. The No handler also marks the
 * tutorial complete, and in the lobby or race track it stops the tutorial and then either shows
 * the basic reward or loads the lobby.
 */
using System;
using UnityEngine;

public class PopupTutorialSkip : MonoBehaviour
{
	
	protected static PopupTutorialSkip s_instance = null;
	public  static PopupTutorialSkip Inst			{ get { return s_instance; } }
	
	// 인스턴스 생성 및 파괴	
	public static PopupTutorialSkip Create() {
		if (null == s_instance) 
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupTutorialSkip>("Prefabs/Popups/PopupTutorialSkip");
		} 
		else 
		{
			CAssert.Test(false);
		}
		return s_instance;
	}
	
	public static void Destroy() 
	{
		if (null != s_instance) 
		{
			UnityEngine.Object.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}
	
	protected  void OnDestroy() 
	{
		if (this == s_instance) 
		{
			s_instance = null;
		}
	}
	
	
	public Defines.BtnDelegate YESBtnDelegate;
	public Defines.BtnDelegate NOBtnDelegate; 
	
	private PopupTutorialSkip() 
	{
		Reset();
	}
	
	private void Reset() 
	{
		// Either button closes the popup until a caller assigns its own delegate.
		YESBtnDelegate  = Destroy;
		NOBtnDelegate = Destroy;
	}
	
	public void OnMsgBoxYesClicked() 
	{
		if(YESBtnDelegate != null) YESBtnDelegate();
	}

	public void OnMsgBoxNoClicked()
	{
		// All the completion work runs only when a No delegate is set; if it is null, the click
		// does nothing.
		if(null != NOBtnDelegate)	
		{
			NOBtnDelegate();
			
			MonoSingleton<Global>.Inst.SetTutorialCompletePrefs(true); // 튜토리얼 완료처리
			
			LobbyScene lobbyScene = UnityEngine.Object.FindObjectOfType<LobbyScene>();
			if(lobbyScene != null)
				lobbyScene.CheckFirstTutorial();

			if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.LobbyScene
			    || MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.RaceTrackScene) 
			{
				MonoSingleton<Global>.Inst.StopTutorial();
				
				if(MonoSingleton<Global>.Inst._bTutorialRewardGCoin == true)
					PopupTutorialBasicReward.Create().Show ();
				else
					MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
			}
		}
	}

	public void OnClose()
	{
		Destroy();
	}
}
