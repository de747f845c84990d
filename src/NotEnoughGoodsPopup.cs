/*
 * Popup that either sends the player to the shop for ShopType and hides itself, or simply hides.
 */
using UnityEngine;


public class NotEnoughGoodsPopup : PopupBase
{
	public SHOPTYPE				ShopType;

	public void OnShopBtnClicked()
	{
		Global.Inst.GoToShop(ShopType);
		Hide();
	}

	public void OnCancelBtnClicked()
	{
		Hide();
	}
}
