using System;
using System.Linq;
using UnityEngine;
using XDR;

/// <summary>
/// Base of the race-info tab views. Each time a view is enabled it reads the race being viewed,
/// ranks its horses and jockeys, and fills one row of _itemInfoList per horse through SetInfo.
/// RaceInfo switches the views off and on to refresh them.
/// </summary>
public abstract class RaceInfoTemplate<T> : MonoBehaviour where T : RaceInfoTemplate<T>
{
	/// <summary>
	/// A jockey's ratio by lane number (id); fRecord is the ratio in percent.
	/// </summary>
	public struct RecordRank
	{
		public int		id;
		public float	fRecord;
		public int		nRank;
	}

	/// <summary>
	/// One row per lane; rows past the horse count are hidden.
	/// </summary>
	[SerializeField]
	protected GameObject[]			_itemInfoList;
	[SerializeField]
	protected UIScrollView			_scrollView;

	protected int					_nHorseCount;
	/// <summary>
	/// Lane numbers in finishing order (HorseRace_SIM_RaceInfo.nRanking).
	/// </summary>
	protected int[]					_nRanking;
	/// <summary>
	/// The lane number shown on each row: finishing order for a past race that has a result,
	/// otherwise lane order, or the order of the column pressed (GlobalData.raceInfoSortType,
	/// ascending while bSortTypeValue).
	/// </summary>
	protected int[]					_nRaceInfoSort;

	// Each ranking is ordered best first; id is the lane number and tied values share a rank.
	protected GlobalData.Rank[]		_rankAverageRecord;
	protected int					_rankAverageRecordCount;
	protected GlobalData.Rank[]		_rankBestRecord;
	protected int					_rankBestRecordCount;
	protected GlobalData.Rank[]		_HorseWWinRatio;
	protected int					_horseWWinRatioCount;
	protected GlobalData.Rank[]		_HorseQWinRatio;
	protected int					_horseQWinRatioCount;
	protected GlobalData.Rank[]		_FrontRunnerPower;
	protected int					_frontRunnerPowerCount;
	protected GlobalData.Rank[]		_CloserPower;
	protected int					_closerPowerCount;
	protected RecordRank[]			_JockeyWWinRatio;
	protected int					_jockeyWWinRatioCount;
	protected RecordRank[]			_JockeyQWinRatio;
	protected int					_jockeyQWinRatioCount;

	protected void OnEnable()
	{
		OnCheckEnable();

		HorseRace_NewRaceInfo raceInfo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo();
		if (raceInfo == null)
			return;

		RACEINFO_ITEMTYPE raceItemType = GetRaceItemType();
		SetRaceInfoRank(raceInfo, raceItemType);

		UpdateTitleBar(raceItemType);
		UpdateHorseLaneNum();

		for (int i = 0; i < _itemInfoList.Length; ++i)
		{
			_itemInfoList[i].SetActive(i < _nHorseCount);
		}

		// clHorseInfo, clJockeyInfo and clBestRecord are indexed by lane number minus 1.
		for (int idx = 0; idx < _nHorseCount; ++idx)
		{
			int nLane = _nRaceInfoSort[idx];
			SetInfo(idx, raceItemType, raceInfo.clHorseInfo[nLane - 1], raceInfo.clJockeyInfo[nLane - 1], raceInfo.clBestRecord[nLane - 1]);
		}

		SetDividendRatio();
		SetScrollView();
	}

	/// <summary>
	/// The same split as RaceInfo.UpdateRaceInfo: after the main race is next, the main race is
	/// live, before it is past.
	/// </summary>
	private RACEINFO_ITEMTYPE GetRaceItemType()
	{
		int nDiff = MonoSingleton<Global>.Inst.RaceInfo._nCurViewRaceOrder - MonoSingleton<Global>.Inst.RaceInfo._nCurMainRaceOrder;
		if (nDiff > 0)
			return RACEINFO_ITEMTYPE.TYPE_NEXT;
		else if (nDiff == 0)
			return RACEINFO_ITEMTYPE.TYPE_LIVE;
		return RACEINFO_ITEMTYPE.TYPE_PREV;
	}

