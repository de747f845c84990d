using UnityEngine;

public class UIRootCommon : MonoBehaviour {
	[SerializeField]
	private GameObject _gameUI;
	
	public void ShowGameUI(bool bShow)
	{
		if(_gameUI != null)
			_gameUI.SetActive( bShow );
	}
	
	private void Awake() {
		// Receivers register in a static list, so they can enable before this sender exists.
		gameObject.AddComponent<EscapeSignalSender>();
	}
	
	private void Start ()
	{
		// 프로토콜 리턴값 중에서 DLL 호환성을 유지하기 위해 경험치/상태이상 정보가 들어 있는 것을 
		// 게임내에서 사용할 수 있는 자료형으로 변환한다.
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
		
		// 첫판 채팅 유의사항 노출 여부
		MonoSingleton<Global>.Inst.FirstChattingNoti();
		
		// 퀵메뉴 표시 관련
		if(MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.LoginScene)
		{
			// On the login scene the quick menu stays hidden.
			UIRootQuickMenu quickMenu = FindObjectOfType<UIRootQuickMenu>();
			
			if (quickMenu != null)
				quickMenu.ShowQuickMenuManager(false);
		}
		else
		{
			UIRootQuickMenu quickMenu = FindObjectOfType<UIRootQuickMenu>();
			
			if (quickMenu != null)
			{
				// Hiding first and then showing runs the show path even when the menu was already
				// visible.
				quickMenu.ShowQuickMenuManager(false);
				quickMenu.ShowQuickMenuManager(true);
			}

			MonoSingleton<Global>.Inst.HideQuickMenuWnd(false);
		}
	}
}
