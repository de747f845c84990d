/*
 * Popup shown by the roulette game for betting problems. SetPopupType picks the message and which
 * buttons appear, and every button hides the popup.
 */
using UnityEngine;

public class RoulettePopup : PopupBase
{
	public enum TYPE
	{
		NotEnoughGoods = 0,
		BetLimit = 1,
		OverMoney = 2,
		Error = 3
	};
	
	public SHOPTYPE ShopType;
	public int nValue;
	
	public UILabel labelMsg;
	
	public GameObject btnStore;
	public GameObject btnCancle;
	public GameObject btnOK;
	
	public void SetPopupType(TYPE type)
	{
		// Only the not-enough-goods case offers the store and cancel buttons, and every other type
		// shows just OK.
		if(type == TYPE.NotEnoughGoods)
		{
			labelMsg.text = LocalizationRouletteGame.Get ("Msg_Betting_NotEnoughGoods");
			btnStore.gameObject.SetActive(true);
			btnCancle.gameObject.SetActive(true);
			btnOK.gameObject.SetActive(false);
		}
		else if(type == TYPE.BetLimit)
		{
			labelMsg.text = string.Format(LocalizationRouletteGame.Get ("Msg_Betting_Limit"),RouletteGame.Roulette.Inst.BetLimit);
			btnStore.gameObject.SetActive(false);
			btnCancle.gameObject.SetActive(false);
			btnOK.gameObject.SetActive(true);
		}
		else if(type == TYPE.OverMoney)
		{
			labelMsg.text = string.Format(LocalizationError.Get ("OverResource_Msg"),RouletteGame.Roulette.Inst.BetLimit);
			btnStore.gameObject.SetActive(false);
			btnCancle.gameObject.SetActive(false);
			btnOK.gameObject.SetActive(true);
		}
		else
		{
			
			// nValue must be set before this call; with nValue 12 the message ends in (12).
			labelMsg.text = Global.Inst.GetLocalizationErrorValue("System_Err7") + "(" + nValue.ToString() + ")" ;
			btnStore.gameObject.SetActive(false);
			btnCancle.gameObject.SetActive(false);
			btnOK.gameObject.SetActive(true);
		}
	}

	public void OnShopBtnClicked()
	{
		// ShopType must be set beforehand, since it chooses which shop opens.
		Global.Inst.GoToShop (ShopType);
		this.Hide ();
	}
	public void OnCancelBtnClicked()
	{
		this.Hide ();
	}
	public void OnOKBtnClicked()
	{
		this.Hide ();
	}
}
