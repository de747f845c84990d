/*
 * Runs a single-instance sale popup for three PUSH market items at orders 2, 3 and 4. It is shown
 * only when all three exist and today's show count, kept under its PREF keys, is below 5; it has
 * no buy limit. CreateShow, gated by its own global flag, creates and shows the popup and then
 * clears the flag. Start loads the items, destroys the popup if any is missing, counts the show
 * and fills the price labels.
 */
using UnityEngine;
using System;

public class PopupSale3Pack : PopupBase
{
	public const int ITEM_1_ORDER = 2;
	public const int ITEM_2_ORDER = 3;
	public const int ITEM_3_ORDER = 4;

	///////////////////////////////////////////////////////////////////////////
	// 보기 횟수 제한
	public const string PREF_SHOW_DATE	= "PopupSale3Pack.ShowDate";
	public const string PREF_SHOW_COUNT	= "PopupSale3Pack.ShowCount";
	public const int SHOW_MAX			= 5;

	/////////////////////////////////////////////////////////////////////////

	public UISprite m_spriteBG_Up	= null;

	public UILabel m_label1	= null;
	public UILabel m_label2	= null;
	public UILabel m_label3	= null;

	protected HorseRace_MarketItemInfo	m_itemInfo1	= null;
	protected HorseRace_MarketItemInfo	m_itemInfo2	= null;
	protected HorseRace_MarketItemInfo	m_itemInfo3	= null;

	override protected void Awake()
	{
		base.Awake();
	}
	
	override protected void Start()
	{
		base.Start();

		// The lookups stop at the first missing item, and the show count is raised only after all
		// three are found.
		m_itemInfo1 = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_1_ORDER);
		if(null == m_itemInfo1)
		{
			base.Destroy();
			return;
		}

