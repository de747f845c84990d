/*
 * Shows one seed offer in the carrot farm shop and sends the buy request when it is clicked.
 * SetSeedArraySize resizes the serialized atlas and sprite-name arrays. Init fills the labels and
 * sprites from a CarrotFarmShopSlotData and stores the type, count and price. OnClickBuy later
 * uses those stored values to check gold and the seed limit before sending. GetIndex ties each
 * accepted type and count pair to one slot of the serialized arrays.
 */
using UnityEngine;

public class CarrotFarmShopSlot : MonoBehaviour {

	// ½Ã¼ NGUI¸¦ ¹Þ¾ÆÁÖÁö ¾Ê´Â´Ù.
	[HideInInspector]
	public bool mInitSeedSpriteArray = false;
	// Inspector³»¿¡¼­ ºÒ·¯¿Ã ¼ö ¾øÁö¸¸ »ó¼Ó °ü°è°¡ ÀÖ¾î ÀúÀåµÇ¾î¾ßÇÏ´Â ÇÊµåµé
	[SerializeField][HideInInspector]
	private UIAtlas[]		mAtlas;
	[SerializeField][HideInInspector]
	private string[]		mSpriteName;

	// UI ÄÄÆ÷³ÍÆ® ÂüÁ¶ º¯¼öµé
	public UISprite			spriteBack;
	[SerializeField]
	private UISprite		spriteSeed;
	public UILabel			labelCount;
	public GameObject		objBonus;
	public UILabel			labelBonus;
	public UILabel			labelGold;
	public UILabel			labelSeedName;

	// ¸Å¹ö º¯¼öµé
	private ENUM_SEED_TYPE	_eSeedType;
	private int				_nSeedCount;
	private int				_nMoney;

	//------------------------
	// ½Ã¼ nguiÃ³·³ ¹è¿­ »çÀÌÁî¿Í ¸®½ºÆ®¸¦ ¹Þ¾ÆµéÀÌ°í, »ç¿ëÇÑ´Ù.
	public void SetSeedArraySize( int seedArraySize )
	{
		// ±×·³ »ç¿ëÇÏÁö ¾Ê´Â ¹è¿­ Ç×¸ñ°ú ¸®½ºÆ® ÇÊ¿ä
		UIAtlas[] oldAtlast = mAtlas;
		// Elements up to the smaller of the old and new lengths are carried over, so growing
		// leaves the new slots null and shrinking drops the tail.
		mAtlas = new UIAtlas[seedArraySize];
		for( int i=0; i<Mathf.Min(oldAtlast.Length, mAtlas.Length); i++)
		{
			mAtlas[i] = oldAtlast[i];
		}

		string[] oldSpriteName = mSpriteName;
		mSpriteName = new string[seedArraySize];
		for( int i=0; i<Mathf.Min(oldSpriteName.Length, mSpriteName.Length); i++)
		{
			mSpriteName[i] = oldSpriteName[i];
		}
	}

	//------------------------
	// ³»ºÎ ÄÄÆ÷³ÍÆ® ÃÊ±âÈ­
	public void Init( CarrotFarmShopSlotData data )
	{
		// Types at or past SEED_TYPE_MAX are ignored, and the slot keeps whatever it showed
		// before.
		if (data.seedType >= ENUM_SEED_TYPE.SEED_TYPE_MAX) {
			return;
		}

		// Only organic or rare seeds with a count of 1 or 10 get an index. Anything else returns
		// -1 and leaves the slot untouched, including the stored type, count and price.
		int nIndex = GetIndex(data.seedType, data.seedCount);
		if (nIndex == -1) {
			return;
		}

		_eSeedType = data.seedType;
		_nSeedCount = data.seedCount;
		_nMoney = data.gold;

		// atlas, sprite ÃÊ±âÈ­
		spriteSeed.atlas = mAtlas[ nIndex ];
		// In the organic and rare branches below, this sprite name is replaced again, while the
		// atlas chosen here stays.
		spriteSeed.spriteName = mSpriteName[ nIndex ];

		// Seed Count ÃÊ±âÈ­
		labelCount.text = data.seedCount.ToString();
		// The bonus badge appears only for a positive bonus; a bonus of 3 shows "+3", and zero or
		// a negative value hides it.
		if ( 0 < data.seedBonus) {
			objBonus.SetActive(true);
			labelBonus.text = string.Format("+{0}", data.seedBonus);
		} else {
			objBonus.SetActive(false);
		}

		// gold value ÃÊ±âÈ­.
		labelGold.text = string.Format("{0:#,##0}", data.gold);

		// seed name ÃÊ±âÈ­
		labelSeedName.text = MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<FarmGlobalData>.Inst._strSeedType[(int)data.seedType]);

