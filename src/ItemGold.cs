/*
 * Shows one gold-coin product card and runs its buy flow with in-game currency. SetItem resets
 * both indices to 0 and fills the count, icon, price and bonus badge from a market entry. A buy
 * click must pass two guards in order. CheckBuyAvailable refuses rewards that would exceed the
 * holding cap. CheckEnoughGoods then refuses when the player holds less than the price, and its
 * popup offers a way to the gem shop. Only the YES button of the confirmation box sends the
 * purchase request, tagged with the gold shop type.
 */
using UnityEngine;

public class ItemGold : MonoBehaviour
{
    [SerializeField]
    private GameObject _goBonus = null;

    [SerializeField]
    private UILabel _labelBonusCount = null;

    [SerializeField]
    private UISprite _spriteDisplayIcon = null;

    [SerializeField]
    private UILabel _labelGoodsCount = null;

    [SerializeField]
    private UILabel _labelPayPrice = null;

    /// <summary>
    /// Set by SetItem and read by every later method, so SetItem must run before a button is
    /// pressed.
    /// </summary>
    private HorseRace_MarketItemInfo _marketItemInfo;

    private int _nPayTypeIdx;
    private int _nRewardTypeIdx;

    /// <summary>
    /// This prefix plus nDisplayOrder gives the sprite name, e.g. order 2 gives icon_shop_gold02.
    /// </summary>
    private string _strIconPrefix = "icon_shop_gold0";

