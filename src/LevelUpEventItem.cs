/*
 * Shows one reward slot of a level-up event: level, reward icon and reward count. The slot has
 * three layouts, NORMAL, REWARD and COMPLETE. SetLevelUpRewardInfo stores the slot index, level,
 * reward type and count. One of SetNormal, SetRewardIng or SetComplete then restyles the frame,
 * plate, icon and labels, and records the state in _eState. The slot index picks a per-slot icon
 * scale and position from the tables below. SetRewardText and SetPosRewardText read _eState, so
 * they must run after the state is set. The getters return the stored values and the state last
 * applied.
 */
using UnityEngine;

public class LevelUpEventItem : MonoBehaviour {

	[SerializeField]
	private UISprite spBack;
	[SerializeField]
	private UISprite spPlate;
	[SerializeField]
	private UILabel lbLevelTitle;		// 00LEVEL
	[SerializeField]
	private UILabel lbLevel;		// 00
	[SerializeField]
	private UILabel lbRewardCount;		// 00
	[SerializeField]
	private UILabel lbRewardX;
	[SerializeField]
	private GameObject objComplete;
	[SerializeField]
	private GameObject objRewardING;
	[SerializeField]
	private UISprite spRewardItem;		// reward Sprite

	private ENUM_LEVELUPITEM_STATE _eState;

	private int	_nLevel = 0;		// level
	private int _nRewardItem = 0;	// reward item
	private int _nRewardCount = 0;	// reward count
	
	/// <summary>
	/// Slot index into the four layout arrays below. It is -1 until SetLevelUpRewardInfo runs, and
	/// it must be 0 to 7 because each array has eight entries.
	/// </summary>
	private int _nIndex = -1;
    /// <summary>
    /// Per-slot icon scales: this array serves NORMAL and COMPLETE, and _fRewardItemBigScale serves
    /// REWARD; both are indexed by _nIndex.
    /// </summary>
    private float[] _fRewardItemNoralScale =  {1.2f, 1f, 1.1f, 1f, 1f, 1f, 1f, 1.1f};
    private float[] _fRewardItemBigScale = { 1.6f, 1.4f, 1.6f, 1.5f, 1.4f, 1.5f, 1.5f, 1.5f };
    

    /// <summary>
    /// Per-slot icon positions matching the scale arrays: the normal layout is here, and the REWARD
    /// layout is in _posRewardItemBig.
    /// </summary>
    Vector3[] _posRewardItemNormal = {
                                         new Vector3(-24.5f, -15.2f, 0f), new Vector3(-24.5f, -27.5f, 0f), 
                                         new Vector3(-18.3f, -20.6f, 0f), 
										 new Vector3(-24.5f, -20.6f,0f), new Vector3(-24f, -32.2f,0f), 
                                         new Vector3(-24f, -28.4f,0f), new Vector3(-24f, -30.8f,0f), new Vector3(-24f, -28.9f,0f) 
                                     };

    Vector3[] _posRewardItemBig = {
                                         new Vector3(-24f, -16.1f, 0f), new Vector3(-24f, -31.2f,0f),
                                         new Vector3(-24f, -16.2f, 0f),
										 new Vector3(-24f, -16.2f, 0f), new Vector3(-24f, -36.6f, 0f),
                                         new Vector3(-24f, -14.7f, 0f), new Vector3(-24f, -17.8f, 0f), new Vector3(-28f, -20f, 0f)
                                     };

	/// <summary>
	/// Stores the slot data and fills the level, count and icon. It sets no state, so a state
	/// method must follow to apply a layout.
	/// </summary>
	public void SetLevelUpRewardInfo(int nIndex, int nLevel, int nRewardItem, int nRewardCount, string strSpriteName)
	{
		_nIndex = nIndex;
		_nLevel = nLevel;
		_nRewardItem = nRewardItem;
		_nRewardCount = nRewardCount;


		lbLevel.text = nLevel.ToString();
		lbRewardCount.text = nRewardCount.ToString();

		spRewardItem.spriteName = strSpriteName;

		// Resizes the sprite to its source pixel size before the state methods scale it.
		spRewardItem.MakePixelPerfect();
	}

