/*
 * Shows one shop entry that sells a single reward and runs its purchase flow. SetItem must run
 * first, because it stores the market item that every other method reads. All methods use the
 * first price entry and the reward entry at _nRewardTypeIdx. OnClickBuy runs two checks in order:
 * first that the reward will not push the player's holding past its cap, then that the player
 * holds enough of the pay currency. Each failed check shows its own popup and stops the purchase.
 * Once both pass, a confirmation box appears, and its yes button sends the purchase request.
 */
using System;
using UnityEngine;

public class ItemCarrot : MonoBehaviour {
    [SerializeField] 
    private GameObject _goBonus;
    [SerializeField]
    private UILabel    _labelBonusCount;

    [SerializeField]
    private UISprite   _spriteDisplayIcon;    
    [SerializeField]
    private UILabel    _labelGoodsCount;
    
    [SerializeField]
    private UILabel    _labelPayPrice;
    [SerializeField]
    private UISprite   _spritePayType;
    [SerializeField]
    private UISprite   _spriteBG;
    

    private HorseRace_MarketItemInfo    _marketItemInfo;
	/// <summary>
	/// Index into vecRewardInfo for the reward this entry shows; SetItem sets it to 0, so only the
	/// first reward entry is used.
	/// </summary>
	private int             _nRewardTypeIdx;
    /// <summary>
    /// Joined with the item's display order to pick the icon sprite, so display order 3 gives
    /// "icon_shop_carrot03".
    /// </summary>
    private string          _strIconPrefix = "icon_shop_carrot0";    

    public void SetItem(HorseRace_MarketItemInfo marketItemInfo)
    {
        _marketItemInfo = marketItemInfo;

        _nRewardTypeIdx = 0;

        // The format adds group separators and no decimals, so a count of 12345 reads "12,345"
        // under a culture that groups with commas.
        _labelGoodsCount.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardCount);

        _spriteDisplayIcon.spriteName = _strIconPrefix + _marketItemInfo.nDisplayOrder.ToString();

        // The same format shows the float sale price as a whole number, so 1500.0 reads "1,500".
        _labelPayPrice.text = string.Format("{0:#,##0}", _marketItemInfo.vecPriceInfo[0].fSalePrice);

        // A bonus of zero hides the bonus badge; any other value turns it on and is shown with a
        // leading plus, such as "+500".
        if (_marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount == 0)
        {
            _goBonus.SetActive(false);
        }
        else
        {
            _goBonus.SetActive(true);
            _labelBonusCount.text = string.Format("+{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount);
        }

        SetPayTypeIcon(_marketItemInfo.vecPriceInfo[0].nPayType);

        // Only gem and gold coin prices set the background sprite; any other pay type keeps
        // whatever sprite the background already has.
        if (_marketItemInfo.vecPriceInfo[0].nPayType == (int)PayType.GEM)
        {
            _spriteBG.spriteName = "btn_like_nor(20.20)(20.20)";
        }
        else if (_marketItemInfo.vecPriceInfo[0].nPayType == (int)PayType.GCOIN)
        {
            _spriteBG.spriteName = "btn_shop_menu(20.20)(20.20)";
        }
    }
    
    /// <summary>
    /// Picks the pay currency icon. The gold coin and gem branches also shift the sprite's left,
    /// bottom and top anchor offsets, while ticket and carrot keep the anchors as they are, and an
    /// unknown type changes nothing.
    /// </summary>
    private void SetPayTypeIcon(int nPayType)
    {
        if (nPayType == (int)PayType.TICKET)
        {
            _spritePayType.spriteName = "icon_ticket";
        }
        else if (nPayType == (int)PayType.GCOIN)
        {
            _spritePayType.spriteName = "icon_gold";

            _spritePayType.leftAnchor.absolute = -41;
            _spritePayType.bottomAnchor.absolute = -3;   
            _spritePayType.topAnchor.absolute = 3;
        }
        else if (nPayType == (int)PayType.GEM)
        {
            _spritePayType.spriteName = "icon_gem";             
            _spritePayType.leftAnchor.absolute = -45;
            _spritePayType.bottomAnchor.absolute = 0;
            _spritePayType.topAnchor.absolute = 0;
        }
        else if (nPayType == (int)PayType.CARROT)
        {
            _spritePayType.spriteName = "icon_carrot";
        }
    }

    private string GetItemName()
    {
        string strItemName = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardType, _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardCount);

