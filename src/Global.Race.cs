using System.Collections.Generic;
using UnityEngine;
using XDR;

/// <summary>
/// Race and betting: the player's marked horses, odds helpers, the exotic bets' groups, jackpot,
/// the paddock and the race scene's result screens.
/// </summary>
public partial class Global
{
	#region Betting state

	/// <summary>
	/// Horses the player bet on, indexed by horse number (1 to 9).
	/// </summary>
	public bool[] _bIsMyBettingHorseNo = new bool[10];

	/// <summary>
	/// Set when a new race starts, so the betting screens clear the player's bets of the last one.
	/// </summary>
	public bool _bResetMyBet = false;

	/// <summary>
	/// Milliseconds of betting left, or -1 when betting is not open.
	/// </summary>
	public long _llBettingRemainTime = -1;

	/// <summary>
	/// Stops the simulator screen's resizing (SimAdjustSize).
	/// </summary>
	public bool _bStopSimulator = false;

	/// <summary>
	/// A new race: the answers of the last one (result, betting result, jackpot prize, refund) no
	/// longer count.
	/// </summary>
	public void InitGlobalDataForRace()
	{
		GlobalData globalData = Singleton<GlobalData>.Inst;
		globalData._raceResult = null;
		globalData._bReceiveBettingResult = false;
		globalData._bWaitReceiveBettingResult = false;
		globalData._bReceiveJackpotPrizeInfo = false;
		globalData._bVoidBettingTypeRefund = false;
	}

	/// <summary>
	/// The player's bets and marked horses of the last race are cleared.
	/// </summary>
	public void ClearUserBetHistoryAndRatio()
	{
		Singleton<GlobalData>.Inst.ClearMyBet();
	}

	/// <summary>
	/// Entering the race course: the paddock runs while betting is open, otherwise the race is
	/// joined at the time it has run.
	/// </summary>
	public void StartRaceTrack()
	{
		HorseRace_SyncInfo syncInfo = Singleton<GlobalData>.Inst._raceSyncInfo;

		if (syncInfo.nState == (int)eHORSERACE_STATE.BETTING)
		{
			RaceInfo.StartPaddock(true);
		}
		else
		{
			RaceInfo.StartSimulator(syncInfo.llElapsedTm / 1000.0f);
		}
	}

	/// <summary>
	/// The paddock is the betting time of a race (the race sync state BETTING), in the lobby as on
	/// the race course.
	/// </summary>
	public bool IsPaddock()
	{
		HorseRace_SyncInfo syncInfo = Singleton<GlobalData>.Inst._raceSyncInfo;
		return syncInfo != null && syncInfo.nState == (int)eHORSERACE_STATE.BETTING;
	}

	#endregion

	#region Odds

	/// <summary>
	/// The quinella odds table (array_9_8_Q_BetInfo) is a grid of 9 rows of 8: the pair of zero-based
	/// horses a and b, a below b, sits at b * 8 + a. The pair is the same in either order.
	/// </summary>
	public int GetHorseIndex(int nHorse1, int nHorse2)
	{
		if (nHorse1 > nHorse2)
		{
			int nTemp = nHorse1;
			nHorse1 = nHorse2;
			nHorse2 = nTemp;
		}
		return nHorse2 * 8 + nHorse1;
	}

	/// <summary>
	/// The lowest odds of a table; entries of 0 (no horse) are skipped, and 99900, the highest
	/// odds, stands when there is none.
	/// </summary>
	public long GetLowestOdds(long[] arrOdds)
	{
		long llLowest = 99900;
		for (int i = 0; i < arrOdds.Length; ++i)
		{
			if (arrOdds[i] == 0)
			{
				continue;
			}

			if (arrOdds[i] < llLowest)
			{
				llLowest = arrOdds[i];
			}
		}
		return llLowest;
	}

	/// <summary>
	/// The odd/even group of a horse: 1 (odd, O) or 2 (even, E), as the bet's nHorse1 counts it.
	/// </summary>
	public EXOTIC_OE_DATA GetExoticOEData(int nHorseNo)
	{
		EXOTIC_OE_DATA data = new EXOTIC_OE_DATA();
		if (nHorseNo % 2 == 1)
		{
			data.exoticOENum = 1;
			data.exoticOETag = ENUM_EXOTIC_OE_TAG.O;
		}
		else
		{
			data.exoticOENum = 2;
			data.exoticOETag = ENUM_EXOTIC_OE_TAG.E;
		}
		return data;
	}