	/// <summary>
	/// Ranks the viewed race by the rules of GlobalData.SetRaceInfoRank, which ranks only the main
	/// race: a missing record counts as 1000 and sorts last, ratios are percentages of the races
	/// run.
	/// </summary>
	private void SetRaceInfoRank(HorseRace_NewRaceInfo raceInfo, RACEINFO_ITEMTYPE raceItemType)
	{
		_nHorseCount = raceInfo.nHorseCount;
		_nRanking = raceInfo.clRaceInfo.nRanking;

		_nRaceInfoSort = new int[_nHorseCount];
		bool bResult = raceItemType == RACEINFO_ITEMTYPE.TYPE_PREV && _nRanking[0] != 0;
		for (int i = 0; i < _nHorseCount; ++i)
		{
			_nRaceInfoSort[i] = bResult ? _nRanking[i] : i + 1;
		}

		float[] fAverage	= new float[_nHorseCount];
		float[] fBest		= new float[_nHorseCount];
		float[] fWWin		= new float[_nHorseCount];
		float[] fQWin		= new float[_nHorseCount];
		float[] fFront		= new float[_nHorseCount];
		float[] fCloser		= new float[_nHorseCount];
		float[] fJockeyWWin	= new float[_nHorseCount];
		float[] fJockeyQWin	= new float[_nHorseCount];

		for (int i = 0; i < _nHorseCount; ++i)
		{
			HorseRace_SIM_HorseInfo horseInfo = raceInfo.clHorseInfo[i];
			HorseRace_SIM_JockeyInfo jockeyInfo = raceInfo.clJockeyInfo[i];

			fAverage[i]	= horseInfo.fLast5GameAveRecord == 0.0f ? 1000.0f : horseInfo.fLast5GameAveRecord;
			fBest[i]	= raceInfo.clBestRecord[i].fRecord == 0.0f ? 1000.0f : raceInfo.clBestRecord[i].fRecord;
			fFront[i]	= horseInfo.fFrontRunnerPower;
			fCloser[i]	= horseInfo.fCloserRunnerPower;

			if (horseInfo.nRaceApplyCount != 0)
			{
				fWWin[i] = horseInfo.nRank1Count * 100.0f / horseInfo.nRaceApplyCount;
				fQWin[i] = (horseInfo.nRank1Count + horseInfo.nRank2Count) * 100.0f / horseInfo.nRaceApplyCount;
			}
			if (jockeyInfo.nRaceApplyCount != 0)
			{
				fJockeyWWin[i] = jockeyInfo.nRank1Count * 100.0f / jockeyInfo.nRaceApplyCount;
				fJockeyQWin[i] = (jockeyInfo.nRank1Count + jockeyInfo.nRank2Count) * 100.0f / jockeyInfo.nRaceApplyCount;
			}
		}

		_rankAverageRecord	= MakeRank(fAverage, true);
		_rankBestRecord		= MakeRank(fBest, true);
		_HorseWWinRatio		= MakeRank(fWWin, false);
		_HorseQWinRatio		= MakeRank(fQWin, false);
		_FrontRunnerPower	= MakeRank(fFront, false);
		_CloserPower		= MakeRank(fCloser, false);
		_JockeyWWinRatio	= MakeRecordRank(MakeRank(fJockeyWWin, false));
		_JockeyQWinRatio	= MakeRecordRank(MakeRank(fJockeyQWin, false));

		_rankAverageRecordCount	= _rankAverageRecord.Length;
		_rankBestRecordCount	= _rankBestRecord.Length;
		_horseWWinRatioCount	= _HorseWWinRatio.Length;
		_horseQWinRatioCount	= _HorseQWinRatio.Length;
		_frontRunnerPowerCount	= _FrontRunnerPower.Length;
		_closerPowerCount		= _CloserPower.Length;
		_jockeyWWinRatioCount	= _JockeyWWinRatio.Length;
		_jockeyQWinRatioCount	= _JockeyQWinRatio.Length;

		if (!bResult && Singleton<GlobalData>.Inst.raceInfoSortType != RACEINFO_SORTTYPE.NONE)
		{
			Func<int, IComparable> value = nLane => SortValue(raceInfo, nLane, fAverage[nLane - 1], fBest[nLane - 1], fWWin[nLane - 1], fQWin[nLane - 1], fJockeyWWin[nLane - 1], fJockeyQWin[nLane - 1]);
			_nRaceInfoSort = Singleton<GlobalData>.Inst.bSortTypeValue ? _nRaceInfoSort.OrderBy(value).ToArray() : _nRaceInfoSort.OrderByDescending(value).ToArray();
		}
	}

