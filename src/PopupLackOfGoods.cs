/*
 * Singleton popup telling the player they lack a currency. CreateInstantShow creates and shows it,
 * sets the message and pay type, and adds the caller's shop handler. OnEnable resets
 * ShopBtnDelegate to Destroy alone. The shop button therefore closes the popup first and then runs
 * whatever was added after enabling; handlers added before OnEnable runs are lost.
 */
using System;
using UnityEngine;

public class PopupLackOfGoods : PopupBase
{
	[SerializeField]
	protected UILabel _labelMsg;
	[SerializeField]
	protected GameObject _btnChargeGem;
	[SerializeField]
	protected GameObject _btnCancel;
	[SerializeField]
	protected GameObject _btnOK;
	public Defines.ShopBtnDelegate ShopBtnDelegate;
	protected static PopupLackOfGoods s_instance = null;
	public PopupLackOfGoods()
	{
	}
	public static PopupLackOfGoods Inst
	{
		get
		{
			return PopupLackOfGoods.s_instance;
		}
	}
	public static PopupLackOfGoods Create()
	{
		if (null == PopupLackOfGoods.s_instance)
		{
			PopupLackOfGoods.s_instance = MibeRel.Instantiate_UIRoot<PopupLackOfGoods>("Prefabs/Popups/PopupLackOfGoods");
		}
		else
		{
			CAssert.Test(false, new object[0]);
		}
		return PopupLackOfGoods.s_instance;
	}
	public static void Destroy()
	{
		if (null != PopupLackOfGoods.s_instance)
		{
			UnityEngine.Object.Destroy(PopupLackOfGoods.s_instance.gameObject);
			PopupLackOfGoods.s_instance = null;
		}
	}
	protected override void OnDestroy()
	{
		base.OnDestroy();
		if (this == PopupLackOfGoods.s_instance)
		{
			PopupLackOfGoods.s_instance = null;
		}
	}
	public static void CreateInstantShow(string strMsg, Defines.ShopBtnDelegate delegateShop, int nPayType)
	{
		PopupLackOfGoods.Create();
		PopupLackOfGoods.Inst.InstantShow();
		PopupLackOfGoods.Inst.GetComponent<PopupLackOfGoods>().SetMsg(strMsg);
		PopupLackOfGoods.Inst.GetComponent<PopupLackOfGoods>().SetPayType(nPayType);
		PopupLackOfGoods.Inst.GetComponent<PopupLackOfGoods>().ShopBtnDelegate += delegateShop;
	}
	protected override void OnEnable()
	{
		this.Reset();
	}
	private void Reset()
	{
		this.ShopBtnDelegate = new Defines.ShopBtnDelegate(PopupLackOfGoods.Destroy);
	}
	public void SetMsg(string strMsg)
	{
		this._labelMsg.text = strMsg;
	}
	public void SetPayType(int nPayType)
	{
		// Pay type 3 offers charging gems or cancelling; any other pay type shows only an OK
		// button.
		if (nPayType == 3)
		{
			this._btnChargeGem.SetActive(true);
			this._btnCancel.SetActive(true);
			this._btnOK.SetActive(false);
		}
		else
		{
			this._btnChargeGem.SetActive(false);
			this._btnCancel.SetActive(false);
			this._btnOK.SetActive(true);
		}
	}
	public void OnClickShop()
	{
		// The null check covers a delegate emptied by removing its handlers after Reset.
		if (this.ShopBtnDelegate != null)
		{
			this.ShopBtnDelegate();
		}
	}
	public void OnClickClose()
	{
		PopupLackOfGoods.Destroy();
	}
	public void OnClickCancel()
	{
		PopupLackOfGoods.Destroy();
	}
}
