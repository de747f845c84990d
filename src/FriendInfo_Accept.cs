/*
 * Shows friend-accept entries in a scroll view, one ItemFriend row per entry, taking the online
 * entries from GlobalData first and then the offline ones. Enabling the view asks the server for
 * the list and clears the new-accept flag. Start registers UpdateAcceptFriendList for
 * AcceptFriendList updates, and that method rebuilds the rows once the data is there.
 * listFriendInfo keeps the shown entries in row order so that a clicked index maps back to a
 * nickname.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendInfo_Accept : ScrollViewBasic
{
	/// <summary>
	/// Holds entries in the same order as the rows, online first and then offline, so index i
	/// matches row i.
	/// </summary>
	private List<HorseRace_FriendInfo> listFriendInfo = new List<HorseRace_FriendInfo>();

	private void Start()
	{
		if (MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.AcceptFriendList, UpdateAcceptFriendList);
		}
	}

	private void OnDestroy()
	{
		if ((bool)MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.AcceptFriendList, UpdateAcceptFriendList);
		}
	}

	protected override void OnEnable()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_FriendList_Req(1, 1);
		// The flag is cleared before UpdateDelegate(NewAcceptFriend) runs, so listeners of that
		// update already see it cleared.
		Singleton<GlobalData>.Inst._bNewAcceptFriendList = false;
		MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.NewAcceptFriend);
		_bInit = false;
	}

	public void UpdateAcceptFriendList()
	{
		if (!gameObject.activeSelf)
		{
			return;
		}
		// Builds nothing until GlobalData reports that the accept list has been received.
		if (Singleton<GlobalData>.Inst.IsReceiveAcceptFriendList())
		{
			InsertAcceptFriendList();
		}
	}

	public void InsertAcceptFriendList()
	{
		// One row per entry in both lists: for example, 2 online and 3 offline give 5 rows.
		_nItemCount = Singleton<GlobalData>.Inst._vecOnlineAcceptFriendList.Count + Singleton<GlobalData>.Inst._vecOfflineAcceptFriendList.Count;
		DeleteItemInfoBar();
		if (_nItemCount == 0)
		{
			return;
		}
		AdjustListItemCount(_nItemCount);
		listFriendInfo.Clear();
		int nItemCount = 0;
		for (int i = 0; i < Singleton<GlobalData>.Inst._vecOnlineAcceptFriendList.Count; i++)
		{
			Vector3 pos = Vector3.zero;
			// Rows stack downward at y = -_nItemHeight * n; nItemCount carries on across both
			// loops, so offline rows follow the online ones.
			_listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, -_nItemHeight * nItemCount, pos.z);
			_listItemInfoBar[nItemCount].Transform.localScale =  Vector3.one;
			_listItemInfoBar[nItemCount].GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.Accept, Singleton<GlobalData>.Inst._vecOnlineAcceptFriendList[i]);
			listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOnlineAcceptFriendList[i]);
			nItemCount++;
		}
		for (int j = 0; j < Singleton<GlobalData>.Inst._vecOfflineAcceptFriendList.Count; j++)
		{
			Vector3 pos = Vector3.zero;
			_listItemInfoBar[nItemCount].Transform.localPosition = new Vector3(pos.x, -_nItemHeight * nItemCount, pos.z);
			_listItemInfoBar[nItemCount].Transform.localScale =  Vector3.one;
			_listItemInfoBar[nItemCount].GetComponent<ItemFriend>().SetFriendItem(ITEMFRIEND_TYPE.Accept, Singleton<GlobalData>.Inst._vecOfflineAcceptFriendList[j]);
			listFriendInfo.Add(Singleton<GlobalData>.Inst._vecOfflineAcceptFriendList[j]);
			nItemCount++;
		}
		_scrollView.ResetPosition();
	}

	public virtual void OnBtnClick(int index)
	{
		PopupNewMessage.CreateInstantShow(listFriendInfo[index].strNickName);
	}
}