	/// <summary>
	/// Complete layout: small frame, dimmed plate and icon, grey labels. Reward text colours and
	/// sizes are set here directly, not through SetRewardText.
	/// </summary>
	public void SetComplete()
	{
		_eState = ENUM_LEVELUPITEM_STATE.COMPLETE;

		objRewardING.SetActive(false);

		spBack.spriteName = "skin_EventLv_framedbg(83.62)(83.96)";
		spBack.width = 200;
		spBack.height = 184;


		spPlate.gameObject.transform.localScale = Vector3.one;
        spPlate.spriteName = "skin_EventLv_Dbg";
		spPlate.color = new Color(0.5411765f, 0.5411765f, 0.5411765f, 1f);
		spPlate.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		spPlate.transform.localPosition = new Vector3(0f, -70f, 0f);


		spRewardItem.color = new Color(0.2784314f, 0.2784314f, 0.2784314f, 1f);
		// The icon takes this slot's normal scale and position; for example, slot 2 gets scale 1.1
		// at (-18.3, -20.6).
		spRewardItem.transform.localScale = new Vector3(_fRewardItemNoralScale[_nIndex], _fRewardItemNoralScale[_nIndex], 0);
		spRewardItem.transform.localPosition = _posRewardItemNormal[_nIndex];

		// The title position here is fixed whatever the level, unlike in the other two states.
		lbLevelTitle.gameObject.transform.localPosition = new Vector3(-12f, 60f, 0f);
		lbLevelTitle.applyGradient = false;
		lbLevelTitle.color = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		lbLevelTitle.fontSize = 32;

		lbLevel.applyGradient = false;
		lbLevel.color = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
		
		lbLevel.fontSize = 38;

		lbRewardCount.color = new Color(0.19215687f, 0.19215687f, 0.19215687f, 1f);
		lbRewardCount.effectColor = new Color(0f, 0f, 0f, 0.5176471f);
		lbRewardCount.fontSize = 36;

		lbRewardX.color = new Color(0.19215687f, 0.19215687f, 0.19215687f, 1f);
		lbRewardX.effectColor = new Color(0f, 0f, 0f, 0.5176471f);
		lbRewardX.fontSize = 31;
		SetPosRewardText();

		objComplete.SetActive(true);
	}

	/// <summary>
	/// Highlighted layout: a 280x280 frame, full-size plate, enlarged per-slot icon and gradient
	/// labels with larger fonts.
	/// </summary>
	public void SetRewardIng()
	{
		_eState = ENUM_LEVELUPITEM_STATE.REWARD;

		objComplete.SetActive(false);
		objRewardING.SetActive(true);


		spBack.spriteName = "skin_EventLv_framebg(34.34)(34.34)";
		spBack.width = 280;
		spBack.height = 280;

		// Reward type 1, 3 or 4 picks the plate sprite; any other value keeps the sprite the plate
		// already had.
		switch (_nRewardItem)
		{
			case 1 :
				spPlate.spriteName = "skin_EventLv_Redbg";
				break;
			case 3 :
				spPlate.spriteName = "skin_EventLv_Goldbg";
				break;
			case 4 :
				spPlate.spriteName = "skin_EventLv_bronbg";
				break;
		}
		spPlate.gameObject.transform.localScale = Vector3.one;
		spPlate.color = Color.white;
		spPlate.transform.localPosition = new Vector3(0f, -87f, 0f);


		spRewardItem.gameObject.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
		spRewardItem.color = Color.white;
		spRewardItem.transform.localScale = new Vector3(_fRewardItemBigScale[_nIndex], _fRewardItemBigScale[_nIndex], _fRewardItemBigScale[_nIndex]);
		spRewardItem.transform.localPosition = _posRewardItemBig[_nIndex];

		// Single-digit levels keep the title at x -12, and two-digit ones move it to -26, as for
		// level 12.
		if (_nLevel < 10)
		{
			lbLevelTitle.gameObject.transform.localPosition = new Vector3(-12f, 76f, 0f);
		}
		else
		{
			lbLevelTitle.gameObject.transform.localPosition = new Vector3(-26f, 76f, 0f);
		}
		lbLevelTitle.applyGradient = true;
		lbLevelTitle.gradientTop = new Color(1f, 1f, 0.67058825f, 1f);
		lbLevelTitle.gradientBottom = new Color(0.7019608f, 0.5411765f, 0.2784314f, 1f);
		lbLevelTitle.color = Color.white;
		lbLevelTitle.fontSize = 42;


		lbLevel.applyGradient = true;
		lbLevel.gradientTop = new Color(1f, 1f, 0.67058825f, 1f);
		lbLevel.gradientBottom = new Color(0.7019608f, 0.5411765f, 0.2784314f, 1f);
		lbLevel.color = Color.white;
		lbLevel.fontSize = 48;

		// Must run after _eState is set to REWARD, because SetRewardText and SetPosRewardText
		// choose sizes and positions from the state.
		SetRewardText();
		SetPosRewardText();
	}

