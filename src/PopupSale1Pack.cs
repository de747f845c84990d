/*
 * Runs a single-instance sale popup for the PUSH market item at order 1, limited by today's show
 * and buy counts kept under the PREF keys through Dalberen's Today helpers. CreateShow checks the
 * global flag, both limits and the item, then creates and shows the popup and clears the flag.
 * Start counts the show and destroys the popup if the item is gone.
 */
using UnityEngine;
using System;

public class PopupSale1Pack : PopupBase
{
	public const int ITEM_ORDER = 1;

	///////////////////////////////////////////////////////////////////////////
	// 구매제한

	public const string PREF_SHOW_DATE	= "PopupSale1Pack.ShowDate";
	public const string PREF_SHOW_COUNT	= "PopupSale1Pack.ShowCount";

	public const string PREF_BUY_DATE	= "PopupSale1Pack.BuyDate";
	public const string PREF_BUY_COUNT	= "PopupSale1Pack.BuyCount";

	/// <summary>
	/// A show count of 5 or a buy count of 1 for today blocks the popup.
	/// </summary>
	public const int BUY_MAX			= 1;
	public const int SHOW_MAX			= 5;

	/////////////////////////////////////////////////////////////////////////

	public UISprite m_spriteBG_Up = null;
	public UISprite m_spriteBG_Center = null;
	public UISprite m_spriteBG_Down = null;

	protected HorseRace_MarketItemInfo	m_itemInfo	= null;

	override protected void Awake()
	{
		base.Awake();
	}
	
	override protected void Start()
	{
		base.Start();

		m_itemInfo = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_ORDER);
		// Without the item there is nothing to sell, so the popup removes itself before a show is
		// counted.
		if(null == m_itemInfo)
		{
			base.Destroy();
			return;
		}

		Dalberen.TodayIncCount(PREF_SHOW_DATE, PREF_SHOW_COUNT);
		PopupSale1Pack._DebugPrint();
		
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

	static protected PopupSale1Pack		s_instance	= null;

	static public PopupSale1Pack		Inst		{ get { return s_instance; } }

	/// <summary>
	/// A second call while an instance exists asserts and returns the existing instance.
	/// </summary>
	static public PopupSale1Pack Create()
	{
		if(null == s_instance)
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupSale1Pack>("Prefabs/Popups/PopupSale1Pack");
		}
		else
		{
			// 중복 호출 방어
			CAssert.Test(false);
		}

		return s_instance;
	}

	// 구매제한
	static public void CreateShow()
	{
		// The flag is cleared after a show, so later calls do nothing until it is set again. A
		// show count of 4 passes, and Start then raises it to 5, which blocks the next check.
		if(Singleton<GlobalData>.Inst.m_allinShowPopupItem1Pack)
		{
			PopupSale1Pack._DebugPrint();
			
			int show = Dalberen.TodayGetCount(PREF_SHOW_DATE, PREF_SHOW_COUNT);
			if(SHOW_MAX <= show)
			{
			}
			else
			{
				int buy = Dalberen.TodayGetCount(PREF_BUY_DATE, PREF_BUY_COUNT);
				if(BUY_MAX <= buy)
				{
				}
				else
				{
					HorseRace_MarketItemInfo mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_ORDER);
					if(null != mII)
					{
						PopupSale1Pack popup = PopupSale1Pack.Create();
						popup.Show();

						Singleton<GlobalData>.Inst.m_allinShowPopupItem1Pack = false;	// 매번 보이는거 방지!
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears s_instance at once; OnDestroy also clears it, but only when the destroyed object is
	/// the current instance.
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
	/// Shows this popup under the same daily limits as CreateShow; false when a limit or the missing
	/// item keeps it hidden.
	/// </summary>
	public bool ShowPopup()
	{
		// Unlike CreateShow, this ignores the global flag and leaves it unchanged.
		if(SHOW_MAX <= Dalberen.TodayGetCount(PREF_SHOW_DATE, PREF_SHOW_COUNT) || BUY_MAX <= Dalberen.TodayGetCount(PREF_BUY_DATE, PREF_BUY_COUNT)
			|| null == Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_ORDER))
		{
			return false;
		}

		Show();
		return true;
	}

	static public bool IsMyItem(string itemId)
	{
		HorseRace_MarketItemInfo mII = Singleton<GlobalData>.Inst.GetMarketItem(ITEMCATEGORY.PUSH, ITEM_ORDER);
		if(null != mII && mII.strItemId.Equals(itemId))
		{
			return true;
		}

		return false;
	}

	public void SetLanguage()
	{
		string lang = Localization.language;
		
		if("Korean" == lang)
		{
			m_spriteBG_Up.spriteName = "AllinBG_P_KO";
		}
		else if("Japanese" == lang)
		{
			m_spriteBG_Up.spriteName = "AllinBG_P_JA";
		}
		else if("SimplifiedChinese" == lang)
		{
			m_spriteBG_Up.spriteName = "AllinBG_P_ZH";
		}
		else if("TraditionalChinese" == lang)
		{
			m_spriteBG_Up.spriteName = "AllinBG_P_ZHT";
		}
		else if("BahasaMalaysia" == lang)
		{
			m_spriteBG_Up.spriteName = "AllinBG_P_ML";
		}
		else
		{
			m_spriteBG_Up.spriteName = "AllinBG_P_EN";
		}

		// Needs m_itemInfo, set in Start, and at least one price entry. Pay type 14 picks the
		// alternate bottom sprite, and an unlisted language uses the EN top sprite.
		if(14 == m_itemInfo.vecPriceInfo[0].nPayType)
		{
			m_spriteBG_Down.spriteName = "AllinBG_02P_JA";
		}
		else
		{
			m_spriteBG_Down.spriteName = "AllinBG_02P";
		}
	}

	public void OnButtonClose()
	{
		// Calls the static Destroy, which also clears s_instance.
		Destroy();
	}

	public void OnButtonBuy()
	{
		GlobalCamera.Inst.ShowIndicator(false, null, 20.0f);
		// Buys with the first price entry's sale price.
		Singleton<DerbyHSP>.Inst.Purchase(m_itemInfo.strProductCode, m_itemInfo.vecPriceInfo[0].fSalePrice, m_itemInfo.strItemId);
	}

	static public void _DebugPrint()
	{
	}
}
