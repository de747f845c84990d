/*
 * Shows one shop entry that grants two rewards, gems and gold coins, and runs its purchase flow.
 * SetItem reads reward entries 0 and 1 in either order, putting the gem count in the first label
 * and the gold count in the second. It also keeps the gem count for a later limit check.
 * OnClickBuy checks the cap for each reward, then the gem limit, and then shows a confirmation
 * box. That box's yes button passes the product code, price and item id to DerbyHSP's Purchase.
 */
using System;
using UnityEngine;

public class ItemClubK : MonoBehaviour {
    [SerializeField] 
    private GameObject _goBonus;
    [SerializeField]
    private UILabel    _labelBonusCount;

	[SerializeField]
	private UISprite   _spriteDisplayIcon1;
	[SerializeField]
	private UISprite   _spriteDisplayIcon2;    
    [SerializeField]
    private UILabel    _labelGoodsCount1;
	[SerializeField]
	private UILabel    _labelGoodsCount2;    
    [SerializeField]
    private UILabel    _labelPayPrice;

    private HorseRace_MarketItemInfo    _marketItemInfo;
    private int             _nPayTypeIdx;
	private int             _nRewardTypeIdx1;
    private int             _nRewardTypeIdx2;
    /// <summary>
    /// Gem reward count saved by SetItem; OnClickBuy adds it to the player's gems to test the gem
    /// limit.
    /// </summary>
    private int             _nGemCount;
    /// <summary>
    /// Each prefix is joined with the display order, so display order 2 gives "icon_shop_gold02"
    /// and "icon_shop_gem02".
    /// </summary>
    private string _strIconPrefix1 = "icon_shop_gold0";
    private string _strIconPrefix2 = "icon_shop_gem0";