	/// <summary>
	/// Default layout: small frame, plate at 0.7 scale, normal per-slot icon and gradient labels.
	/// </summary>
	public void SetNormal()
	{
		_eState = ENUM_LEVELUPITEM_STATE.NORMAL;

		objComplete.SetActive(false);
		objRewardING.SetActive(false);


		spBack.spriteName = "skin_EventLv_framebg(83.62)(83.96)";
		spBack.width = 200;
		spBack.height = 184;

		switch (_nRewardItem)
		{
			case 1 :
				spPlate.spriteName = "skin_EventLv_Redbg";
				break;
			case 3 :
				spPlate.spriteName = "skin_EventLv_Goldbg";
				break;
			case 4 :
				spPlate.spriteName = "skin_EventLv_bronbg";
				break;
		}
		spPlate.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
		spPlate.transform.localPosition = new Vector3(0f, -70f, 0f);


		spRewardItem.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		spRewardItem.color = Color.white;
		spRewardItem.transform.localScale = new Vector3(_fRewardItemNoralScale[_nIndex], _fRewardItemNoralScale[_nIndex], 0);
		spRewardItem.transform.localPosition = _posRewardItemNormal[_nIndex];
		// Same digit rule as in SetRewardIng, but levels 10 and above move the title to x -22.
		if (_nLevel < 10)
		{
			lbLevelTitle.gameObject.transform.localPosition = new Vector3(-12f, 60f, 0f);
		}
		else
		{
			lbLevelTitle.gameObject.transform.localPosition = new Vector3(-22f, 60f, 0f);
		}
		lbLevelTitle.applyGradient = true;
		lbLevelTitle.gradientTop = new Color(1f, 0.99215686f, 0.9254902f, 1f);
		lbLevelTitle.gradientBottom = new Color(0.47058824f, 0.44705883f, 0.4117647f, 1f);
		lbLevelTitle.color = Color.white;
		lbLevelTitle.fontSize = 32;


		lbLevel.applyGradient = true;
		lbLevel.gradientTop = new Color(1f, 0.99215686f, 0.9254902f, 1f);
		lbLevel.gradientBottom = new Color(0.47058824f, 0.44705883f, 0.4117647f, 1f);
		lbLevel.color = Color.white;
		lbLevel.fontSize = 38;

		SetRewardText();
		SetPosRewardText();


	}

	/// <summary>
	/// Colours depend only on reward type 1, 3 or 4, and other types keep the previous colours.
	/// Font sizes depend on the state; COMPLETE matches neither branch, so it keeps the sizes
	/// SetComplete set.
	/// </summary>
	private void SetRewardText()
	{
		if (_nRewardItem == 3)
		{
			lbRewardCount.color = new Color(1f, 1f, 1f);
			lbRewardCount.effectColor = new Color(0f, 0.06666667f, 0.75686276f);

			lbRewardX.color = new Color(1f, 1f, 1f);
			lbRewardX.effectColor = new Color(0f, 0.06666667f, 0.75686276f);
		}
		else if (_nRewardItem == 4)
		{
			lbRewardCount.color = new Color(1f, 1f, 0f);
			lbRewardCount.effectColor = new Color(0.11764706f, 0f, 0.12941177f);

			lbRewardX.color = new Color(1f, 1f, 0f);
			lbRewardX.effectColor = new Color(0.11764706f, 0f, 0.12941177f);
		}
		else if (_nRewardItem == 1)
		{
			lbRewardCount.color = new Color(0f, 1f, 1f);
			lbRewardCount.effectColor = new Color(0.11764706f, 0f, 0.12941177f);

			lbRewardX.color = new Color(0f, 1f, 1f);
			lbRewardX.effectColor = new Color(0.11764706f, 0f, 0.12941177f);
		}

		if (_eState == ENUM_LEVELUPITEM_STATE.NORMAL)
		{
			lbRewardCount.fontSize = 36;

			lbRewardX.fontSize = 31;
		}
		else if (_eState == ENUM_LEVELUPITEM_STATE.REWARD)
		{
			lbRewardCount.fontSize = 44;
			lbRewardX.fontSize = 36;
		}
	}

	public void SetPosRewardText()
	{
		// 0 is the field's default before any state method runs, so an unstyled item is placed
		// like NORMAL. A state matching neither test leaves the count label where it was.
		if (_eState == 0 || _eState == ENUM_LEVELUPITEM_STATE.NORMAL)
		{
			lbRewardCount.transform.localPosition = new Vector3(37f, -50f, 0f);
		}
		else if (_eState == ENUM_LEVELUPITEM_STATE.REWARD)
		{
			lbRewardCount.transform.localPosition = new Vector3(51f, -61f, 0f);
		}
	}

	public void OnClickTest()
	{
	}

	public int GetLevel()
	{ 
		return _nLevel;
	}

	public int GetRewardCount()
	{
		return _nRewardCount;
	}

	public int GetReward()
	{
		return _nRewardItem;
	}

	/// <summary>
	/// Returns the last state applied, or the enum default if no state method has run.
	/// </summary>
	public ENUM_LEVELUPITEM_STATE GetState()
	{
		return _eState;
	}
}