        return strItemName;
    }

    private string GetItemPrice()
    {
        // The cast to int drops the fraction of the sale price, so 99.9 is passed as 99.
        string strItemPrice = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecPriceInfo[0].nPayType, (int)_marketItemInfo.vecPriceInfo[0].fSalePrice);

        return strItemPrice;
    }

    private int GetRewardBonusCount()
    {
        return _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount;
    }

    /// <summary>
    /// Returns false after showing a notice when the player's holding plus the reward count and its
    /// bonus would exceed the cap for that reward type. For example, holding 950 carrots with a cap
    /// of 1000, a reward of 50 plus 10 bonus gives 1010, which fails. A reward type matching none
    /// of the four branches leaves both values at zero, so any nonzero count fails.
    /// </summary>
    private bool CheckBuyAvailable(int nPriceIdx, int nRewardIdx)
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
            // The OverMoney_Err2 text receives the reward currency's name, and the OverMoney_Err3
            // text is appended on a new line.
            string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err2"), GlobalData.GetPayTypeGoods(_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType));
            strMsg = string.Format("{0}\n{1}", strMsg, MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err3"));
            msgBox.SetMsg(strMsg);
            msgBox.InstantShow();
        }

        return bAvailable;
    }

    /// <summary>
    /// Compares the held amount of the first price entry's currency with the sale price, which
    /// Convert.ToInt64 rounds to the nearest whole number, with ties going to even. An unknown pay
    /// type leaves the result true.
    /// </summary>
    private bool CheckEnoughGoods()
    {
        bool bEnough = true;
        long lHaveCount = 0;

        if (_marketItemInfo.vecPriceInfo[0].nPayType == (int)PayType.GEM)
        {
            lHaveCount = Convert.ToInt64(Singleton<GlobalData>.Inst.GetMyGemCount());
            
            if (lHaveCount < Convert.ToInt64(_marketItemInfo.vecPriceInfo[0].fSalePrice))
            {
                bEnough = false;
            }
        }
        else if (_marketItemInfo.vecPriceInfo[0].nPayType == (int)PayType.CARROT)
        {
            lHaveCount = Convert.ToInt64(Singleton<GlobalData>.Inst.GetMyCarrotCount());

            if (lHaveCount < Convert.ToInt64(_marketItemInfo.vecPriceInfo[0].fSalePrice))
            {
                bEnough = false;
            }
        }
        else if (_marketItemInfo.vecPriceInfo[0].nPayType == (int)PayType.GCOIN)
        {
            lHaveCount = Singleton<GlobalData>.Inst.GetMyGCoinCount();
            
            if (lHaveCount < Convert.ToInt64(_marketItemInfo.vecPriceInfo[0].fSalePrice))
            {
                bEnough = false;
            }
        }
        else if (_marketItemInfo.vecPriceInfo[0].nPayType == (int)PayType.TICKET)
        {
            lHaveCount = Singleton<GlobalData>.Inst.GetMyTicketCount();
            
            if (lHaveCount < Convert.ToInt64(_marketItemInfo.vecPriceInfo[0].fSalePrice))
            {
                bEnough = false;
            }
        }

        if (bEnough == false)
        {
            // The format receives the currency name twice and the amount held; holding 30 gems
            // against a price of 50 passes 30.
            string strLackMsg = string.Format(
            MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_LackOfGoods"),
            GlobalData.GetPayTypeGoods(_marketItemInfo.vecPriceInfo[0].nPayType),
            GlobalData.GetPayTypeGoods(_marketItemInfo.vecPriceInfo[0].nPayType),
            lHaveCount);                        

            // The popup's shop button is wired to OnClickShopBtn.
            PopupLackOfGoods.CreateInstantShow(strLackMsg, new Defines.ShopBtnDelegate(OnClickShopBtn),_marketItemInfo.vecPriceInfo[0].nPayType);
        }

        return bEnough;
    }

    /// <summary>
    /// Callback for the lack-of-goods popup: it looks up the scene's ShopManager and calls its gem
    /// handler, and does nothing when no ShopManager is found.
    /// </summary>
    public void OnClickShopBtn()
    {
        ShopManager shopManager = FindObjectOfType<ShopManager>();

        if (shopManager != null)
        {
            shopManager.OnClickGem();
        }
    }

    /// <summary>
    /// Every click builds a new confirmation box, but only after both checks pass. Because the cap
    /// check runs first, a player who is both over the cap and short of currency sees only the cap
    /// notice.
    /// </summary>
    public void OnClickBuy()
    {
        //구매가능 수량인 체크한다.
        if (CheckBuyAvailable(0, _nRewardTypeIdx) == false)
        {
            return;
        }
        
        //구매 goods 가 보유량이 충분한지 확인한다.
        if (CheckEnoughGoods() == false)
        {
            return;
        }

        MsgBox msgBox = PopupManager.CreateMsgBox();

		string strBuyConfirm;

        // The bonus-free text is chosen when the reward's bonus count is zero; both texts receive
        // the item name and the price.
        if (GetRewardBonusCount() == 0)
        {
            strBuyConfirm = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_BuyConfirm_NoBonus"), 
                                          GetItemName(),GetItemPrice());
        }
        else
        {
            strBuyConfirm = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_BuyConfirm"), 
                                          GetItemName(),GetItemPrice());
        }
        
		msgBox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Shop"));
		msgBox.SetMsg(strBuyConfirm);
		msgBox.SetButtonType(1);
		msgBox.InstantShow();

		// The yes handler is attached to this new box, so the request goes out only when the
		// player confirms.
		msgBox.YESBtnDelegate += OnYESBtnClick;
    }

    public void OnYESBtnClick()
    {        
        // Sends the item id, the first price entry's pay type and the category purchase type; no
        // checks run here, since they already ran in OnClickBuy.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseInGameItem_Req(_marketItemInfo.strItemId, _marketItemInfo.vecPriceInfo[0].nPayType, (int)PurchaseType.eT_Category);        
    } 
}
