/*
 * Single-instance popup that shows the reward for the finished tutorial, with the icon and count
 * chosen from SendPacketProcessing._nTutorialType; clicking it closes the popup and, for type 1,
 * also finishes that tutorial and returns to the lobby.
 */
using System;
using UnityEngine;

public class PopupTutorialCompleteReward : PopupBase
{

	[SerializeField] private GameObject _goIconTicket = null;
	[SerializeField] private GameObject _goIconOranicSeed = null;
	[SerializeField] private UILabel _labelCount = null;


	protected static PopupTutorialCompleteReward s_instance = null;
	public static PopupTutorialCompleteReward Inst			{ get { return s_instance; } }
	
	
	
	// 인스턴스 생성 및 파괴	
	public static PopupTutorialCompleteReward Create() {
		if (null == s_instance) {
			s_instance = MibeRel.Instantiate_UIRoot<PopupTutorialCompleteReward>("Prefabs/Popups/PopupTutorialCompleteReward");
		} else {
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
		
		if (this == s_instance) {
			s_instance = null;
		}
	}

	public void OnClick()
	{
		//튜토리얼 1 종료.. 2는 farm에서 자체적으로 닫음..

		if(MonoSingleton<SendPacketProcessing>.Inst._nTutorialType == 1)
		{
			// Logs completion and stores it in prefs before loading the lobby; the popup itself is
			// destroyed for every type.
			MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun( 1, 13, "Tutor_end", "Finish", 0);

			MonoSingleton<Global>.Inst.SetTutorialCompletePrefs(true);
			
			MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.LobbyScene);
		}

		Destroy();
	}

	protected override void OnEnable()
	{
		base.OnEnable ();
		
		// The tutorial type is used directly as the index into _nTutorialRewardCount, so type 2
		// reads element 2.
		_labelCount.text = Singleton<GlobalData>.Inst._nTutorialRewardCount[MonoSingleton<SendPacketProcessing>.Inst._nTutorialType].ToString();
		
		// Type 2 shows the organic seed icon; every other type, including 1, shows the ticket
		// icon.
		if(MonoSingleton<SendPacketProcessing>.Inst._nTutorialType == 2)
		{
			_goIconOranicSeed.SetActive (true);
			_goIconTicket.SetActive (false);
		}
		else
		{
			_goIconOranicSeed.SetActive (false);
			_goIconTicket.SetActive (true);
		}
	}
}
