/*
 * Restyles one world-selection button to match a world's online state: background sprite,
 * text-background and label colors, how many of three bead sprites show, and a present marker.
 * SetButtonWorldType compares the integer state with four OnlineState values. SelectWorld toggles
 * a separate highlight, so callers set the state and the highlight independently.
 */
using UnityEngine;

public class ButtonWorld : MonoBehaviour
{
	[SerializeField]
	private UILabel			_labelWorld;
	[SerializeField]
	private UISprite		_spriteBG;
	[SerializeField]
	private UISprite		_spriteTextBG;
	[SerializeField]
	private GameObject		_present;
	[SerializeField]
	private GameObject		_goMyWorld;
	[SerializeField]
	private GameObject		_goSelectWorld;

	/// <summary>
	/// Every state branch reads indices 0 to 2 directly, so all three entries must be assigned in
	/// the inspector.
	/// </summary>
	[SerializeField]
	private UISprite[]		_spriteBead = new UISprite[3];

	public void SelectWorld(bool bSelect)
	{
		// The highlight is optional; when it is not assigned, the call does nothing.
		if(_goSelectWorld != null)
			_goSelectWorld.SetActive(bSelect);
	}

	/// <summary>
	/// Bead count shows the state: Online shows three green beads, CongestionBusy one green,
	/// Offline one gray, and PresentEvent two green plus the present object. A state that matches
	/// none of the four branches leaves all visuals as they were and only updates the my-world
	/// marker.
	/// </summary>
	public void SetButtonWorldType(int nWorldState, bool bMyWorld = false)
	{
		if(nWorldState == (int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Online)
		{
			_spriteBG.spriteName	= "LoginProcess_btn_green(24.24)(24.40)";
			
			_spriteTextBG.color		= new Color(0.18f,0.42f,0.22f);
			
			Color fontColor			= new Color(0f, 0.21176471f, 0.21176471f);
			_labelWorld.color		= fontColor;

			//bead green sprite
			_spriteBead[0].spriteName = "LoginProcess_green_bead";
			_spriteBead[0].gameObject.SetActive(true);
			_spriteBead[1].spriteName = "LoginProcess_green_bead";
			_spriteBead[1].gameObject.SetActive(true);
			_spriteBead[2].spriteName = "LoginProcess_green_bead";
			_spriteBead[2].gameObject.SetActive(true);

			//Present
			_present.SetActive(false);
		}
		else if(nWorldState == (int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.CongestionBusy)
		{
			_spriteBG.spriteName	= "LoginProcess_btn_red(24.24)(24.40)";
			
			_spriteTextBG.color		= new Color(0.54f,0.13f,0.35f);

			Color fontColor			= new Color(0.25490198f,0,0.09411765f);
			_labelWorld.color		= fontColor;

			//bead green sprite
			_spriteBead[0].spriteName = "LoginProcess_green_bead";
			_spriteBead[0].gameObject.SetActive(true);
			_spriteBead[1].spriteName = "LoginProcess_green_bead";
			_spriteBead[1].gameObject.SetActive(false);
			_spriteBead[2].spriteName = "LoginProcess_green_bead";
			_spriteBead[2].gameObject.SetActive(false);

			//Present
			_present.SetActive(false);
		}
		else if(nWorldState == (int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.Offline)
		{
			_spriteBG.spriteName	= "LoginProcess_btn_grey(24.24)(24.40)";
			
			_spriteTextBG.color		= new Color(0.38f,0.36f,0.35f);
			
			Color fontColor			= new Color(0.32941177f,0.32156864f,0.29803923f);
			_labelWorld.color		= fontColor;

			//bead light_gray sprite
			_spriteBead[0].spriteName = "LoginProcess_gray_bead";
			_spriteBead[0].gameObject.SetActive(true);
			_spriteBead[1].spriteName = "LoginProcess_gray_bead";
			_spriteBead[1].gameObject.SetActive(false);
			_spriteBead[2].spriteName = "LoginProcess_gray_bead";
			_spriteBead[2].gameObject.SetActive(false);

			//Present
			_present.SetActive(false);
		}
		else if(nWorldState == (int)Cmd_HorseRace_WorldInfo_Ans.OnlineState.PresentEvent)
		{
			// This branch sets no label color, so the label keeps the color from the previous call
			// or from the prefab.
			_spriteBG.spriteName	= "LoginProcess_btn_violet(24.24)(24.40)";
			
			_spriteTextBG.color		= new Color(0.43f,0.40f,0.81f);

			//bead green sprite
			_spriteBead[0].spriteName = "LoginProcess_green_bead";
			_spriteBead[0].gameObject.SetActive(true);
			_spriteBead[1].spriteName = "LoginProcess_green_bead";
			_spriteBead[1].gameObject.SetActive(true);
			_spriteBead[2].spriteName = "LoginProcess_green_bead";
			_spriteBead[2].gameObject.SetActive(false);

			//Present
			_present.SetActive(true);
		}

		// This runs after the branch for every state, including unmatched ones, so the my-world
		// marker is hidden whenever bMyWorld is omitted.
		_goMyWorld.SetActive(bMyWorld);

	}
}
