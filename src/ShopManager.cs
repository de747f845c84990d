/*
 * Controls which shop panel is visible. Each OnClick method activates one of the main, ClubK, gem,
 * GTicket and carrot panels and deactivates the rest, and the panel to open is chosen on enable
 * from Global.Inst._shopType. Enabling also sends an entry log and hides the coupon button when
 * Global.Inst's iOS check is true. On the main panel it may open a package popup once per day, and
 * every enable reports the shop-entry action to the rookie mission manager. GoShopMainPrev and
 * GetShowShopType read the panel state back.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour
{
    [SerializeField]
    protected ShopMain _shopMain;
    [SerializeField]
    protected ShopClubK _shopClubK;
    [SerializeField]
    protected ShopGem _shopGem;
    [SerializeField]
    protected ShopGTicket _shopGTicket;
    [SerializeField]
    protected ShopCarrot _shopCarrot;
    [SerializeField]
    protected PopupBase _coupon;
    [SerializeField]
    protected GameObject _btnCoupon;

    void OnEnable()
    {
        Global.Inst.SendInflowLog_ForFirstRun(global::InflowMethod.InflowMethod_Post, global::InflowType.InflowType_Menu
                                , "Shop_enter", string.Empty);
        bool isiOSReview = Global.Inst.IsiOSReview();
        _btnCoupon.SetActive(!isiOSReview);

        if (Global.Inst._shopType == SHOPTYPE.Main)
        {
            OnClickMain();

            // 클럽K랭크 업했을때 팝업이 보여지고 있으면
            PopupClubK popupClubKRankup = FindObjectOfType<PopupClubK>();
            if (popupClubKRankup != null && popupClubKRankup.gameObject.activeSelf)
            {
                // This is reached only when a PopupClubK is found and its object is active as the
                // shop opens.
                popupClubKRankup.ShowMoveForShop();
            }

            // 매일 1회 팝업필요. 확인되었을 때 넣어두는 곳

            bool show = false;
            // The local date string is compared as text. On the first run, or on any day that
            // differs from the stored one, today is written and show is set, so the popup opens at
            // most once per day.
            string nowDate = System.DateTime.Now.ToShortDateString();
            if(false == PlayerPrefs.HasKey(@"ShopPackagePopupShow"))
            {
                PlayerPrefs.SetString(@"ShopPackagePopupShow", nowDate);
                show = true;
            }
            else
            {
                string value = PlayerPrefs.GetString(@"ShopPackagePopupShow", "0");
                if (nowDate != value)
                {
                    PlayerPrefs.SetString(@"ShopPackagePopupShow", nowDate);
                    show = true;
                }
            }

            // The date is stored even when market info has not arrived, so that day's popup is
            // skipped.
            if(show && Singleton<GlobalData>.Inst.IsReceiveMarketInfo())
            {
                LobbyScene scene = FindObjectOfType<LobbyScene>();
                if (scene != null)
                {
                    scene.OpenPopupShopPackage();
                }
            }
        }
        else
            GoToShopType(Global.Inst._shopType);

		Singleton<RookieMissionManager>.Inst.CheckRookieMissionSend(ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_ENTER_SHOP);
	}

    void OnDisable()
    {

    }

    // 圧倒的決め打ち
    public void GoToShopType(SHOPTYPE shopType)
    {
        // GCoin and Ticket both open the GTicket panel, and ClubK goes through OnClickEvent1 and
        // its rank check. Main, None or any other value changes nothing.
        if (shopType == SHOPTYPE.Gem)
        {
            OnClickGem();
            return;
        }
        else if (shopType == SHOPTYPE.GCoin)
        {
            OnClickGTicket();
            return;
        }
        else if (shopType == SHOPTYPE.Ticket)
        {
            OnClickGTicket();
            return;
        }
        else if (shopType == SHOPTYPE.Carrot)
        {
            OnClickCarrot();
            return;
        }
        else if (shopType == SHOPTYPE.ClubK)
        {
            OnClickEvent1();
            return;
        }
    }

    public SHOPTYPE GetShowShopType()
    {
        // Panels are checked in this order, so if several are active the first match wins. The
        // main panel, or no active panel, yields None, and the GTicket panel reports Ticket, never
        // GCoin.
        SHOPTYPE type = SHOPTYPE.None;
        // ClubK
        if (_shopClubK.gameObject.activeSelf)
        {
            type = SHOPTYPE.ClubK;
        }
        // Gem
        else if (_shopGem.gameObject.activeSelf)
        {
            type = SHOPTYPE.Gem;
        }
        // d-Coin
        else if (_shopGTicket.gameObject.activeSelf)
        {
            type = SHOPTYPE.Ticket;
        }
        // Carrot
        else if (_shopCarrot.gameObject.activeSelf)
        {
            type = SHOPTYPE.Carrot;
        }

        return type;
    }

    public void OnClickMain()
    {
        _shopMain.gameObject.SetActive(true);
        _shopClubK.gameObject.SetActive(false);
        _shopGem.gameObject.SetActive(false);
        _shopGTicket.gameObject.SetActive(false);
        _shopCarrot.gameObject.SetActive(false);
    }

    public void OnClickGem()
    {
        _shopMain.gameObject.SetActive(false);
        _shopClubK.gameObject.SetActive(false);
        _shopGem.gameObject.SetActive(true);
        _shopGTicket.gameObject.SetActive(false);
        _shopCarrot.gameObject.SetActive(false);
    }

    public void OnClickGTicket()
    {
        _shopMain.gameObject.SetActive(false);
        _shopClubK.gameObject.SetActive(false);
        _shopGem.gameObject.SetActive(false);
        _shopGTicket.gameObject.SetActive(true);
        _shopCarrot.gameObject.SetActive(false);
    }

    public void OnClickCarrot()
    {
        _shopMain.gameObject.SetActive(false);
        _shopClubK.gameObject.SetActive(false);
        _shopGem.gameObject.SetActive(false);
        _shopGTicket.gameObject.SetActive(false);
        _shopCarrot.gameObject.SetActive(true);
    }

    public void OnClickGacha()
    {
        GachaSlot.Create();
    }

    public void OnClickEvent1()
    {
        // Below ClubK index 5, only a localized message box is shown and the panels stay as they
        // are.
        if (Singleton<GlobalData>.Inst.GetMyClubKIndex() < 5)
            PopupManager.CreateMsgBox(Global.Inst.GetLocalizationValue("ShopMsg_ClubKShopEnter"));
        else
        {
            _shopMain.gameObject.SetActive(false);
            _shopClubK.gameObject.SetActive(true);
            _shopGem.gameObject.SetActive(false);
            _shopGTicket.gameObject.SetActive(false);
            _shopCarrot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// ショップでバックキーを押した場合の処理
    /// </summary>
    /// <returns>戻る画面があり処理した場合はtrue、無い場合はfalse</returns>
    public bool GoShopMainPrev()
    {
        // Returns false on the main panel so the caller handles back. From a sub-panel it returns
        // to main only when the shop was entered as Main, so a shop opened straight to another
        // type returns false.
        if (_shopMain.gameObject.activeSelf)
            return false;
        else
        {
            if (Global.Inst._shopType == SHOPTYPE.Main)
            {
                OnClickMain();
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 無料ジェムテスト関数
    /// </summary>
    public void OnClickFreeGem()
    {
        Global.Inst.ErrorMsgBox("FreeGem", 1);
    }
	public void OnClickCoupon()
	{
		// Does nothing if no coupon popup is assigned.
		if(null != _coupon)
		{
			_coupon.InstantShow();
		}
	}
}
