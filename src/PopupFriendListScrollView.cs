/*
 * Fills the friend list popup's scroll view from GlobalData. Enabling while logged in requests the
 * list from the server and registers UpdateFriendList for FriendList updates; once the list has
 * arrived, that call rebuilds the rows. Online friends are laid out before offline ones, and
 * listFriendInfo keeps the same order so a row index maps back to its friend. A restored network
 * connection sends the same request again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupFriendListScrollView : ScrollViewBasic
{
	[SerializeField]
	protected GameObject _noFriend;
	[SerializeField]
	protected UIPanel _panelChild;
	[SerializeField]
	protected UILabel _labelTotalCount;
	/// <summary>
	/// Parallel to the row order built in InsertFriendList; OnBtnClick indexes it by row.
	/// </summary>
	private List<HorseRace_FriendInfo> listFriendInfo = new List<HorseRace_FriendInfo>();
	public PopupFriendListScrollView()
	{
	}
	private void Start()
	{
		MonoSingleton<Global>.Inst.onRestoreNetwork += new Action(this.OnRestoreNetwork);
	}
	private void OnDestroy()
	{
		MonoSingleton<Global>.Inst.onRestoreNetwork -= new Action(this.OnRestoreNetwork);
	}
	private void OnRestoreNetwork()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_FriendList_Req(2, 1);
	}
	protected override void OnEnable()
	{
		if (MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.FriendList, new Global.CallFunc(this.UpdateFriendList));
			this._noFriend.SetActive(false);
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_FriendList_Req(2, 1);
			// The count label uses the cached list as it is at enable time, before the requested
			// list arrives.
			this._labelTotalCount.text = string.Format("{0}/{1}", Singleton<GlobalData>.Inst._vecFriendList.Count, Singleton<GlobalData>.Inst.GetLimitMaxFriendCount());
			this._panelChild.depth = base.GetComponent<UIPanel>().depth + 1;
			this._scrollView.ResetPosition();
		}
	}
	public virtual void OnDisable()
	{
		base.DeleteItemInfoBar();
		if (MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.FriendList, new Global.CallFunc(this.UpdateFriendList));
		}
	}
	public void UpdateFriendList()
	{
		if (Singleton<GlobalData>.Inst.IsReceiveFriendList())
		{
			this.InsertFriendList();
		}
	}
	public void InsertFriendList()
	{
		// The row count comes from _vecFriendList, while rows are filled from the online and then
		// the offline list. With no friends, the bars are removed and the empty notice is shown.
		this._nItemCount = Singleton<GlobalData>.Inst._vecFriendList.Count;
		if (this._nItemCount == 0)
		{
			base.DeleteItemInfoBar();
			this._noFriend.SetActive(true);
			return;
		}
		this._scrollView.ResetPosition();
		base.AdjustListItemCount(this._nItemCount);
		int nItemCount = 0;
		this.listFriendInfo.Clear();
		for (int i = 0; i < Singleton<GlobalData>.Inst._vecOnlineFriendList.Count; i++)
		{
			Vector3 pos = Vector3.zero;
			// Rows stack downward by index: if _nItemHeight were 80, row 2 would sit at y = -160.
			this._listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, (float)(-(float)this._nItemHeight * nItemCount), pos.z);
			this._listItemInfoBar[nItemCount].Transform.localScale = Vector3.one;
			this._listItemInfoBar[nItemCount].GetComponent<ItemFriendInPopup>().SetData(Singleton<GlobalData>.Inst._vecOnlineFriendList[i], nItemCount);
			this._listItemInfoBar[nItemCount].GetComponent<ItemFriendInPopup>().BtnClickDelegate = new Defines.BtnClickDelegate(this.OnBtnClick);
			this.listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOnlineFriendList[i]);
			nItemCount++;
		}
		for (int j = 0; j < Singleton<GlobalData>.Inst._vecOfflineFriendList.Count; j++)
		{
			Vector3 pos = Vector3.zero;
			this._listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, (float)(-(float)this._nItemHeight * nItemCount), pos.z);
			this._listItemInfoBar[nItemCount].Transform.localScale = Vector3.one;
			this._listItemInfoBar[nItemCount].GetComponent<ItemFriendInPopup>().SetData(Singleton<GlobalData>.Inst._vecOfflineFriendList[j], nItemCount);
			this._listItemInfoBar[nItemCount].GetComponent<ItemFriendInPopup>().BtnClickDelegate = new Defines.BtnClickDelegate(this.OnBtnClick);
			this.listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOfflineFriendList[j]);
			nItemCount++;
		}
		// Scrolling is enabled only with more than four rows.
		if (this._nItemCount > 4)
		{
			this._scrollView.enabled = true;
		}
		else
		{
			this._scrollView.enabled = false;
		}
	}
	public virtual void OnBtnClick(int index)
	{
		// Opens a message popup addressed to the clicked friend's nickname.
		PopupNewMessage.CreateInstantShow(this.listFriendInfo[index].strNickName);
	}
}