    public void SetItem(HorseRace_MarketItemInfo marketItemInfo)
    {
        _marketItemInfo = marketItemInfo;

        // Both indices are reset on every SetItem, so all lookups below read the first price and
        // reward entries.
        _nPayTypeIdx = 0;
        _nRewardTypeIdx = 0;

        _labelGoodsCount.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardCount);
        _spriteDisplayIcon.spriteName = _strIconPrefix + _marketItemInfo.nDisplayOrder.ToString();
        // The price is shown as a bare number with group separators, e.g. 1500.0 becomes 1,500;
        // the pay type is not shown on the card.
        _labelPayPrice.text = string.Format("{0:#,##0}", _marketItemInfo.vecPriceInfo[_nRewardTypeIdx].fSalePrice);
        if (_marketItemInfo.vecRewardInfo[0].nRewardBonusCount == 0)
        {
            _goBonus.SetActive(false);
        }
        else
        {
            _goBonus.SetActive(true);
            _labelBonusCount.text = string.Format("+{0:#,##0}", _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount);
        }
    }

    private string GetItemName()
    {
        string strGoodsCount = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardType, _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardCount);
        return strGoodsCount;
    }

    private string GetItemPrice()
    {
        // The float price is cast to int, which drops the fraction (99.9 becomes 99), before it is
        // passed with the pay type to GetPayTypeGoodsCount.
        string strGoodsCount = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType, (int)_marketItemInfo.vecPriceInfo[_nPayTypeIdx].fSalePrice);
        return strGoodsCount;
    }

    private int GetRewardBonusCount()
    {
        return _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount;
    }

    /// <summary>
    /// Compares the player's balance in the pay currency with the sale price. Convert.ToInt64
    /// rounds the price to the nearest whole number, ties to even. So 49 held against a price of 50
    /// fails, while 50 held passes. A pay type outside the four handled ones leaves bEnough true.
    /// On failure it shows the lack-of-goods popup, whose shop button calls OnClickShopBtn.
    /// </summary>
    private bool CheckEnoughGoods()
    {
        bool bEnough = true;
        long myGoodsCount = 0;

        if (_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType == (int)tagPAYMONEYTYPE.PAYMONEYTYPE_GEM)
        {
            myGoodsCount = System.Convert.ToInt64(GlobalData.Inst.GetMyGemCount());
            if (myGoodsCount < System.Convert.ToInt64(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].fSalePrice))
            {
                bEnough = false;
            }
        }
        else if (_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType == (int)tagPAYMONEYTYPE.PAYMONEYTYPE_CARROT)
        {
            myGoodsCount = System.Convert.ToInt64(GlobalData.Inst.GetMyCarrotCount());
            if (myGoodsCount < System.Convert.ToInt64(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].fSalePrice))
            {
                bEnough = false;
            }
        }
        else if (_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType == (int)tagPAYMONEYTYPE.PAYMONEYTYPE_MONEY)
        {
            myGoodsCount = GlobalData.Inst.GetMyGCoinCount();
            if (myGoodsCount < System.Convert.ToInt64(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].fSalePrice))
            {
                bEnough = false;
            }
        }
        else if (_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType == (int)tagPAYMONEYTYPE.PAYMONEYTYPE_TICKET)
        {
            myGoodsCount = GlobalData.Inst.GetMyTicketCount();
            if (myGoodsCount < System.Convert.ToInt64(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].fSalePrice))
            {
                bEnough = false;
            }
        }

        if (!bEnough)
        {
            // The template gets the currency name twice, as {0} and {1}, and the held amount as
            // {2}.
            string strMessage = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_LackOfGoods"),
                GlobalData.GetPayTypeGoods(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType),
                GlobalData.GetPayTypeGoods(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType),
                myGoodsCount.ToString());
            PopupLackOfGoods.CreateInstantShow(strMessage, OnClickShopBtn, _marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType);
        }

        return bEnough;
    }

    /// <summary>
    /// Cap check: current holding plus reward plus bonus must not exceed the limit for the reward
    /// type. Example: 9,990 held, 10 reward and 5 bonus give 10,005, which fails against a cap of
    /// 10,000; reaching the cap exactly passes. An unhandled reward type leaves both values at 0,
    /// so any positive reward fails.
    /// </summary>
    private bool CheckBuyAvailable(int nPriceIdx, int nRewardIdx)
    {
        long myGoodsValue = 0;
        long maxGoodsValue = 0;

        if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)REWARDTYPE.REWARDTYPE_GEM)
        {
            maxGoodsValue = Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxGem);
            myGoodsValue = System.Convert.ToInt64(GlobalData.Inst.GetMyGemCount());
        }
        else if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)REWARDTYPE.REWARDTYPE_CARROT)
        {
            maxGoodsValue = Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxCarrot);
            myGoodsValue = System.Convert.ToInt64(GlobalData.Inst.GetMyCarrotCount());
        }
        else if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)REWARDTYPE.REWARDTYPE_MONEY)
        {
            maxGoodsValue = Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxMoney);
            myGoodsValue = GlobalData.Inst.GetMyGCoinCount();
        }
        else if (_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType == (int)REWARDTYPE.REWARDTYPE_TICKET)
        {
            maxGoodsValue = Storage.Inst.CommonDefine.GetValue(COMMONDEFINE_KEY.MaxHorseTicket);
            myGoodsValue = GlobalData.Inst.GetMyTicketCount();
        }

        bool bBuyEnableValue = true;

        // 현재 소지한도 + 구매하려는 갯수 + Bounus 갯수 하여 소지한도값과 체크한다.

        myGoodsValue += _marketItemInfo.vecRewardInfo[nRewardIdx].nRewardCount;
        myGoodsValue += _marketItemInfo.vecRewardInfo[nRewardIdx].nRewardBonusCount;

        if (myGoodsValue > maxGoodsValue)
        {
            bBuyEnableValue = false;
        }

        if (!bBuyEnableValue)
        {
            // 최대 보유금액을 초과하였습니다. - {0}을(를) 저장할 수 없습니다. - {0} 을(를) 보유할 수 없습니다.
            MsgBox mb = PopupManager.CreateMsgBox();
            mb.SetButtonType(0);
            mb.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Notice"));
            // OverMoney_Err2 gets the reward goods name, and OverMoney_Err3 follows on its own
            // line.
            string strValue = string.Format(MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err2"), GlobalData.GetPayTypeGoods(_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType));
            strValue = string.Format("{0}\n{1}", strValue, MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err3"));
            mb.SetMsg(strValue);
            mb.InstantShow();
        }

        return bBuyEnableValue;
    }

    /// <summary>
    /// Callback for the lack-of-goods popup. It calls OnClickGem on the first ShopManager found in
    /// the scene and does nothing if there is none.
    /// </summary>
    public void OnClickShopBtn()
    {
        ShopManager shopManager = FindObjectOfType<ShopManager>();
        if(shopManager != null)
        {
            shopManager.OnClickGem();
        }
    }

    /// <summary>
    /// The cap is checked before funds, so a player over the cap sees only the cap notice. Each
    /// failed check has already shown its own popup, so the handler just returns.
    /// </summary>
    public void OnClickBuy()
    {
        //2017.06.21 보유한도 넘어가면 못사게 해야함
        if (!CheckBuyAvailable(_nPayTypeIdx, _nRewardTypeIdx))
        {
            return;
        }

        if (!CheckEnoughGoods())
        {
            return;
        }

        MsgBox msgboxValue = PopupManager.CreateMsgBox();
        string strMsg = "";

        // The bonus decides which template is used; both receive the item name as {0} and the
        // price as {1}.
        if (GetRewardBonusCount() == 0)
        {
            strMsg = string.Format(Global.Inst.GetLocalizationValue("ShopMsg_BuyConfirm_NoBonus"), GetItemName(), GetItemPrice());
        }
        else
        {
            strMsg = string.Format(Global.Inst.GetLocalizationValue("ShopMsg_BuyConfirm"), GetItemName(), GetItemPrice());
        }

        msgboxValue.SetTitleText(Global.Inst.GetLocalizationValue("Shop"));
        msgboxValue.SetMsg(strMsg);        
        msgboxValue.SetButtonType(1);
        msgboxValue.InstantShow();

        // The YES delegate is the only route from this box to OnYESBtnClick and the purchase
        // request.
        msgboxValue.YESBtnDelegate += this.OnYESBtnClick;
    }

    public void OnYESBtnClick()
    {
        // Sends the item id and the chosen pay type, with E_SHOP_TYPE.GOLD as the shop type.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseInGameItem_Req(_marketItemInfo.strItemId,
                                _marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType, (int)E_SHOP_TYPE.GOLD);      
    }
}