		m_itemInfo2 = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_2_ORDER);
		if(null == m_itemInfo2)
		{
			base.Destroy();
			return;
		}

		m_itemInfo3 = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_3_ORDER);
		if(null == m_itemInfo3)
		{
			base.Destroy();
			return;
		}

		Dalberen.TodayIncCount(PREF_SHOW_DATE, PREF_SHOW_COUNT);
		PopupSale3Pack._DebugPrint();
		
		this.SetLanguage();
	}
	
	override protected void OnDestroy()
	{
		base.OnDestroy();

		if(this == s_instance)
		{
			s_instance = null;
		}
	}

	static protected PopupSale3Pack		s_instance	= null;

	static public PopupSale3Pack		Inst		{ get { return s_instance; } }

	/// <summary>
	/// A second call while an instance exists asserts and returns the existing instance.
	/// </summary>
	static public PopupSale3Pack Create()
	{
		if(null == s_instance)
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupSale3Pack>("Prefabs/Popups/PopupSale3Pack");
		}
		else
		{
			// 중복 호출 방어
			CAssert.Test(false);
		}

		return s_instance;
	}

	// 보기 횟수 제한
	static public void CreateShow()
	{
		if(Singleton<GlobalData>.Inst.m_allinShowPopupItem3Pack)
		{
			PopupSale3Pack._DebugPrint();
			
			int show = Dalberen.TodayGetCount(PREF_SHOW_DATE, PREF_SHOW_COUNT);
			if(SHOW_MAX <= show)
			{
				// Reaching this point means the limit was met; the assert reports any count that
				// went past 5.
				CAssert.Test(SHOW_MAX == show, SHOW_MAX, ", ", show);
			}
			else
			{
				// Each later lookup runs only if the one before it succeeded, so mII ends non-null
				// only when all three exist. A missing order 3 leaves it null and skips the popup.
				HorseRace_MarketItemInfo mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_1_ORDER);
				if(null != mII)
				{
					mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_2_ORDER);
				}
				if(null != mII)
				{
					mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_3_ORDER);
				}
				if(null != mII)
				{
					PopupSale3Pack popup = PopupSale3Pack.Create();
					popup.Show();

					Singleton<GlobalData>.Inst.m_allinShowPopupItem3Pack = false;	// 매번 보이는거 방지!
				}
			}
		}
	}

	/// <summary>
	/// Clears s_instance at once; OnDestroy also clears it, but only for the current instance.
	/// </summary>
	static public void Destroy()
	{
		if(null != s_instance)
		{
			UnityEngine.Object.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	/// <summary>
	/// Shows this popup under the same daily limit as CreateShow; false when the limit or a missing
	/// item keeps it hidden.
	/// </summary>
	public bool ShowPopup()
	{
		// Makes the same checks as CreateShow, but neither reads nor clears the global flag.
		if(SHOW_MAX <= Dalberen.TodayGetCount(PREF_SHOW_DATE, PREF_SHOW_COUNT)
			|| null == Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_1_ORDER)
			|| null == Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_2_ORDER)
			|| null == Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_3_ORDER))
		{
			return false;
		}

		Show();
		return true;
	}

	/// <summary>
	/// True when the id matches any of the three items, checked in order; missing items are
	/// skipped.
	/// </summary>
	static public bool IsMyItem(string itemId)
	{
		HorseRace_MarketItemInfo mII;

		mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_1_ORDER);
		if(null != mII && mII.strItemId.Equals(itemId))
		{
			return true;
		}

		mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_2_ORDER);
		if(null != mII && mII.strItemId.Equals(itemId))
		{
			return true;
		}

		mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_3_ORDER);
		if(null != mII && mII.strItemId.Equals(itemId))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// An unlisted language uses the EN sprite. The price labels need all three items, which Start
	/// guarantees before calling this.
	/// </summary>
	public void SetLanguage()
	{
		string lang = Localization.language;

		if("Korean" == lang)
		{
			m_spriteBG_Up.spriteName = "AllincareBG_P_KO";
		}
		else if("Japanese" == lang)
		{
			m_spriteBG_Up.spriteName = "AllincareBG_P_JA";
		}
		else if("SimplifiedChinese" == lang)
		{
			m_spriteBG_Up.spriteName = "AllincareBG_P_ZH";
		}
		else if("TraditionalChinese" == lang)
		{
			m_spriteBG_Up.spriteName = "AllincareBG_P_ZHT";
		}
		else if("BahasaMalaysia" == lang)
		{
			m_spriteBG_Up.spriteName = "AllincareBG_P_ML";
		}
		else
		{
			m_spriteBG_Up.spriteName = "AllincareBG_P_EN";
		}

		m_label1.text = MibeRel.GetPrice(m_itemInfo1);
		m_label2.text = MibeRel.GetPrice(m_itemInfo2);
		m_label3.text = MibeRel.GetPrice(m_itemInfo3);
	}

	public void OnButtonClose()
	{
		Destroy();
	}

	/// <summary>
	/// Each buy button passes its item's product code, first sale price and item id; vecPriceInfo
	/// must not be empty.
	/// </summary>
	public void OnButtonBuy1()
	{
		GlobalCamera.Inst.ShowIndicator(false, null, 20.0f);
		Singleton<DerbyHSP>.Inst.Purchase(m_itemInfo1.strProductCode, m_itemInfo1.vecPriceInfo[0].fSalePrice, m_itemInfo1.strItemId);
	}

	public void OnButtonBuy2()
	{
		GlobalCamera.Inst.ShowIndicator(false, null, 20.0f);
		Singleton<DerbyHSP>.Inst.Purchase(m_itemInfo2.strProductCode, m_itemInfo2.vecPriceInfo[0].fSalePrice, m_itemInfo2.strItemId);
	}

	public void OnButtonBuy3()
	{
		GlobalCamera.Inst.ShowIndicator(false, null, 20.0f);
		Singleton<DerbyHSP>.Inst.Purchase(m_itemInfo3.strProductCode, m_itemInfo3.vecPriceInfo[0].fSalePrice, m_itemInfo3.strItemId);
	}

	static public void _DebugPrint()
	{
	}
}