	/// <summary>
	/// The high/low group of a horse: groups of three horses in a field of 9, of two in a field of
	/// 8, lettered from A. Other fields have no groups.
	/// </summary>
	public EXOTIC_HL_DATA GetExoticHLData(int nHorseCount, int nHorseNo)
	{
		EXOTIC_HL_DATA data = new EXOTIC_HL_DATA();
		if (nHorseCount == 9)
		{
			data.exoticHLUnitNum = 3;
		}
		else if (nHorseCount == 8)
		{
			data.exoticHLUnitNum = 2;
		}
		else
		{
			return data;
		}

		data.exoticHLNum = (nHorseNo - 1) / data.exoticHLUnitNum + 1;
		data.exoticHLChar = (char)('A' + data.exoticHLNum - 1);
		return data;
	}

	/// <summary>
	/// The jackpot of the player's channel: 1 amateur, 2 pro, 3 master; any other level reads the
	/// amateur one.
	/// </summary>
	public long GetJackpotMoney(long llAmateur, long llPro, long llMaster)
	{
		int nChannelLevel = Singleton<GlobalData>.Inst.GetChannelLevel();
		if (nChannelLevel == 2)
		{
			return llPro;
		}
		else if (nChannelLevel == 3)
		{
			return llMaster;
		}
		return llAmateur;
	}

	public long GetJackpotMoney()
	{
		return Singleton<GlobalData>.Inst._llJackpotMoney;
	}

	/// <summary>
	/// Whether any of the player's bets of this race wins with these first three horses.
	/// </summary>
	public bool IsWinThisRace(int nFirst, int nSecond, int nThird)
	{
		int nHorseCount = RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
		EXOTIC_OE_DATA exoticOEData = GetExoticOEData(nFirst);
		EXOTIC_HL_DATA exoticHLData = GetExoticHLData(nHorseCount, nFirst);

		List<HorseRace_BettingInfo> bets = Singleton<GlobalData>.Inst._vecUserBettingInfo;
		for (int i = 0; i < bets.Count; ++i)
		{
			HorseRace_BettingInfo bet = bets[i];
			switch ((BETTING_TYPE)bet.nBettingType)
			{
			case BETTING_TYPE.WIN:
				if (bet.nHorse1 == nFirst) return true;
				break;
			case BETTING_TYPE.SHOW:
				// Show bets do not count in fields of five to seven horses.
				if (nHorseCount >= 5 && nHorseCount <= 7) break;
				if (bet.nHorse1 == nFirst || bet.nHorse1 == nSecond || bet.nHorse1 == nThird) return true;
				break;
			case BETTING_TYPE.QUINELLAPLACE:
				if ((bet.nHorse1 == nFirst && bet.nHorse2 == nSecond) || (bet.nHorse1 == nSecond && bet.nHorse2 == nFirst)) return true;
				break;
			case BETTING_TYPE.EXOTIC_OE:
				if (bet.nHorse1 == exoticOEData.exoticOENum) return true;
				break;
			case BETTING_TYPE.EXOTIC_HL:
				if (bet.nHorse1 == exoticHLData.exoticHLNum) return true;
				break;
			}
		}
		return false;
	}

	#endregion

	#region Sprites

	/// <summary>
	/// The number sprite of a horse.
	/// </summary>
	public string GetSkinBettingNum(int nHorseNo)
	{
		return "skin_betting_num_" + nHorseNo;
	}

	/// <summary>
	/// The sprite of a finishing place: places 1 to 3 take "gameroom_rank_num", the others
	/// "gameroom_result_neon" (the two kinds ResultRank names).
	/// </summary>
	public string GetMedalNum(int nRank)
	{
		if (nRank >= 1 && nRank <= 3)
		{
			return "gameroom_rank_num" + nRank;
		}
		return "gameroom_result_neon" + nRank;
	}

	#endregion

	#region Paddock

	private SimPaddockUISelect _paddockUISelect = null;
	private int _nPaddockTarget = 0;

