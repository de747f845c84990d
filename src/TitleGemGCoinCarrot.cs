/*
 * Drives a top bar with gem, G coin and carrot counts that reskins itself for the current scene.
 * OnEnable subscribes the three refresh methods to Global's update events when logged in, picks
 * the background sprite, the plus-button sprites and chat visibility from the current scene, then
 * sets the localized title; OnDisable unsubscribes. The counts are centred by padding them with
 * spaces, and the back button sends some scenes straight to the lobby.
 */
using UnityEngine;

public class TitleGemGCoinCarrot : MonoBehaviour {
	
	[SerializeField] protected UILabel 		_labelGem;
	[SerializeField] protected UILabel 		_labelGCoin;
	[SerializeField] protected UILabel 		_labelCarrot;
	
	[SerializeField] protected UISprite 	_spriteBG;
	
	[SerializeField]
	private GameObject objReloadButton;
	
	[SerializeField] protected UISprite 	_spriteChat;
	
	[SerializeField] protected UIWidget 	_widgetCarrot;
	
	[SerializeField] protected bool _bShowChat;
	[SerializeField] protected UISprite[] _spritePlus;
	[SerializeField] protected UILabel _labelIconTitle;
		
	void OnEnable()
	{
		if(Global.GetInstance().IsLogined() == true)
		{
			Global.GetInstance().AddDelegate(UPDATE_TYPE.GEM, 		UpdateGem);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.GCoin, 	UpdateGCoin);
			Global.GetInstance().AddDelegate(UPDATE_TYPE.Carrot, 	UpdateCarrot);
			
			UpdateGem();
			UpdateGCoin();
			UpdateCarrot();
		}
		
		// _bShowChat is recomputed on every enable, overwriting the serialized value. Only the
		// carrot box, carrot farm and lucky draw scenes show chat, and scenes not listed here keep
		// their current sprites.
		_bShowChat = false;
		
		if(Global.GetInstance().SceneControl.m_CurScene == SCENE.CarrotBoxScene)
		{
			_spriteBG.spriteName = "skin_topbg(6.0)(6.0)";
			_bShowChat = true;
			for(int i = 0 ; i < _spritePlus.Length; i++)
				_spritePlus[i].spriteName = "btn_add";		
		}
		else if(Global.GetInstance().SceneControl.m_CurScene == SCENE.HorseCollectionScene)
		{
			_spriteBG.spriteName = "skin_topbg(6.0)(6.0)";
			for(int i = 0 ; i < _spritePlus.Length; i++)
				_spritePlus[i].spriteName = "btn_add";
		}
		else if(Global.GetInstance().SceneControl.m_CurScene == SCENE.CarrotFarmScene 
				|| Global.GetInstance().SceneControl.m_CurScene == SCENE.LuckyDrawScene)
		{
			_bShowChat = true;
			_spriteBG.spriteName = "img_carrotfarm_topbar";
			
			for(int i = 0 ; i < _spritePlus.Length; i++)
				_spritePlus[i].spriteName = "btn_add_yellow";
		}
				
		// With chat shown, the carrot widget's anchors sit 80 units further left than without it.
		if(_bShowChat == true)
		{
			_spriteChat.gameObject.SetActive(true);
			_widgetCarrot.leftAnchor.absolute = -181;
			_widgetCarrot.rightAnchor.absolute = -179;
		}
		else
		{
			_spriteChat.gameObject.SetActive(false);
			_widgetCarrot.leftAnchor.absolute = -101;
			_widgetCarrot.rightAnchor.absolute = -99;
		}
		
		
		SetCurSceneTitle();
	}
	
	void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.GEM, 				UpdateGem);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.GCoin, 				UpdateGCoin);
			Global.GetInstance().RemoveDelegate(UPDATE_TYPE.Carrot, 			UpdateCarrot);
		}
	}
	
	public void SetCurSceneTitle()
	{
		// The key is the scene enum name plus "Title", e.g. CarrotBoxScene looks up
		// "CarrotBoxSceneTitle".
		_labelIconTitle.text = Global.GetInstance().GetLocalizationValue(Global.GetInstance().SceneControl.m_CurScene + "Title");
	}
	
	/// <summary>
	/// Returns the spaces to put on each side of str for a width of about 9 characters. Each side
	/// gets (9 - length) / 2 spaces: length 5 gives 2 per side (9 total), length 4 also gives 2 per
	/// side (8 total), and 9 or more characters get none.
	/// </summary>
	private string GetLeftRightSpace(string str, int nMaxLength)
	{
		if(str.Length < 9)
		{
			int nEmptyCount = 9 - str.Length;
			
			string strSpace = string.Empty;
			if(nEmptyCount % 2 == 0)
			{
				for(int i = 0; i < (nEmptyCount / 2); ++i)
				{
					strSpace += " ";
				}
			}
			else
			{
				for(int i = 0; i < (nEmptyCount / 2); ++i)
				{
					strSpace += " ";
				}
			}
			
			return strSpace;
		}
		
		return string.Empty;
	}
	
	public void UpdateGem()
	{
		if(_labelGem != null)
		{
			string strGem = GlobalData.GetInstance().GetMyGem();
			string strLeftRightSpace = GetLeftRightSpace(strGem, 3);
			
			_labelGem.text = strLeftRightSpace + strGem + strLeftRightSpace;
		}
	}
	
	public void UpdateGCoin()
	{
		if(_labelGCoin != null)
		{
			string strGCoin = GlobalData.GetInstance().GetMyGCoin();
			string strLeftRightSpace = GetLeftRightSpace(strGCoin, 9);
			
			_labelGCoin.text = strLeftRightSpace + strGCoin + strLeftRightSpace;
		}
	}
	
	public void UpdateCarrot()
	{
		if(_labelCarrot != null)
		{
			string strCarrot = GlobalData.GetInstance().GetMyCarrot();
			string strLeftRightSpace = GetLeftRightSpace(strCarrot, 3);
			
			_labelCarrot.text = strLeftRightSpace + strCarrot + strLeftRightSpace;
		}
	}
	
	public void OnClickGoPrevScene()
	{
		// If Global's back-button handling reports that it consumed the press, no scene change
		// happens here.
		if(Global.GetInstance().GlobalBackBtnProcess()) return;
		
		// Carrot box and ranking go straight to the lobby, and every other scene goes back to the
		// previous scene.
		if(Global.GetInstance().SceneControl.m_CurScene == SCENE.CarrotBoxScene)
		{
			Global.GetInstance().SceneControl.GoToScene(SCENE.LobbyScene);
		}
		else if(Global.GetInstance().SceneControl.m_CurScene == SCENE.RankingScene)
		{
			Global.GetInstance().SceneControl.GoToScene(SCENE.LobbyScene);
		}
		else
		{
			Global.GetInstance().SceneControl.GoToPrevScene();
		}
	}
	
	public void OnClickGemShop()
	{
		Global.GetInstance().GoToShop(SHOPTYPE.Gem);
	}
	
	public void OnClickGCoinShop()
	{
		Global.GetInstance().GoToShop(SHOPTYPE.GCoin);
	}
	
	public void OnClickCarrotShop()
	{
		Global.GetInstance().GoToShop(SHOPTYPE.Carrot);
	}
}
