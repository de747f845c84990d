/*
 * Drives the top bar showing the player's gem, carrot, ticket and GCoin counts with shop buttons.
 * On enable, once logged in, it registers the four label refresh methods with Global's update
 * delegates and fills the labels at once; on disable it removes them whenever a Global instance
 * exists. Enabling also restyles the background sprites for the current scene, borrowing atlases
 * from that scene's component. Shop buttons do nothing during a tutorial.
 */
using UnityEngine;

public class CommonTitle : MonoBehaviour
{
	[SerializeField] UILabel _labelGem = null;
	[SerializeField] UILabel _labelCarrot = null;
	[SerializeField] UILabel _labelTicket = null;
	[SerializeField] UILabel _labelGCoin = null;

	[SerializeField] UISprite _spriteBG = null;
	[SerializeField] UISprite _spriteBGLine = null;

	// Roulette Scene
	[SerializeField] UISprite _spriteGemBG = null;
	[SerializeField] UISprite _spriteCarrotBG = null;
	[SerializeField] UISprite _spriteTicketBG = null;
	[SerializeField] UISprite _spriteGCoinBG = null;
	[SerializeField] UISprite _spriteGemPlus = null;
	[SerializeField] UISprite _spriteCarrotPlus = null;
	[SerializeField] UISprite _spriteTicketPlus = null;
	[SerializeField] UISprite _spriteGCoinPlus = null;

    [SerializeField] UIAtlas _commonTitleAtlas = null;