	/// <summary>
	/// The horse the paddock camera follows (1-based lane, 0 for all). The horse's card shows it
	/// with its ranks in the field; while betting is open the quick betting panel takes it too.
	/// </summary>
	public void ChangePaddockTarget(int nTarget, SimPaddockUISelect paddockUISelect)
	{
		_nPaddockTarget = nTarget;
		_paddockUISelect = paddockUISelect;

		HorseRace_NewRaceInfo raceInfo = RaceInfo.GetCurrentMainRaceInfo();
		if (nTarget <= 0 || raceInfo == null)
		{
			return;
		}

		GlobalData data = Singleton<GlobalData>.Inst;
		GlobalData.Rank average = data._rankAverageRecord.Find(r => r.id == nTarget);
		GlobalData.Rank win = data._rankWWinRatio.Find(r => r.id == nTarget);
		GlobalData.Rank quinella = data._rankQWinRatio.Find(r => r.id == nTarget);
		paddockUISelect.horseJockeyInfo.SetHorseJockeyInfo(raceInfo.clRaceInfo, raceInfo.clHorseInfo[nTarget - 1], raceInfo.clJockeyInfo[nTarget - 1],
			raceInfo.clBestRecord[nTarget - 1], average.nRank, win.nRank, quinella.nRank, raceInfo.nRaceType, raceInfo.nRaceOrder, win.fValue, quinella.fValue,
			raceInfo.nRaceSeason, data._rankFrontRunnerPower.Find(r => r.id == nTarget).nRank, data._rankCloserRunnerPower.Find(r => r.id == nTarget).nRank);

		if (!IsPaddock())
		{
			return;
		}

		foreach (HorseRace_SIM_HorseInfo horseInfo in raceInfo.clHorseInfo)
		{
			if (horseInfo != null && horseInfo.nLaneNumber == nTarget)
			{
				paddockUISelect.SetQuickBettingHorseInfo(horseInfo);
				break;
			}
		}
	}

	public void NextPaddockTarget()
	{
		SimPaddockUISelect paddockUISelect = GetPaddockUISelect();
		if (paddockUISelect != null)
		{
			paddockUISelect.SelectNext();
		}
	}

	public void PrevPaddockTarget()
	{
		SimPaddockUISelect paddockUISelect = GetPaddockUISelect();
		if (paddockUISelect != null)
		{
			paddockUISelect.SelectPrev();
		}
	}

	private SimPaddockUISelect GetPaddockUISelect()
	{
		if (_paddockUISelect != null)
		{
			return _paddockUISelect;
		}

		if (RaceInfo.SimUI != null)
		{
			return RaceInfo.SimUI.paddockUI.paddockUISelect;
		}
		return null;
	}

	/// <summary>
	/// The paddock's intro camera is over: the paddock itself runs.
	/// </summary>
	public void ShowPaddockIntroEnd()
	{
		RaceInfo.RaceState = RACE_STATE.PADDOCK;
	}

	/// <summary>
	/// The paddock's frame (by channel) and background (by course) of the current race.
	/// </summary>
	public void ShowPaddockFrameBG()
	{
		if (RaceInfo.SimUI == null)
		{
			return;
		}

		RaceInfo.SimUI.paddockUI.ShowRaceFrame();
		RaceInfo.SimUI.paddockUI.ShowRaceBG();
	}

	#endregion

	#region Race scene screens

	/// <summary>
	/// A screen of the race course scene, found in the scene's hierarchy whether active or not.
	/// </summary>
	private T FindRaceSceneUI<T>() where T : Component
	{
		T ui = FindObjectOfType<T>();
		if (ui != null)
		{
			return ui;
		}

		if (RaceInfo.RaceTrackScene != null)
		{
			ui = RaceInfo.RaceTrackScene.transform.root.GetComponentInChildren<T>(true);
			if (ui != null)
			{
				return ui;
			}
		}

		if (RaceInfo.SimUI != null)
		{
			ui = RaceInfo.SimUI.transform.root.GetComponentInChildren<T>(true);
		}
		return ui;
	}

	private ResultWnd GetResultWnd()
	{
		if (RaceInfo.RaceTrackScene == null)
		{
			return null;
		}
		return RaceInfo.RaceTrackScene._resultWnd;
	}

	public void ShowResultBestWinner()
	{
		ResultWnd resultWnd = GetResultWnd();
		if (resultWnd != null)
		{
			resultWnd.ShowResultBestWinner();
		}
	}

	public void HideAllResult()
	{
		ResultWnd resultWnd = GetResultWnd();
		if (resultWnd != null)
		{
			resultWnd.HideAllResult();
		}
	}