    public void SetItem(HorseRace_MarketItemInfo marketItemInfo)
    {
        _marketItemInfo = marketItemInfo;
        _nPayTypeIdx = 0;
        _nRewardTypeIdx1 = 0;
        _nRewardTypeIdx2 = 1;

        // Each reward slot is routed by its type, not its position: a gem reward fills label 1 and
        // a gold reward fills label 2. A type that is neither leaves both labels and _nGemCount
        // untouched.
        if (_marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardType == (int)PayType.GEM)   //젬인덱스
        {
            _labelGoodsCount1.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardCount);//text = 젬수량
            _nGemCount = _marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardCount;
        }
        else if (_marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardType == (int)PayType.GCOIN)   //골드 인덱스
        {
            _labelGoodsCount2.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardCount);//text = 골드 수량
        }

        if (_marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardType == (int)PayType.GEM)
        {
            _labelGoodsCount1.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardCount);
            _nGemCount = _marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardCount;
        }
        else if (_marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardType == (int)PayType.GCOIN)
        {
            _labelGoodsCount2.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardCount);
        }

        _spriteDisplayIcon1.spriteName = _strIconPrefix1 + _marketItemInfo.nDisplayOrder.ToString();
        _spriteDisplayIcon2.spriteName = _strIconPrefix2 + _marketItemInfo.nDisplayOrder.ToString();

		// The price text comes from Global.GetPriceString with the pay type and the raw float
		// price, while the reward counts are formatted here.
		string strPrice = MonoSingleton<Global>.Inst.GetPriceString(_marketItemInfo.vecPriceInfo[0].nPayType,_marketItemInfo.vecPriceInfo[0].fSalePrice);       
        _labelPayPrice.text = strPrice;

        // The badge shows the item's bonus rate as a percentage, so 20 reads "+20%", and it is
        // hidden when the rate is zero.
        if (_marketItemInfo.nItemBonusRate == 0)
        {
            _goBonus.SetActive(false);
        }
        else
        {
            _goBonus.SetActive(true);
            _labelBonusCount.text = string.Format("+{0}%", _marketItemInfo.nItemBonusRate);
        }
    }

    private string GetItemName1()
    {
        string strItemName = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardType, _marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardCount);

        return strItemName;
    }

    private string GetItemName2()
    {
        string strItemName = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardType, _marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardCount);

        return strItemName;
    }

    /// <summary>
    /// Builds the price text the same way as the price label, so the confirmation box and the label
    /// agree.
    /// </summary>
    private string GetItemPrice()
    {
        int nPayType = _marketItemInfo.vecPriceInfo[0].nPayType;
        float fPrice = _marketItemInfo.vecPriceInfo[0].fSalePrice;

        string strItemPrice = MonoSingleton<Global>.Inst.GetPriceString(nPayType, fPrice);

        return strItemPrice;
    }

    private int GetRewardBonusCount1()
    {
        return _marketItemInfo.vecRewardInfo[_nRewardTypeIdx1].nRewardBonusCount;
    }

    private int GetRewardBonusCount2()
    {
        return _marketItemInfo.vecRewardInfo[_nRewardTypeIdx2].nRewardBonusCount;
    }

    /// <summary>
    /// Returns false after a notice when the holding plus the reward's count and bonus would pass
    /// that currency's cap from the common defines. For example, 900,000 gold held with a cap of
    /// 1,000,000 and a reward of 100,000 plus 5,000 bonus gives 1,005,000, which fails. Unknown
    /// reward types compare against a cap of zero.
    /// </summary>
    private bool CheckBuyAvailable(int nPriceIdx,int nRewardIdx)
    {
        long lCurGoodsCount = 0;
        long lMaxGoodsCount = 0;

        if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)PayType.GEM)
        {
            lMaxGoodsCount = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem);
            lCurGoodsCount = Convert.ToInt64(Singleton<GlobalData>.Inst.GetMyGemCount());
        }
        else if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)PayType.CARROT)
        {
            lMaxGoodsCount = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot);
            lCurGoodsCount = Convert.ToInt64(Singleton<GlobalData>.Inst.GetMyCarrotCount());
        }
        else if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)PayType.GCOIN)
        {
            lMaxGoodsCount = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney);
            lCurGoodsCount = Singleton<GlobalData>.Inst.GetMyGCoinCount();
        }
        else if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)PayType.TICKET)
        {
            lMaxGoodsCount = Singleton<Storage>.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket);
            lCurGoodsCount = Singleton<GlobalData>.Inst.GetMyTicketCount();
        }

        bool bAvailable = true;

        lCurGoodsCount += _marketItemInfo.vecRewardInfo[nRewardIdx].nRewardCount;
        lCurGoodsCount += _marketItemInfo.vecRewardInfo[nRewardIdx].nRewardBonusCount;

        if (lCurGoodsCount > lMaxGoodsCount)
        {
            bAvailable = false;
        }

        if (!bAvailable)
        {
            MsgBox msgBox = PopupManager.CreateMsgBox();
            msgBox.SetButtonType(0);
            msgBox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Notice"));
            string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err2"), GlobalData.GetPayTypeGoods(_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType));
            strMsg = string.Format("{0}\n{1}", strMsg, MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err3"));
            msgBox.SetMsg(strMsg);
            msgBox.InstantShow();
        }

        return bAvailable;        
    }

    /// <summary>
    /// Both rewards must fit under their caps and are checked one after the other, so at most one
    /// notice appears. The saved gem count is then tested against GetLimitMaxGem, a separate limit
    /// whose failure shows the OverMoney error box.
    /// </summary>
    public void OnClickBuy()
    {
        //구매가능 수량인 체크한다.
        if (CheckBuyAvailable(_nPayTypeIdx, _nRewardTypeIdx1) == false)
        {
            return;
        }

        //구매가능 수량인 체크한다.
        if (CheckBuyAvailable(_nPayTypeIdx, _nRewardTypeIdx2) == false)
        {
            return;
        }

        //젬 개수 초과 확인
        if(Singleton<GlobalData>.Inst.GetMyGemCount() + _nGemCount > Singleton<GlobalData>.Inst.GetLimitMaxGem())
        {
            MonoSingleton<Global>.Inst.ErrorMsgBox("OverMoney", 3);
            return;
        }

        MsgBox msgBox = PopupManager.CreateMsgBox();

		// Joins the two reward texts with a comma and a space to name the item in the
		// confirmation.
		string strItemName = string.Format("{0}, {1}",GetItemName1(),GetItemName2());
		string strBuyConfirm;

        // The bonus wording is chosen when either reward has a nonzero bonus count; the badge in
        // SetItem reads the separate bonus rate instead.
        if (GetRewardBonusCount1() == 0 && GetRewardBonusCount2() == 0)
        {
            strBuyConfirm = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_BuyConfirm_NoBonus"),
                                          strItemName,GetItemPrice());
        }
        else
        {
            strBuyConfirm = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_BuyConfirm"),
                                          strItemName,GetItemPrice());
        }
		
		msgBox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Shop"));
		msgBox.SetMsg(strBuyConfirm);
		msgBox.SetButtonType(1);
		msgBox.InstantShow();

		msgBox.YESBtnDelegate += OnYESBtnClick;
    }

    public void OnYESBtnClick()
    {
        // Hands the product code, sale price and item id to DerbyHSP's Purchase; the cap checks
        // ran only in OnClickBuy.
        Singleton<DerbyHSP>.Inst.Purchase(_marketItemInfo.strProductCode, _marketItemInfo.vecPriceInfo[0].fSalePrice, _marketItemInfo.strItemId);
    }
}