	void OnEnable()
	{
		// When not logged in, nothing is subscribed and the labels keep whatever text they already
		// have.
		if(MonoSingleton<Global>.Inst.IsLogined() == true)
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.GEM, UpdateGem);
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.GCoin, UpdateGCoin);
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.HorseTicket, UpdateTicket);
 
			// Filling the labels here means they show current values without waiting for the next
			// change Global reports.
			UpdateGem();
			UpdateGCoin();
			UpdateCarrot();
			UpdateTicket();
		}

		// Scene이 CarrotFarmScene, LuckyDrawScene일때 백그라운드 Scene에 넣어논 Atlas텍스쳐 생김새 및 표시조정
		if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.CarrotFarmScene)
		{
			// FindObjectOfType returns an active CarrotFarmScene; its atlas is read below, so one
			// must exist in the loaded scene.
			CarrotFarmScene carrotFarmScene = GameObject.FindObjectOfType<CarrotFarmScene>();

			// The background comes from the farm scene's own atlas and the line overlay is hidden.
			_spriteBG.atlas = carrotFarmScene._CarrotFarmSceneAtlas;
			_spriteBG.spriteName = "img_carrotfarm_topbar";

			_spriteBGLine.gameObject.SetActive(false);
		}
		else if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.LuckyDrawScene)
		{
			LuckyDrawScene luckyDrawScene = GameObject.FindObjectOfType<LuckyDrawScene>();

			// Same sprite name as the farm bar, looked up in the lucky draw atlas instead.
			_spriteBG.atlas = luckyDrawScene._LuckyDrawAtlas;
			_spriteBG.spriteName = "img_carrotfarm_topbar";

			_spriteBGLine.gameObject.SetActive(false);
		}
		else if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.RouletteGameScene)
		{
			RouletteGameScene rouletteGameScene = GameObject.FindObjectOfType<RouletteGameScene>();

			// Only the line sprite moves to the roulette atlas; the background keeps its current
			// atlas and just changes sprite name.
			_spriteBGLine.atlas = rouletteGameScene._RouletteGameNewAtlas;
			_spriteBGLine.spriteName = "Skin_Top_Roulettebg(314.0)(314.0)";
			_spriteBGLine.gameObject.SetActive(true);

			_spriteBG.spriteName = "skin_top_Roulettebg(2.0)(2.0)";

			_spriteGemBG.spriteName = "Skin_top_RouletteAddbg(21.0)(21.0)";
			_spriteCarrotBG.spriteName = "Skin_top_RouletteAddbg(21.0)(21.0)";
			_spriteTicketBG.spriteName = "Skin_top_RouletteAddbg(21.0)(21.0)";
			_spriteGCoinBG.spriteName = "Skin_top_RouletteAddbg(21.0)(21.0)";

			// Color with three components has alpha 1, so the four count backgrounds are tinted
			// opaque black.
			_spriteGemBG.color = new Color(0f, 0f, 0f);
			_spriteCarrotBG.color = new Color(0f, 0f, 0f);
			_spriteTicketBG.color = new Color(0f, 0f, 0f);
			_spriteGCoinBG.color = new Color(0f, 0f, 0f);

			_spriteGemPlus.spriteName = "Btn_RouletteAdd";
			_spriteCarrotPlus.spriteName = "Btn_RouletteAdd";
			_spriteTicketPlus.spriteName = "Btn_RouletteAdd";
			_spriteGCoinPlus.spriteName = "Btn_RouletteAdd";
		}
		else
		{
			_spriteBGLine.atlas = _commonTitleAtlas;
			_spriteBGLine.spriteName = "whiteBG(2.2)(2.2)";
			
			_spriteBGLine.gameObject.SetActive(false);
		}
	}
	
	void OnDisable() 
	{
		// Removal is skipped when GetInstance finds no Global, for example after it has been
		// destroyed.
		if(MonoSingleton<Global>.GetInstance() != null)
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.GEM, UpdateGem);
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.GCoin, UpdateGCoin);
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.Carrot, UpdateCarrot);
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.HorseTicket, UpdateTicket);
		}
	}

	/// <summary>
	/// Returns (9 - length) / 2 spaces with integer division, so length 3 gives 3 spaces and length
	/// 4 gives 2; strings of 9 or more characters get an empty string.
	/// </summary>
	string GetLeftRightSpace(string str, int nMaxLength)
	{
		if(str.Length < 9)
		{
			int leftRightOffSet = 9 - str.Length;

			string leftRightSpace = string.Empty;
			if (leftRightOffSet % 2 == 0)
			{
				for (int i = 0; i < leftRightOffSet / 2; i++ )
				{
					leftRightSpace += " ";
				}
			}
			else
			{
				for (int i = 0; i < leftRightOffSet / 2; i++)
				{
					leftRightSpace += " ";
				}
			}

			return leftRightSpace;
		}
		
		return string.Empty;
	}

	/// <summary>
	/// Each Update method copies a preformatted string from GlobalData into its label and does
	/// nothing if the label is not assigned.
	/// </summary>
	public void UpdateGem()
	{
		if(_labelGem != null)
		{
			string strGem = Singleton<GlobalData>.Inst.GetMyGem();

			_labelGem.text = strGem;
		}
	}

	public void UpdateGCoin()
	{
		if(_labelGCoin != null)
		{
			string strGCoin = Singleton<GlobalData>.Inst.GetMyGCoin();

			_labelGCoin.text = strGCoin;
		}
	}

	public void UpdateCarrot()
	{
		if(_labelCarrot != null)
		{
			string strCarrot = Singleton<GlobalData>.Inst.GetMyCarrot();

			_labelCarrot.text = strCarrot;
		}
	}
	
	public void UpdateTicket()
	{
		if(_labelTicket != null)
		{
			string strTicket = Singleton<GlobalData>.Inst.GetMyTicket();

			_labelTicket.text = strTicket;
		}
	}

	public void OnClickGemShop()
	{
		// Shop navigation is ignored while a tutorial runs; the other three shop buttons follow
		// the same rule.
		if(MonoSingleton<Global>.Inst.IsTutorial() == false) 
		{
			MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Gem);
		}
	}
	
	public void OnClickGCoinShop()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial() == false) 
		{
			MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.GCoin);
		}
	}
	
	public void OnClickTicketShop()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial() == false) 
		{
			MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Ticket);
		}
	}
	
	public void OnClickCarrotShop()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial() == false) 
		{
			MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Carrot);
		}
	}

	public void OnClickPrev()
	{
		MonoSingleton<Global>.Inst.GoToPrevScene();
	}
}
