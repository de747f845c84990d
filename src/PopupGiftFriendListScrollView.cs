/*
 * Reuses the friend list rows to pick one friend as the recipient of a shop gift.
 * SetMarketItemInfo must be called before sending, because the item name and the purchase both
 * read the stored market item. Clicking a row records and highlights it, and OnClickSend asks for
 * confirmation. The YES button then starts the gift purchase for the chosen friend's member
 * number.
 */
using System;
using UnityEngine;

public class PopupGiftFriendListScrollView : PopupFriendListScrollView
{
	public PopupGiftFriendListScrollView()
	{
	}
	/// <summary>
	/// Repeats the base setup without calling it, and also clears the selection each time the list
	/// is shown.
	/// </summary>
	protected override void OnEnable()
	{
		if (MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.FriendList, new Global.CallFunc(this.UpdateFriendList));
			this._noFriend.SetActive(false);
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_FriendList_Req(2, 1);
			this._labelTotalCount.text = string.Format("{0}/{1}", Singleton<GlobalData>.Inst._vecFriendList.Count, Singleton<GlobalData>.Inst.GetLimitMaxFriendCount());
			this._panelChild.depth = base.GetComponent<UIPanel>().depth + 1;
			this._nSelectIndex = -1;
			this._scrollView.ResetPosition();
		}
	}
	public void SetMarketItemInfo(HorseRace_MarketItemInfo marketItemInfo, int nRewardTypeIdx, int nPriceTypeIdx)
	{
		this._marketItemInfo = marketItemInfo;
		this._nRewardTypeIdx = nRewardTypeIdx;
		this._nPriceIdx = nPriceTypeIdx;
		// Shows the reward count with its bonus; for example, 1500 and 200 give 1,500(+200) where
		// the comma is the group separator.
		this._labelTotalAmount.text = string.Format("{0:#,##0}(+{1:#,##0})", this._marketItemInfo.vecRewardInfo[nRewardTypeIdx].nRewardCount, this._marketItemInfo.vecRewardInfo[nRewardTypeIdx].nRewardBonusCount);
	}
	public override void OnBtnClick(int index)
	{
		this._nSelectIndex = index;
		// Only the clicked row is selected; every other row among the _nItemCount shown is
		// cleared.
		for (int i = 0; i < this._nItemCount; i++)
		{
			if (i == index)
			{
				this._listItemInfoBar[i].GetComponent<ItemFriendInPopup>().SelectItem(true);
			}
			else
			{
				this._listItemInfoBar[i].GetComponent<ItemFriendInPopup>().SelectItem(false);
			}
		}
	}
	private string GetItemName()
	{
		// The count with group separators and a trailing space, followed by the pay-type name.
		string text = string.Format("{0:#,##0} ", this._marketItemInfo.vecRewardInfo[this._nRewardTypeIdx].nRewardCount);
		return text + GlobalData.GetPayTypeShop(this._marketItemInfo.vecRewardInfo[this._nRewardTypeIdx].nRewardType);
	}
	public void OnClickSend()
	{
		// -1 means no row has been picked since enable, so an error box is shown instead.
		if (this._nSelectIndex == -1)
		{
			MonoSingleton<Global>.Inst.ErrorMsgBox("PopupGiftFriendList", 1);
		}
		else
		{
			HorseRace_FriendInfo itemData = this._listItemInfoBar[this._nSelectIndex].GetComponent<ItemFriendInPopup>()._itemData;
			this._llMemberNo = itemData.llMemberNo;
			MsgBox msgBox = PopupManager.CreateMsgBox();
			string value = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ShopMsg_GiftConfirm"), this.GetItemName(), itemData.strNickName);
			msgBox.SetTitleText(MonoSingleton<Global>.Inst.GetLocalizationValue("Shop"));
			msgBox.SetMsg(value);
			msgBox.SetButtonType(1);
			msgBox.InstantShow();
			// The member number was stored above because OnYESBtnClick runs later, from the
			// message box.
			msgBox.YESBtnDelegate += new Defines.BtnDelegate(this.OnYESBtnClick);
		}
	}
	public void OnYESBtnClick()
	{
		Singleton<DerbyHSP>.Inst.PurchaseGift(this._marketItemInfo.strProductCode, this._llMemberNo, this._marketItemInfo.vecPriceInfo[0].fSalePrice, this._marketItemInfo.strItemId);
	}
	[SerializeField]
	private UILabel _labelTotalAmount;
	private HorseRace_MarketItemInfo _marketItemInfo;
	private int _nRewardTypeIdx;
	private int _nPriceIdx;
	private long _llMemberNo;
	private int _nSelectIndex = -1;
}
