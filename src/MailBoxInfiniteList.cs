/*
 * Passes the received memos to a DerbyInfiniteListPopulator as strings instead of building rows
 * itself. On enable it subscribes to MailList and redraws at once if GlobalData already holds the
 * memo list. An empty list hides the populator and shows the no-message label.
 */
using System.Collections;
using UnityEngine;
using XDR;

/// <summary>
/// Variant mailbox that hands each memo to a DerbyInfiniteListPopulator as one pipe-joined string.
/// </summary>
public class MailBoxInfiniteList : MonoBehaviour
{
	public GameObject _labelNoMsg;

	public DerbyInfiniteListPopulator _infiniteListPanel;

	public int _nItemCount;

	private void OnEnable()
	{
		if (MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.MailList, UpdateMailList);
			if (Singleton<GlobalData>.Inst.IsReceiveMemoList())
			{
				UpdateMailList();
			}
		}
	}

	private void OnDisable()
	{
		if ((bool)MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.MailList, UpdateMailList);
		}
	}

	public void UpdateMailList()
	{
		if (Singleton<GlobalData>.Inst._vecRecvMemoList.Count == 0)
		{
			_infiniteListPanel.gameObject.SetActive(false);
			_labelNoMsg.SetActive(true);
			return;
		}
		_infiniteListPanel.gameObject.SetActive(true);
		_labelNoMsg.SetActive(false);
		_nItemCount = Singleton<GlobalData>.Inst._vecRecvMemoList.Count;
		ArrayList arrayList = new ArrayList();
		if (_nItemCount == 0)
		{
			_infiniteListPanel.InitTableView(arrayList, null, 0);
			return;
		}
		for (int i = 0; i < _nItemCount; i++)
		{
			HorseRace_MemoInfo horseRace_MemoInfo = Singleton<GlobalData>.Inst._vecRecvMemoListValue[i];
			// Each string holds eleven fields joined by '|', with the memo number at index 0
			// through the money code at index 10.
			string item = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}", horseRace_MemoInfo.llMemoNo, horseRace_MemoInfo.nMemoType, horseRace_MemoInfo.llMemoDataNo, horseRace_MemoInfo.llMemoUserNo, horseRace_MemoInfo.strNickName, horseRace_MemoInfo.strTitle, horseRace_MemoInfo.llMemoDate, horseRace_MemoInfo.bIsRead, horseRace_MemoInfo.bIsAccuse, horseRace_MemoInfo.llItemAssetValue, horseRace_MemoInfo.strMoneyCode);
			arrayList.Add(item);
		}
		_infiniteListPanel.InitTableView(arrayList, null, 0);
	}
}
