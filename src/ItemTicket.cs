/*
 * Shows one ticket product card and runs its purchase with in-game currency. SetItem stores the
 * market entry, resets both indices to 0 and fills the count, icon, price and optional bonus
 * badge. On a buy click, CheckBuyAvailable guards the holding cap for the reward, and
 * CheckEnoughGoods guards the player's balance in the pay currency. Either guard shows its own
 * popup and stops the flow. A confirmation box follows, and its YES button sends the purchase
 * request tagged with the ticket shop type.
 */
using UnityEngine;

public class ItemTicket : MonoBehaviour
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
    /// Held from SetItem onward; every other method reads it, so no button may act before SetItem
    /// has run.
    /// </summary>
    private HorseRace_MarketItemInfo _marketItemInfo;

    private int _nPayTypeIdx;
    private int _nRewardTypeIdx;

    /// <summary>
    /// nDisplayOrder is appended to this prefix, e.g. 5 gives icon_shop_ticket05.
    /// </summary>
    private string _strIconPrefix = "icon_shop_ticket0";

    public void SetItem(HorseRace_MarketItemInfo marketItemInfo)
    {
        _marketItemInfo = marketItemInfo;

        // Reset to 0 on each SetItem. The card display reads index 0 directly, while the buy flow
        // reads through these fields.
        _nPayTypeIdx = 0;
        _nRewardTypeIdx = 0;

        _labelGoodsCount.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[0].nRewardCount);
        _spriteDisplayIcon.spriteName = _strIconPrefix + _marketItemInfo.nDisplayOrder.ToString();
        // The format rounds the float price and adds group separators, e.g. 1250.7 prints as
        // 1,251.
        _labelPayPrice.text = string.Format("{0:#,##0}", _marketItemInfo.vecPriceInfo[0].fSalePrice);
        // The badge appears only for a non-zero bonus, shown with a plus sign such as +50.
        if (_marketItemInfo.vecRewardInfo[0].nRewardBonusCount == 0)
        {
            _goBonus.SetActive(false);
        }
        else
        {
            _goBonus.SetActive(true);
            _labelBonusCount.text = string.Format("+{0:#,##0}", _marketItemInfo.vecRewardInfo[0].nRewardBonusCount);
        }
    }

    private string GetItemName()
    {
        string strGoodsCount = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardType, _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardCount);
        return strGoodsCount;
    }

    private string GetItemPrice()
    {
        // Casting the price to int truncates it (30.8 becomes 30) before GetPayTypeGoodsCount
        // combines it with the pay type.
        string strGoodsCount = GlobalData.GetPayTypeGoodsCount(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType, (int)_marketItemInfo.vecPriceInfo[_nPayTypeIdx].fSalePrice);
        return strGoodsCount;
    }

    private int GetRewardBonusCount()
    {
        return _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount;
    }

    /// <summary>
    /// Refuses the purchase when holding plus reward plus bonus would be above the cap for the
    /// reward type. For example, 45 held plus 10 reward plus 2 bonus is 57, which is refused under
    /// a cap of 50 but allowed under a cap of 57. Reward types other than the four listed leave
    /// both values at 0, so any positive reward is refused.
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
            // The notice text is OverMoney_Err2 filled with the reward goods name, followed by
            // OverMoney_Err3 on the next line.
            string strValue = string.Format(MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err2"), GlobalData.GetPayTypeGoods(_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType));
            strValue = string.Format("{0}\n{1}", strValue, MonoSingleton<Global>.Inst.GetLocalizationErrorValue("OverMoney_Err3"));
            mb.SetMsg(strValue);
            mb.InstantShow();
        }

        return bBuyEnableValue;
    }

    /// <summary>
    /// Checks the balance in the pay currency. The price goes through Convert.ToInt64, which rounds
    /// to nearest with ties to even. The test is strictly less-than, so holding exactly the price
    /// is enough. An unrecognised pay type counts as affordable. On failure, the lack-of-goods
    /// popup is shown with OnClickShopBtn as its shop action.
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
            // The currency name fills {0} and {1}; the current balance fills {2}.
            string strMessage = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_LackOfGoods"),
                GlobalData.GetPayTypeGoods(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType),
                GlobalData.GetPayTypeGoods(_marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType),
                myGoodsCount.ToString());
            PopupLackOfGoods.CreateInstantShow(strMessage, OnClickShopBtn, _marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType);
        }

        return bEnough;
    }

    /// <summary>
    /// Looks up a ShopManager in the scene and calls OnClickGem on it; if no manager is found,
    /// nothing happens.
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
    /// Both guards run before any confirmation is built, the cap first and then the balance; a
    /// failing guard has already shown its popup.
    /// </summary>
    public void OnClickBuy()
    {
        //2017.06.21 보유한도 넘어가면 못사게 해야함
        if (!CheckBuyAvailable(_nPayTypeIdx,_nRewardTypeIdx))
        {
            return;
        }

        if (!CheckEnoughGoods())
        {
            return;
        }

        MsgBox msgboxValue = PopupManager.CreateMsgBox();
        string strMsg = "";

        // Uses the template without a bonus when the bonus is 0; either way, {0} is the item name
        // and {1} the price.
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

        // Subscribing here ties OnYESBtnClick to this box's YES button, which is the only path to
        // the purchase request.
        msgboxValue.YESBtnDelegate += this.OnYESBtnClick;
    }

    public void OnYESBtnClick()
    {        
        // The request carries the item id, the pay type and E_SHOP_TYPE.TICKET.
        MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_PurchaseInGameItem_Req(_marketItemInfo.strItemId,
                                _marketItemInfo.vecPriceInfo[_nPayTypeIdx].nPayType, (int)E_SHOP_TYPE.TICKET);        
    }
}
