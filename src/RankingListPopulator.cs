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