	public void ShowRaceEnd(bool bShow, RACE_STATE type)
	{
		RaceEndUI raceEndUI = FindRaceSceneUI<RaceEndUI>();
		if (raceEndUI != null)
		{
			raceEndUI.ShowRaceEnd(bShow, type);
		}
	}

	/// <summary>
	/// The channel entry alarm, shown when the player first enters a race already running; the
	/// result screen takes it away.
	/// </summary>
	public void ShowRaceAlarm(bool bShow)
	{
		ChannelAlarm channelAlarm = FindRaceSceneUI<ChannelAlarm>();
		if (channelAlarm == null)
		{
			return;
		}

		channelAlarm.gameObject.SetActive(bShow);
		if (bShow)
		{
			channelAlarm.ShowChannelAlarm();
		}
	}

	/// <summary>
	/// The jackpot prize is shown after the result (GlobalRaceInfo) and taken away at the next
	/// paddock; GlobalData keeps whether it was shown. The jackpot window shows the win of my
	/// channel (as GlobalRaceInfo picks it): the race, the winning ticket and the pool paid.
	/// </summary>
	public void ShowJackpotInfo(bool bShow)
	{
		Singleton<GlobalData>.Inst._bJackpotWndWinShow = bShow;
		RaceMyJackpotInfoItem jackpotWnd = FindRaceSceneUI<RaceMyJackpotInfoItem>();
		if (jackpotWnd == null)
		{
			return;
		}

		jackpotWnd.gameObject.SetActive(bShow);
		if (bShow)
		{
			Cmd_HorseRace_User_JackpotPrizeInfo_Sig prizeInfo = Singleton<GlobalData>.Inst._jackpotPrizeInfo;
			int nChannelLevel = Singleton<GlobalData>.Inst.GetChannelLevel();
			HorseRace_User_JackpotPrizeInfo prize = nChannelLevel == 2 ? prizeInfo.clProJackpotUserInfo : nChannelLevel == 3 ? prizeInfo.clMasterJackpotUserInfo : prizeInfo.clAmateurJackpotUserInfo;
			HorseRace_JackpotUserInfo win = new HorseRace_JackpotUserInfo();
			win.nRaceOrder = prizeInfo.nRaceOrder;
			win.llRaceDate = RaceInfo.GetCurrentMainRaceInfo().llRaceDateTime;
			win.nLuckeyMinNumber = prize.nPrizeTicketNo;
			win.nLuckeyMaxNumber = prize.nPrizeTicketNo;
			win.llWinningMoney = prize.llPrizeMoney;
			jackpotWnd.SetInfo(0, RACEINFO_ITEMTYPE.TYPE_LIVE, win);
		}
	}

	/// <summary>
	/// The SNS share button for a won race.
	/// </summary>
	public void ShowSNSEventResult()
	{
		SNSEvent snsEvent = FindRaceSceneUI<SNSEvent>();
		if (snsEvent != null)
		{
			snsEvent.SetShowSNSButton(ENUM_SNSEVENT_CONTENT.SNSEVENT_RESULT_WIN);
		}
	}

	public void HideSNSEvent()
	{
		SNSEvent snsEvent = FindRaceSceneUI<SNSEvent>();
		if (snsEvent != null)
		{
			snsEvent.HideTween();
		}
	}

	#endregion

	#region Level after the race

	/// <summary>
	/// The player's level before and after a race's changes (ChangedUserInfoInRace), and whether the
	/// change is being shown (from the ceremony to the next paddock). No screen of the project draws
	/// it; the values are kept here.
	/// </summary>
	private int _nRankingLevelOld = 0;
	private int _nRankingLevelNew = 0;
	private bool _bShowRankingLevel = false;

	public void RankingLevel_Old(Cmd_HorseRace_EnterRaceCourse_Ans myInfo)
	{
		_nRankingLevelOld = myInfo.UserDetailInfo.nLevel;
	}

	public void RankingLevel_New(Cmd_HorseRace_ChangedUserInfoInRace_Sig changedInfo)
	{
		_nRankingLevelNew = changedInfo.nLevel;
	}

	public void RankingLevel_Show()
	{
		_bShowRankingLevel = true;
	}

	public void RankingLevel_Hide()
	{
		_bShowRankingLevel = false;
	}

	#endregion
}
