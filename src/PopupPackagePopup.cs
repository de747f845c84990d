/*
 * Shows one of three purchasable packages from GlobalData._packageItemInfo, chosen by
 * Global.Inst._nPopupShopPackageIdx minus 2, and runs its purchase. Create and Destroy keep a
 * single instance in s_instance. OnEnable fills the reward counts of all three packages and
 * activates only the chosen package object, while SetItem loads that package and its price labels.
 * Buying goes through the static ClickBuy: every reward is checked against its storage cap, then a
 * confirmation box is shown whose yes button calls YESBtnClick, which starts the purchase and
 * destroys the popup. A static path (SetItemStatic, parameterless ClickBuy, OnYESBtnClickStatic)
 * works from s_marketItemInfo instead of the instance field.
 */
using System;
using UnityEngine;

public class PopupPackagePopup : PopupBase
{
	//==========================================================
	// 기본
	//==========================================================
	protected static PopupPackagePopup s_instance = null;
	public static PopupPackagePopup Inst { get { return s_instance; } }

	[SerializeField]
	private UILabel _labelPackage1_Item1Count;
	[SerializeField]
	private UILabel _labelPackage1_Item2Count;
	[SerializeField]
	private UILabel _labelPackage1_Item3Count;
	[SerializeField]
	private UILabel _labelPackage2_Item1Count;
	[SerializeField]
	private UILabel _labelPackage2_Item2Count;
	[SerializeField]
	private UILabel _labelPackage2_Item3Count;
	[SerializeField]
	private UILabel _labelPackage3_Item1Count;
	[SerializeField]
	private UILabel _labelPackage3_Item2Count;
	[SerializeField]
	private UILabel _labelPackage3_Item3Count;
	[SerializeField]
	private GameObject[] _goPackage;
	[SerializeField]
	private UILabel _labelItemPriceOrg;
	[SerializeField]
	private UILabel _labelItemPriceSale;

	/// <summary>
	/// Fixed original prices, used by GetItemOriginalPrice only for pay type 14 and indexed by the
	/// unshifted shop index.
	/// </summary>
	private float[]	JPY_PACKAGE_ORGPRICE	= new float[]{ 720f, 2200f, 5400f };

	private HorseRace_MarketItemInfo _marketItemInfo = null;

	static int			s_nPackageIdx = 0;

	/// <summary>
	/// Written by SetItemStatic and read by the static ClickBuy and OnYESBtnClickStatic, so the buy
	/// flow can run from the stored item rather than from an instance's _marketItemInfo.
	/// </summary>
	static HorseRace_MarketItemInfo	s_marketItemInfo = null;			// 다른 패키지 창 띄울 때는 값이 안 들어와서;;

	/// <summary>
	/// Instantiates the prefab under the UI root only when no instance exists; a second call fires
	/// CAssert.Test(false) and returns the existing instance.
	/// </summary>
	public static PopupPackagePopup Create()
	{
		if (null == s_instance)
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupPackagePopup>("Prefabs/Popups/PopupPackagePopup");
		}
		else
		{
			CAssert.Test(false);
		}