	/// <summary>
	/// Sorts value i as lane i+1 (stable, so equal values keep lane order) and gives standard
	/// competition ranks like GlobalData.SetRaceInfoRank: 10, 8, 8, 5 rank 1, 2, 2, 4, and leading
	/// values of exactly 0 rank 0.
	/// </summary>
	public static GlobalData.Rank[] MakeRank(float[] values, bool bAscending)
	{
		GlobalData.Rank[] ranks = new GlobalData.Rank[values.Length];
		for (int i = 0; i < values.Length; ++i)
		{
			ranks[i].id		= i + 1;
			ranks[i].fValue	= values[i];
		}

		ranks = bAscending ? ranks.OrderBy(r => r.fValue).ToArray() : ranks.OrderByDescending(r => r.fValue).ToArray();

		int nRank = 0;
		float fPrev = 0f;
		for (int i = 0; i < ranks.Length; ++i)
		{
			if (ranks[i].fValue != fPrev)
			{
				nRank = i + 1;
				fPrev = ranks[i].fValue;
			}
			ranks[i].nRank = nRank;
		}
		return ranks;
	}

	/// <summary>
	/// What the sort column shows for lane nLane: names by their text, the recent form by its
	/// places in turn, the jockey's fit by his style, records and rates as ranked above; the lane
	/// number for the lane column and any other.
	/// </summary>
	private static IComparable SortValue(HorseRace_NewRaceInfo raceInfo, int nLane, float fAverage, float fBest, float fWWin, float fQWin, float fJockeyWWin, float fJockeyQWin)
	{
		HorseRace_SIM_HorseInfo horseInfo = raceInfo.clHorseInfo[nLane - 1];
		HorseRace_SIM_JockeyInfo jockeyInfo = raceInfo.clJockeyInfo[nLane - 1];
		switch (Singleton<GlobalData>.Inst.raceInfoSortType)
		{
			case RACEINFO_SORTTYPE.HORSE_NAME:			return MonoSingleton<Global>.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());
			case RACEINFO_SORTTYPE.STYLE:				return horseInfo.nStyle;
			case RACEINFO_SORTTYPE.IMPOST:				return horseInfo.fImpost;
			case RACEINFO_SORTTYPE.FRONTCLOSER:			return horseInfo.fFrontRunnerPower;
			case RACEINFO_SORTTYPE.CONDITION:			return horseInfo.nCondition;
			case RACEINFO_SORTTYPE.BADHABBIT:			return horseInfo.nBadAct;
			case RACEINFO_SORTTYPE.TOTALRECORD:			return horseInfo.nRaceApplyCount;
			case RACEINFO_SORTTYPE.WINNINGRATE:			return fWWin;
			case RACEINFO_SORTTYPE.QUINELLARATE:		return fQWin;
			case RACEINFO_SORTTYPE.RECENT5RACE:
			case RACEINFO_SORTTYPE.TREND:				return string.Concat(horseInfo.szLast5Record.Select(c => (char)c));
			case RACEINFO_SORTTYPE.AVERAGERECORD:		return fAverage;
			case RACEINFO_SORTTYPE.BESTRECORD:			return fBest;
			case RACEINFO_SORTTYPE.JOCKEY:				return MonoSingleton<Global>.Inst.GetLocalizationDataName(jockeyInfo.nJockeySeq.ToString());
			case RACEINFO_SORTTYPE.JOCKEYWINRATE:		return fJockeyWWin;
			case RACEINFO_SORTTYPE.JOCKEYQUINELLARATE:	return fJockeyQWin;
			case RACEINFO_SORTTYPE.JOCKEYCONDITION:		return jockeyInfo.nStyle;
		}
		return nLane;
	}

	private static RecordRank[] MakeRecordRank(GlobalData.Rank[] ranks)
	{
		RecordRank[] records = new RecordRank[ranks.Length];
		for (int i = 0; i < ranks.Length; ++i)
		{
			records[i].id		= ranks[i].id;
			records[i].fRecord	= ranks[i].fValue;
			records[i].nRank	= ranks[i].nRank;
		}
		return records;
	}

	/// <summary>
	/// Fills row idx with one horse.
	/// </summary>
	public abstract void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo);

	/// <summary>
	/// Runs first on every enable, whether or not the race is known.
	/// </summary>
	public virtual void OnCheckEnable()
	{
	}

	public virtual void UpdateTitleBar(RACEINFO_ITEMTYPE raceItemType)
	{
	}

	public virtual void UpdateHorseLaneNum()
	{
	}

	/// <summary>
	/// Runs after every row is filled.
	/// </summary>
	public virtual void SetDividendRatio()
	{
	}

	/// <summary>
	/// Puts the list back at its start.
	/// </summary>
	public virtual void SetScrollView()
	{
		_scrollView.ResetPosition();
	}
}
