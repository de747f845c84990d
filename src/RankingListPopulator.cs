using System.Collections;
using UnityEngine;

/// <summary>
/// The ranking list: a DerbyInfiniteListPopulator that asks the server for the next page of
/// rankings when its rows near the end of the list.
/// </summary>
public class RankingListPopulator : DerbyInfiniteListPopulator
{
	public int		nRankingType;
	public int		nRankingSubType;
	public int		nPageCount		= 50;

	/// <summary>
	/// The list length the last page request was sent for, so each length asks only once.
	/// </summary>
	private int		_nRequestedCount	= -1;

	public int GetListCount()
	{
		return _dataList.Count;
	}

	/// <summary>
	/// Shown (its tab of the ranking window, nRankingType an ENUM_RANKING_TYPE): the first page is
	/// asked for, and the pages the server answers are listed.
	/// </summary>
	void OnEnable()
	{
		Global.Inst.AddDelegate(UPDATE_TYPE.UserRankingList, UpdateRankingList);
		ScrollViewEndItem();
	}

	void OnDisable()
	{
		if (Global.GetInstance() != null)
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.UserRankingList, UpdateRankingList);
		}
	}

	/// <summary>
	/// A page of this ranking that follows the ranks listed: its rows are added after them.
	/// </summary>
	void UpdateRankingList()
	{
		Cmd_HorseRace_UserRankingList_Ans rankingList = Singleton<GlobalData>.Inst._userRankingList;
		if (rankingList.nRankingType != nRankingType || rankingList.nStartRank != GetListCount() + 1)
			return;

		ArrayList dataList = new ArrayList(_dataList);
		dataList.AddRange(rankingList.vecRankingInfo);
		InitTableView(dataList, null, rankingList.nStartRank - 1);
	}

	/// <summary>
	/// Requests the nPageCount ranks that follow the last one listed; ranks start at 1.
	/// </summary>
	public void ScrollViewEndItem()
	{
		int nCount = GetListCount();
		if (_nRequestedCount == nCount)
			return;

		_nRequestedCount = nCount;
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_UserRankingList_Req(nRankingType, nRankingSubType, nCount + 1, nPageCount);
	}
}