		return s_instance;
	}

	/// <summary>
	/// Destroys the instance's game object and clears s_instance; with no instance it does nothing.
	/// </summary>
	public static void Destroy()
	{
		if (null != s_instance)
		{
			Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Clears the static reference only if this object is the registered one, so destroying
		// some other copy leaves s_instance in place.
		if (this == s_instance)
		{
			s_instance = null;
		}
	}

	protected override void OnEnable()
	{
		// Each label shows a reward count with thousands separators, e.g. 12500 becomes x12,500;
		// every package is expected to have at least three reward entries.
		_labelPackage1_Item2Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[0].vecRewardInfo[0].nRewardCount);
		_labelPackage1_Item1Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[0].vecRewardInfo[1].nRewardCount);
		_labelPackage1_Item3Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[0].vecRewardInfo[2].nRewardCount);
		_labelPackage2_Item1Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[1].vecRewardInfo[0].nRewardCount);
		_labelPackage2_Item2Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[1].vecRewardInfo[1].nRewardCount);
		_labelPackage2_Item3Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[1].vecRewardInfo[2].nRewardCount);
		_labelPackage3_Item1Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[2].vecRewardInfo[0].nRewardCount);
		_labelPackage3_Item2Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[2].vecRewardInfo[1].nRewardCount);
		_labelPackage3_Item3Count.text = string.Format("x{0:#,##0}", Singleton<GlobalData>.Inst._packageItemInfo[2].vecRewardInfo[2].nRewardCount);

		// The shop index is offset by 2 to give a package slot: index 3 maps to slot 1, so only
		// _goPackage[1] stays active, and an index outside 2 to 4 leaves all three hidden.
		int nPackageIdx = Global.Inst._nPopupShopPackageIdx - 2;
		for (int i = 0; i < 3; ++i)
		{
			_goPackage[i].SetActive(i == nPackageIdx);
		}
	}

	/// <summary>
	/// Stores the package at idx for the static buy path; here idx, not the shop index, selects the
	/// entry.
	/// </summary>
	public static void SetItemStatic(int idx)
	{
		int nPackageIdx = Global.Inst._nPopupShopPackageIdx - 2;
		s_marketItemInfo = Singleton<GlobalData>.Inst._packageItemInfo[idx];
	}

	/// <summary>
	/// The package is taken from the shop index minus 2 rather than from idx; this must run before
	/// OnClickBuy, because the buy and yes handlers read _marketItemInfo.
	/// </summary>
	public void SetItem(int idx)
	{
		int nPackageIdx = Global.Inst._nPopupShopPackageIdx - 2;
		_marketItemInfo = Singleton<GlobalData>.Inst._packageItemInfo[nPackageIdx];
		_labelItemPriceOrg.text = GetItemOriginalPrice();
		// The unshifted shop index is passed because GetItemPrice uses it only to look up the JPY
		// package price.
		_labelItemPriceSale.text = GetItemPrice(_marketItemInfo, Global.Inst._nPopupShopPackageIdx);
	}

	static string GetItemName(HorseRace_MarketItemInfo info, int nRewardTypeIdx)
	{
		// Text for one reward, built from its type and count by GlobalData.GetPayTypeGoodsCount.
		String strResult = GlobalData.GetPayTypeGoodsCount(info.vecRewardInfo[nRewardTypeIdx].nRewardType, info.vecRewardInfo[nRewardTypeIdx].nRewardCount);
		return strResult;
	}

	string GetItemOriginalPrice()
	{
		int nPayType = _marketItemInfo.vecPriceInfo[0].nPayType;
		float fOrgItemPrice = _marketItemInfo.vecPriceInfo[0].fOriginalPrice;
		// For pay type 14 the stored original price is replaced by the fixed table entry at the
		// shop index.
		if (nPayType == 14)
		{			
			int idx	= Global.Inst._nPopupShopPackageIdx;
			fOrgItemPrice = JPY_PACKAGE_ORGPRICE[idx];
		}
		String strResult = Global.Inst.GetPriceString(nPayType, fOrgItemPrice);
		return strResult;
	}
	static string GetItemPrice(HorseRace_MarketItemInfo info, int idx)
	{
		int nPayType = info.vecPriceInfo[0].nPayType;
		float fItemPrice = info.vecPriceInfo[0].fSalePrice;

		String strCurrency = Global.Inst.GetCurrencyISOCode();
		// When the currency code is JPY, the pay type is forced to 14 and the price comes from
		// Global's per-package currency price for idx, overriding the item's own sale price.
		if (strCurrency == "JPY")
		{
			nPayType = 14;
			fItemPrice = Global.Inst.GetCurrencyPackagePrice(idx);
		}
		String strResult = Global.Inst.GetPriceString(nPayType, fItemPrice);
		return strResult;
	}

	static int GetRewardBonusCount(HorseRace_MarketItemInfo info, int nRewardTypeIdx)
	{
		return info.vecRewardInfo[nRewardTypeIdx].nRewardBonusCount;
	}


	/// <summary>
	/// Adds the reward count and bonus to the player's current holding of that reward type and
	/// refuses the purchase, with a localized notice, when the sum exceeds the cap. Types 3, 4, 2
	/// and 1 are checked against MaxGem, MaxCarrot, MaxMoney and MaxHorseTicket; for any other type
	/// both values stay 0, so any positive count fails.
	/// </summary>
	static bool CheckBuyAvailable(HorseRace_MarketItemInfo info, int nRewardIdx)
	{
		long lNowItem = 0;
		long lMaxItem = 0;

		// 보석
		if (info.vecRewardInfo[nRewardIdx].nRewardType == 3)
		{
			lMaxItem = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem);
			lNowItem = System.Convert.ToInt64(Singleton<GlobalData>.Inst.GetMyGemCount());
		}
		else if (info.vecRewardInfo[nRewardIdx].nRewardType == 4)
		{	// 당근
			lMaxItem = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot);
			lNowItem = System.Convert.ToInt64(Singleton<GlobalData>.Inst.GetMyCarrotCount());
		}
		else if (info.vecRewardInfo[nRewardIdx].nRewardType == 2)
		{	// 골드
			lMaxItem = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney);
			lNowItem = Singleton<GlobalData>.Inst.GetMyGCoinCount();
		}
		else if (info.vecRewardInfo[nRewardIdx].nRewardType == 1)
		{	// 티켓
			lMaxItem = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket);
			lNowItem = Singleton<GlobalData>.Inst.GetMyTicketCount();
		}

		bool bBuyAvailable = true;

		// Example: cap 9999, holding 9900, reward 100 plus bonus 10 gives 10010, which exceeds
		// 9999, so the check returns false.
		lNowItem += info.vecRewardInfo[nRewardIdx].nRewardCount;
		lNowItem += info.vecRewardInfo[nRewardIdx].nRewardBonusCount;

		if (lNowItem > lMaxItem)
		{
			bBuyAvailable = false;
		}

		if (bBuyAvailable == false)
		{
			MsgBox cMsgBox = PopupManager.CreateMsgBox();
			cMsgBox.SetButtonType(0);
			cMsgBox.SetTitleText(Global.Inst.GetLocalizationValue("Notice"));
			String strMsg = string.Format(Global.Inst.GetLocalizationErrorValue("OverMoney_Err2"), GlobalData.GetPayTypeGoods(info.vecRewardInfo[nRewardIdx].nRewardType));
			// The type-specific over-limit message and a second localized line are joined with a
			// newline.
			strMsg = string.Format("{0}\n{1}", strMsg, Global.Inst.GetLocalizationErrorValue("OverMoney_Err3"));
			cMsgBox.SetMsg(strMsg);
			cMsgBox.InstantShow();
		}

		return	bBuyAvailable;
	}



	public void OnClickBuy()
	{
		int nPackageIdx = Global.Inst._nPopupShopPackageIdx - 2;
		ClickBuy(_marketItemInfo, nPackageIdx, OnYESBtnClick);
	}

	public static void ClickBuy()
	{
		int nPackageIdx = Global.Inst._nPopupShopPackageIdx - 2;
		ClickBuy(s_marketItemInfo, nPackageIdx, OnYESBtnClickStatic);
	}

	/// <summary>
	/// The three reward slots are checked in order and the first failure shows its notice and
	/// stops. Otherwise a confirmation box lists the three reward names and the price, using the
	/// no-bonus text when all three bonus counts are zero, and del is attached to its yes button.
	/// </summary>
	public static void ClickBuy(HorseRace_MarketItemInfo info, int idx, Defines.BtnDelegate del)
	{
		if (CheckBuyAvailable(info, 0) == false)
			return;
		if (CheckBuyAvailable(info, 1) == false)
			return;
		if (CheckBuyAvailable(info, 2) == false)
			return;
		MsgBox cMsgBox = PopupManager.CreateMsgBox();

		String strItemName = String.Format("{0}, {1}, {2}", GetItemName(info, 0), GetItemName(info, 1), GetItemName(info, 2));
		String strMsg;
		if (GetRewardBonusCount(info, 0) == 0 && GetRewardBonusCount(info, 1) == 0 && GetRewardBonusCount(info, 2) == 0)
		{
			strMsg = string.Format(Global.Inst.GetLocalizationValue("ShopMsg_BuyConfirm_NoBonus"), strItemName, GetItemPrice(info, idx));
		}
		else
		{
			strMsg = string.Format(Global.Inst.GetLocalizationValue("ShopMsg_BuyConfirm"), strItemName, GetItemPrice(info, idx));
		}
		cMsgBox.SetTitleText(Global.Inst.GetLocalizationValue("Shop"));
		cMsgBox.SetMsg(strMsg);
		cMsgBox.SetButtonType(1);
		cMsgBox.InstantShow();
		// The purchase runs only if the player confirms, through del.
		cMsgBox.YESBtnDelegate += del;
	}


	/// <summary>
	/// Starts the store purchase with the item's product code, stored sale price and item id,
	/// disables the package button and destroys the popup.
	/// </summary>
	public static void YESBtnClick(HorseRace_MarketItemInfo info)		// static으로 해야됨
	{
		DerbyHSP.Inst.Purchase(info.strProductCode, info.vecPriceInfo[0].fSalePrice, info.strItemId);
		Global.Inst.EnablePackageBtn(false);
		Destroy();
	}
	public void OnYESBtnClick()
	{
		// Instance path: buys the package loaded by SetItem.
		YESBtnClick(_marketItemInfo);
	}

	public static void OnYESBtnClickStatic()
	{
		// Static path: buys the package stored by SetItemStatic.
		YESBtnClick(s_marketItemInfo);
	}



	public void OnClose()
	{
		// Closing destroys the popup rather than hiding it, so the next Create builds a fresh one.
		Destroy();
	}
}