		// Each color is written as 0-255 channel values divided by 255 to fit Unity's 0-1 range.
		if (data.seedType == ENUM_SEED_TYPE.SEED_TYPE_ORGANIC) {
			// label name color 
			labelSeedName.color = new Color(254.0f/255.0f, 196.0f/255.0f, 104.0f/255.0f);

			spriteBack.spriteName = "btn_carrotfarm_ShopOrganic_On";

			if (data.seedCount == 1) {
				spriteSeed.spriteName = "btn_carrotfarm_ShopOrganic_Seed01";
			} else {
				spriteSeed.spriteName = "btn_carrotfarm_ShopOrganic_Seed02";
			}
		} else if (data.seedType == ENUM_SEED_TYPE.SEED_TYPE_RARE) {
			labelSeedName.color = new Color(246.0f/255.0f, 254.0f/255.0f, 104.0f/255.0f);

			spriteBack.spriteName = "btn_carrotfarm_ShopRare_On";

			if (data.seedCount == 1) {
				spriteSeed.spriteName = "btn_carrotfarm_ShopRare_Seed01";
			} else {
				spriteSeed.spriteName = "btn_carrotfarm_ShopRare_Seed02";
			}
		}
	}

	/// <summary>
	/// Maps organic 1 to 0, organic 10 to 1, rare 1 to 2 and rare 10 to 3, as indices into mAtlas
	/// and mSpriteName.
	/// </summary>
	int GetIndex( ENUM_SEED_TYPE eSeedType, int nSeedCount )
	{
		if (eSeedType == ENUM_SEED_TYPE.SEED_TYPE_ORGANIC) {
			if (nSeedCount == 1) {
				return 0;
			} else if(nSeedCount == 10) {
				return 1;
			}
		} else if (eSeedType == ENUM_SEED_TYPE.SEED_TYPE_RARE) {
			if (nSeedCount == 1) {
				return 2;
			} else if(nSeedCount == 10) {
				return 3;
			}
		}

		return -1;
	}

	public void OnClickBuy()
	{
		// packetÀü¼Û½Ã »ç¿ë. 0´Â ¾ê, 1Àº ·¹¾î..À» º¸³¾¶§ 1À» »õ¾Æº¸³¾ ¼ö ÀÖµîÇÑ ÀÌÀ¯·Î ÀÌ¸¸ÇÏ°Ô..
		int nSeedCount = 0;
		// The request carries 0 for a single seed and 1 for ten, and any other stored count also
		// sends 0.
		if (_nSeedCount == 1)			{	nSeedCount = 0;		}
		else if (_nSeedCount == 10)		{	nSeedCount = 1;		}

		if (Singleton<GlobalData>.Inst.GetMyGCoinCount() < _nMoney) {
			string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_SomethingNotenough"),
			                              Singleton<FarmGlobalData>.Inst.GetIconText("gold", 0) );
			Singleton<FarmGlobalData>.Inst.MsgBoxNotEnough( strMsg );
		} else {
			// limit³Ñ°Ü»ý±æ°æ¿ì ÆÐÅ¶¾È³¯¾Æ°¡°Ô Ã³¸®
			if (Singleton<GlobalData>.Inst.GetLimitMaxSeed(_eSeedType) < Singleton<FarmGlobalData>.Inst._nSeedCounts [(int)_eSeedType] + _nSeedCount) {
				// Reached when the held count plus this purchase would pass the limit. For
				// example, limit 20, holding 15 and buying 10 gives 25 > 20, so no packet is sent.
				MonoSingleton<Global>.Inst.ErrorMsgBox("OverMoney", 3);

				return;
			}

			// Sent only after both the gold check and the limit check pass; the slot does not
			// change any counts itself.
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Buy_Seed_Req( (int)_eSeedType, nSeedCount );
		}
	}
}
