/*
 * Shows one gem product card and drives its buy and gift buttons. SetItem copies a market entry
 * into the labels, icon and bonus badge, and keeps that entry for later clicks. A buy click first
 * checks that the reward would not push the player's holding past its limit. It then asks for
 * confirmation, and only the confirmation's YES handler calls Purchase. A gift click opens the
 * friend-list popup with the same entry and indices, or shows an error if the friend list is
 * empty.
 */
using UnityEngine;

public class ItemGem : MonoBehaviour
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

    [SerializeField]
    private GameObject _goGift = null;

    [SerializeField]
    private Transform _transformBuy = null;

    [SerializeField]
    private UISprite _spriteBuy = null;

    /// <summary>
    /// Set only by SetItem and read by every other method, so SetItem must run before any button
    /// handler fires.
    /// </summary>
    private HorseRace_MarketItemInfo _marketItemInfo;

    /// <summary>
    /// Neither index is assigned in this class, so both stay 0. Every lookup through them reads the
    /// first entry, and both are passed on to the gift popup.
    /// </summary>
    private int _nPayTypeIdx;
    private int _nRewardTypeIdx;

    /// <summary>
    /// The display order is appended to this prefix, so an item with nDisplayOrder 3 uses the
    /// sprite icon_shop_gem03.
    /// </summary>
    private string _strIconPrefix = "icon_shop_gem0";

    // Use this for initialization
    void Start()
    {
    }

    public void SetItem(HorseRace_MarketItemInfo marketItemInfo)
    {
        _marketItemInfo = marketItemInfo;

        // Formats with group separators and no decimals: 12500 shows as 12,500 in an English
        // culture, and 0 shows as 0.
        _labelGoodsCount.text = string.Format("{0:#,##0}", _marketItemInfo.vecRewardInfo[0].nRewardCount);
        _spriteDisplayIcon.spriteName = _strIconPrefix + _marketItemInfo.nDisplayOrder.ToString();
        // Uses the same GetPriceString call as GetItemPrice, so the card and the confirmation box
        // show the same price text.
        string strPrice = Global.Inst.GetPriceString(_marketItemInfo.vecPriceInfo[0].nPayType, _marketItemInfo.vecPriceInfo[0].fSalePrice);
        _labelPayPrice.text = strPrice;

        // The bonus badge is hidden when there is no bonus; a non-zero bonus is shown with a plus
        // sign, e.g. 500 becomes +500.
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
        string strPrice = MonoSingleton<Global>.Inst.GetPriceString(_marketItemInfo.vecPriceInfo[0].nPayType, _marketItemInfo.vecPriceInfo[0].fSalePrice);
        return strPrice;
    }

    private int GetRewardBonusCount()
    {
        return _marketItemInfo.vecRewardInfo[_nRewardTypeIdx].nRewardBonusCount;
    }

    /// <summary>
    /// Returns false and shows a notice when current holding plus reward plus bonus would exceed
    /// the cap for the reward type. Example: 900 held, 100 reward and 20 bonus give 1020, which
    /// fails against a cap of 1000. A total of exactly 1000 would pass, because the test is
    /// strictly greater. A reward type outside the four handled ones leaves both values at 0, so
    /// any positive reward is refused.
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
            mb.SetTitleText(Global.Inst.GetLocalizationValue("Notice"));
            // OverMoney_Err2 takes the reward goods name as {0}; OverMoney_Err3 is appended on a
            // new line.
            string strValue = string.Format(Global.Inst.GetLocalizationErrorValue("OverMoney_Err2"), GlobalData.GetPayTypeGoods(_marketItemInfo.vecRewardInfo[nRewardIdx].nRewardType));
            strValue = string.Format("{0}\n{1}", strValue, Global.Inst.GetLocalizationErrorValue("OverMoney_Err3"));
            mb.SetMsg(strValue);
            mb.InstantShow();
        }

        return bBuyEnableValue;
    }

    public void OnClickBuy()
    {
        //2017.06.21 보유한도 넘어가면 못사게 해야함

        if (!CheckBuyAvailable(0, _nRewardTypeIdx))
        {
            return;
        }

		// A second gem-limit check against GetLimitMaxGem counts only the base reward, not the
		// bonus, and shows the OverMoney error box instead of the notice.
		if (GlobalData.Inst.GetMyGemCount() + _marketItemInfo.vecRewardInfo[0].nRewardCount > GlobalData.Inst.GetLimitMaxGem())
		{
			Global.Inst.ErrorMsgBox( "OverMoney", 3);
			return;
		}

        MsgBox msgboxValue = PopupManager.CreateMsgBox();
        string strMsg = "";

        // The confirmation template depends on whether there is a bonus; both templates get the
        // item name as {0} and the price as {1}.
        if (GetRewardBonusCount() == 0)
        {
            strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_BuyConfirm_NoBonus"), GetItemName(), GetItemPrice());
        }
        else
        {
            strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_BuyConfirm"), GetItemName(), GetItemPrice());
        }

        msgboxValue.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Shop"));
        msgboxValue.SetMsg(strMsg);
        msgboxValue.SetButtonType(1);
        msgboxValue.InstantShow();

        // OnYESBtnClick is attached to this box's YES delegate, so Purchase runs only when the
        // player confirms.
        msgboxValue.YESBtnDelegate += this.OnYESBtnClick;
    }

    public void OnYESBtnClick()
    {
        // Hands the product code, the first sale price and the item id to Purchase.
        Singleton<DerbyHSP>.Inst.Purchase(_marketItemInfo.strProductCode, _marketItemInfo.vecPriceInfo[0].fSalePrice, _marketItemInfo.strItemId);
    }

    public void OnClickGift()
    {
        // With no friends, the gift popup is not created and an error box is shown instead.
        if (Singleton<GlobalData>.Inst._vecFriendList.Count == 0)
        {
            MonoSingleton<Global>.Inst.ErrorMsgBox("PopupGiftFriendList", 2);
        }
        else
        {
            PopupGiftFriendList.Create();
            PopupGiftFriendList.Inst.InstantShow();
            // Create runs before Inst is used; the shown popup's scroll view then receives the
            // item entry and both indices.
            PopupGiftFriendList.Inst.GetComponent<PopupGiftFriendListScrollView>().SetMarketItemInfo(_marketItemInfo, _nRewardTypeIdx, _nPayTypeIdx);
        }
    }
}
