/*
 * Fills the race result panel each time its object is enabled. OnEnable reads the current race and
 * the race result from the Global and GlobalData singletons, and takes the betting result from
 * GlobalData when one was received. Otherwise it works out the odd/even and high/low winning
 * groups from the winner's lane. It then looks up each bet type's odds in the sync info arrays,
 * writes seven result rows (0 odd/even, 1 high/low, 2 win, 3-5 show places, 6 quinella) through
 * the SetResult helpers, and overlays void-bet refunds on those rows. Finishing order goes to
 * ResultRank, followed by the record time, total earnings, weather, water content and distance.
 */
using System;
using UnityEngine;

/// <summary>
/// 결과창(경주) 연출 클래스
/// </summary>
public class ResultRace : MonoBehaviour
{
    const int nItemCount = 7;

    const int _showBottomAnchor = 21;
    const int _showTopAnchor = -100;

    const int _aniHeight = 20;

    /// <summary>
    /// Receives the finishing order and gaps; SetRank writes into it on every fill, so it has to be
    /// assigned before the object is enabled.
    /// </summary>
    public ResultRank _resultRank;

    int _nScreenHeight = 720;
    int _nTitleHeight = 65;
    int _nResultHeight = 618;

	[SerializeField] protected UILabel _labelRaceRecord1;
	[SerializeField] protected UILabel _labelReceRecord2;

	public UILabel[]	_labelTicket;
	public UILabel[]	_labelOdds;
	public UILabel[]	_labelWinningG;

	public UISprite[] _spriteHorseIdxNumExoticOvsE;
	public UISprite[] _spriteHorseCollecExoticOvsE;
	public UISprite[] _spriteHorseIdxNumExoticHvsL;
	public UISprite[] _spriteHorseCollecExoticHvsL;
	public UISprite _spriteHorseIdxNumWin;
	public UISprite _spriteHorseCollecWin;
	public UISprite _spriteHorseIdxNumShow1;
	public UISprite _spriteHorseCollecShow1;
	public UISprite _spriteHorseIdxNumShow2;
	public UISprite _spriteHorseCollecShow2;
	public UISprite _spriteHorseIdxNumShow3;
	public UISprite _spriteHorseCollecShow3;
	public UISprite[] _horseIdxNumQuinella;
	public UISprite[] _horseCollecQuinella;


	public UILabel _labelExoticOvsE;
	public UILabel _labelExoticHvsL;

	public UILabel _labelTotalEarnMoney;

	[SerializeField]protected UILabel _labelRaceIdx;
	[SerializeField]protected UISprite _spriteWeather;
	[SerializeField]protected UISprite _spriteWaterContent1;
	[SerializeField]protected UISprite _spriteWaterContent2;
	[SerializeField]protected UISprite _spriteRaceLength1;
	[SerializeField]protected UISprite _spriteRaceLength2;
	[SerializeField]protected UISprite _spriteRaceLength3;
	[SerializeField]protected UISprite _spriteRaceLength4;

	[SerializeField]protected UISprite	_spriteBG_OddEven;
	[SerializeField]protected UISprite	_spriteBG_HighLow;

	long _llP1Ratio;     //P1 배당값
	long _llP2Ratio;     //P2 배당값
	long _llP3Ratio;     //P3 배당값

	/// <summary>
	/// Once AllHideResult sets this, any later AllHideResult call returns immediately.
	/// </summary>
	bool _bAni;

	public bool _bShow;
	public bool _bAllHide = false;

    /// <summary>
    /// Shows the odd/even background and hides the high/low one; these three methods keep at most
    /// one of the two backgrounds visible.
    /// </summary>
    public void ShowResultBGOddEven()
	{
		_spriteBG_OddEven.gameObject.SetActive(true);
		_spriteBG_HighLow.gameObject.SetActive(false);
	}

	public void ShowResultBGHighLow()
	{
		_spriteBG_OddEven.gameObject.SetActive(false);
		_spriteBG_HighLow.gameObject.SetActive(true);
	}

	public void HideResultBG()
	{
		_spriteBG_OddEven.gameObject.SetActive(false);
		_spriteBG_HighLow.gameObject.SetActive(false);
	}

	public void HideResult()
	{
		this.gameObject.SetActive(false);
	}
    public void ShowResult()
    {
		this.gameObject.SetActive(true);
    }

	/// <summary>
	/// Marks the panel for hiding: sets _bAllHide, leaves _bShow false and _bAni true whichever way
	/// _bShow was set, and does nothing while _bAni is already true.
	/// </summary>
	public void AllHideResult()
	{
		if (_bAni)
			return;
		
		_bAllHide = true;

		if(!_bShow)
		{
			_bShow = false;
			_bAni = true;
		}
        else
		{
			_bShow = false;
			_bAni = true;
		}
	}

	/// <summary>
	/// Runs each time the object becomes active; with no current main race, no grade list or no
	/// race result in GlobalData it returns early, leaving every widget as the previous fill left
	/// it.
	/// </summary>
	void OnEnable()
	{
		if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo() == null) 
		{
			return;
		}

		if (Singleton<GlobalData>.Inst.listGrade == null) 
		{
			return;
		}

		HorseRace_NewRaceInfo currentMainRaceInfo = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo();

		int nInit = 0 - _nScreenHeight;
		int nMax = nInit - _nResultHeight;

		Cmd_HorseRace_RaceResult_Sig clRaceResult = Singleton<GlobalData>.Inst._raceResult;
		if (clRaceResult == null) 
		{
			return;
		}
		int nRaceCount = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
		// Lane numbers are 1-based (every array lookup below subtracts 1), and WinnerHorseInfo[0]
		// holds the winner.
		int nFirstLane = clRaceResult.WinnerHorseInfo[0].nLaneNumber;

		// Fallback object, replaced by the received betting result when there is one; otherwise
		// only the total money and the two group numbers are filled here, so bet counts and
		// earnings keep the new object's values.
		Cmd_HorseRace_BettingResult_Sig clBettingResult = new Cmd_HorseRace_BettingResult_Sig();

		if (Singleton<GlobalData>.Inst._bReceiveBettingResult) 
			clBettingResult = Singleton<GlobalData>.Inst._bettingResult;
		else 
		{
			clBettingResult.llTotalMoney = clRaceResult.llTotalMoney;
			// Odd/even group: an odd winning lane gives 1 and an even one gives 2, so lane 5 gives
			// 1.
			if (nFirstLane % 2 != 0) 
				clBettingResult.ResultInfoOE.nHorseNo1 = 1;
			else 
				clBettingResult.ResultInfoOE.nHorseNo1 = 2;
			
			// High/low group by field size: nine horses split into three groups of three (lane 5
			// gives 2), eight into four groups of two (lane 7 gives 4); any other horse count
			// leaves the group as the new object holds it.
			if (nRaceCount == 9) 
			{
				if (nFirstLane <= 3) 
					clBettingResult.ResultInfoHL.nHorseNo1 = 1;
				else if (nFirstLane <= 6) 
					clBettingResult.ResultInfoHL.nHorseNo1 = 2;
				else 
					clBettingResult.ResultInfoHL.nHorseNo1 = 3;
			}
			else if (nRaceCount == 8) 
			{
				if (nFirstLane <= 2) 
					clBettingResult.ResultInfoHL.nHorseNo1 = 1;
				else if (nFirstLane <= 4) 
					clBettingResult.ResultInfoHL.nHorseNo1 = 2;
				else if (nFirstLane <= 6) 
					clBettingResult.ResultInfoHL.nHorseNo1 = 3;
				else if (nFirstLane <= 8) 
					clBettingResult.ResultInfoHL.nHorseNo1 = 4;
			}
		}

		// Race header as DK plus season and order, e.g. season 3, order 12 gives "DK3 - 12".
		_labelRaceIdx.text = string.Format("DK{0} - {1}", currentMainRaceInfo.nRaceSeason, currentMainRaceInfo.nRaceOrder);

		#region 배당 저장
		//홀짝
		clBettingResult.ResultInfoOE.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[clBettingResult.ResultInfoOE.nHorseNo1 - 1]);

		//고저
		clBettingResult.ResultInfoHL.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[clBettingResult.ResultInfoHL.nHorseNo1 - 1]);
		// In the tutorial the odd/even and high/low ratios are forced to 1.0 and 9.0 regardless of
		// the sync data.
		if (MonoSingleton<Global>.Inst.IsTutorial()) 
		{
			clBettingResult.ResultInfoOE.fDistributionRatio = 1.0f;
			clBettingResult.ResultInfoHL.fDistributionRatio = 9.0f;
		}

		//단승
		clBettingResult.ResultInfoW.nHorseNo1 = clRaceResult.WinnerHorseInfo[0].nLaneNumber;
		// Each odds lookup here and above overwrites the ratio even when a betting result was
		// received: the 1-based lane or group minus 1 indexes the sync info array, and GetRatio
		// turns that entry into the displayed ratio.
		clBettingResult.ResultInfoW.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_W_BetInfo[clBettingResult.ResultInfoW.nHorseNo1 - 1]);

		//연승
		clBettingResult.ResultInfoP1.nHorseNo1 = clRaceResult.WinnerHorseInfo[0].nLaneNumber;
		// The raw array entry is also kept in _llP1Ratio before conversion; second and third place
		// below do the same with _llP2Ratio and _llP3Ratio.
		_llP1Ratio = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[clBettingResult.ResultInfoP1.nHorseNo1 - 1];
		clBettingResult.ResultInfoP1.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[clBettingResult.ResultInfoP1.nHorseNo1 - 1]);

		clBettingResult.ResultInfoP2.nHorseNo1 = clRaceResult.WinnerHorseInfo[1].nLaneNumber;
		_llP2Ratio = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[clBettingResult.ResultInfoP2.nHorseNo1 - 1];
		clBettingResult.ResultInfoP2.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[clBettingResult.ResultInfoP2.nHorseNo1 - 1]);

		clBettingResult.ResultInfoP3.nHorseNo1 = clRaceResult.WinnerHorseInfo[2].nLaneNumber;
		_llP3Ratio = Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[clBettingResult.ResultInfoP3.nHorseNo1 - 1];
		clBettingResult.ResultInfoP3.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[clBettingResult.ResultInfoP3.nHorseNo1 - 1]);

		//복승
		clBettingResult.ResultInfoQ.nHorseNo1 = clRaceResult.WinnerHorseInfo[0].nLaneNumber;
		clBettingResult.ResultInfoQ.nHorseNo2 = clRaceResult.WinnerHorseInfo[1].nLaneNumber;

		// GetHorseIndex maps the zero-based lanes of first and second place to a single index into
		// array_9_8_Q_BetInfo.
		int horseIndex = MonoSingleton<Global>.Inst.GetHorseIndex(clBettingResult.ResultInfoQ.nHorseNo1 - 1, clBettingResult.ResultInfoQ.nHorseNo2 - 1);  
		clBettingResult.ResultInfoQ.fDistributionRatio = Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_9_8_Q_BetInfo[horseIndex]);
		#endregion

		#region 경마결과
		// Passes the first five finishers to ResultRank, skipping entries whose rank is 0;
		// WinnerHorseInfo must hold at least five entries.
		for (int i=0; i<5; ++i)
		{
			if (clRaceResult.WinnerHorseInfo[i].nRank != 0)
				SetRank(clRaceResult.WinnerHorseInfo[i].nRank, clRaceResult.WinnerHorseInfo[i].nLaneNumber, clRaceResult.WinnerHorseInfo[i].fDiffDist);
		}
		#endregion

		#region 홀짝결과
		// nTemp is the first lane of the winning group and nTempStartLane the highest lane
		// allowed; the loop below steps by 2 through five slots.
		int nTemp = nRaceCount;
		int nTempStartLane = 0;
		if (clBettingResult.ResultInfoOE.nHorseNo1 == 1) 
		{
			_labelExoticOvsE.text = "O";
			nTemp = 1;
			nTempStartLane = nRaceCount;
		}
		else
		{
			_labelExoticOvsE.text = "E";
			nTemp = 2;
			nTempStartLane = nRaceCount;
		}

		// Nine horses, odd: lanes 1,3,5,7,9 are all shown; eight horses, odd: 1,3,5,7 are shown
		// and slot 4 (lane 9) is hidden; even with nine horses: 2,4,6,8 are shown and lane 10 is
		// hidden.
		for (int i=0 ; i<5 ; ++i)
		{
			int nLane = nTemp + (2 * i);

			if (nLane > nTempStartLane)
			   _spriteHorseIdxNumExoticOvsE[i].gameObject.SetActive(false);
			else 
			{
				_spriteHorseIdxNumExoticOvsE[i].gameObject.SetActive(true);
                // _bCollection, indexed by lane minus 1, toggles the collection marker next to
                // each lane number.
                _spriteHorseCollecExoticOvsE[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[nLane - 1]);
				_spriteHorseIdxNumExoticOvsE[i].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nLane);;
			}
		}

		int nIdx = 0;
		// Row indexes 0 to 6 used here address the same positions in _labelTicket, _labelOdds and
		// _labelWinningG, so those arrays need seven entries in this order.
		SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoOE.llBetCount, clBettingResult.ResultInfoOE.fDistributionRatio , clBettingResult.ResultInfoOE.llEarnMoney);

		#endregion

		#region 고저결과
		// High/low sets a label A to D and the lane range nTemp..nTempStartLane: nine horses give
		// 1-3, 4-6, 7-9, and eight horses give 1-2, 3-4, 5-6, 7-8. For any other horse count both
		// values keep what the odd/even block set.
		if (nRaceCount == 9) 
		{
			if (clBettingResult.ResultInfoHL.nHorseNo1 == 1) 
			{
				_labelExoticHvsL.text = "A";
				nTemp = 1;
				nTempStartLane = 3;
			}
			else if (clBettingResult.ResultInfoHL.nHorseNo1 == 2) 
			{
				_labelExoticHvsL.text = "B";
				nTemp = 4;
				nTempStartLane = 6;
			}
			else if (clBettingResult.ResultInfoHL.nHorseNo1 == 3) 
			{
				_labelExoticHvsL.text = "C";
				nTemp = 7;
				nTempStartLane = 9;
			}
		}
		else if (nRaceCount == 8) 
		{
			if (clBettingResult.ResultInfoHL.nHorseNo1 == 1) 
			{
				_labelExoticHvsL.text = "A";
				nTemp = 1;
				nTempStartLane = 2;
			}
			else if (clBettingResult.ResultInfoHL.nHorseNo1 == 2) 
			{
				_labelExoticHvsL.text = "B";
				nTemp = 3;
				nTempStartLane = 4;
			}
			else if (clBettingResult.ResultInfoHL.nHorseNo1 == 3) 
			{
				_labelExoticHvsL.text = "C";
				nTemp = 5;
				nTempStartLane = 6;
			}
			else if (clBettingResult.ResultInfoHL.nHorseNo1 == 4) 
			{
				_labelExoticHvsL.text = "D";
				nTemp = 7;
				nTempStartLane = 8;
			}
		}

		// Three slots cover lanes nTemp, nTemp+1 and nTemp+2, and any slot past the bound is
		// hidden; e.g. eight horses, group B shows lanes 3 and 4 and hides slot 2 (lane 5).
		for (int i=0; i<3; ++i)
		{
			int nTempLane = nTemp + i;
			if (nTempLane > nTempStartLane)
				_spriteHorseIdxNumExoticHvsL[i].gameObject.SetActive(false);
			else 
			{
				_spriteHorseIdxNumExoticHvsL[i].gameObject.SetActive(true);
                _spriteHorseCollecExoticHvsL[i].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[nTempLane - 1]);
                _spriteHorseIdxNumExoticHvsL[i].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nTempLane);
			}
		}

		nIdx = 1;
		SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoHL.llBetCount, clBettingResult.ResultInfoHL.fDistributionRatio, clBettingResult.ResultInfoHL.llEarnMoney);

		#endregion

		#region 단승결과

		// The win row (2) shows only the winner's lane and its collection marker.
		_spriteHorseIdxNumWin.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(clBettingResult.ResultInfoW.nHorseNo1);
        _spriteHorseCollecWin.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[clBettingResult.ResultInfoW.nHorseNo1 - 1]);
		nIdx = 2;
		SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoW.llBetCount, clBettingResult.ResultInfoW.fDistributionRatio, clBettingResult.ResultInfoW.llEarnMoney);

		#endregion

		// True when any of the three show places has its flag set in clAddRatioInfo; it decides
		// how the show rows below are filled.
		bool bExistGradeAddRatio = false;

		if (clRaceResult.clAddRatioInfo.bExistWinP1)
			bExistGradeAddRatio = true;
		else if (clRaceResult.clAddRatioInfo.bExistWinP2)
			bExistGradeAddRatio = true;
		else if (clRaceResult.clAddRatioInfo.bExistWinP3)
			bExistGradeAddRatio = true;

		#region 연승 결과

		_spriteHorseIdxNumShow1.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(clBettingResult.ResultInfoP1.nHorseNo1);
        _spriteHorseCollecShow1.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[clBettingResult.ResultInfoP1.nHorseNo1 - 1]);
		nIdx = 3;

		// A show place whose own flag is set gets normal odds. If another place is flagged but
		// this one isn't, the odds column shows the Result_NoWinner text. With no flag anywhere,
		// SetResultShowTicketOddsWinningG prints normal odds too.
		if (bExistGradeAddRatio && clRaceResult.clAddRatioInfo.bExistWinP1) 
			SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoP1.llBetCount, clBettingResult.ResultInfoP1.fDistributionRatio, clBettingResult.ResultInfoP1.llEarnMoney);
		else 
			SetResultShowTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoP1.llBetCount, clBettingResult.ResultInfoP1.fDistributionRatio, clBettingResult.ResultInfoP1.llEarnMoney, bExistGradeAddRatio);
		

		_spriteHorseIdxNumShow2.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(clBettingResult.ResultInfoP2.nHorseNo1);
        _spriteHorseCollecShow2.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[clBettingResult.ResultInfoP2.nHorseNo1 - 1]);
		nIdx = 4;
		
		if (bExistGradeAddRatio && clRaceResult.clAddRatioInfo.bExistWinP2) 
			SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoP2.llBetCount, clBettingResult.ResultInfoP2.fDistributionRatio, clBettingResult.ResultInfoP2.llEarnMoney);
		else 
			SetResultShowTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoP2.llBetCount, clBettingResult.ResultInfoP2.fDistributionRatio, clBettingResult.ResultInfoP2.llEarnMoney, bExistGradeAddRatio);

		_spriteHorseIdxNumShow3.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(clBettingResult.ResultInfoP3.nHorseNo1);
        _spriteHorseCollecShow3.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[clBettingResult.ResultInfoP3.nHorseNo1 - 1]);
		nIdx = 5;

		if (bExistGradeAddRatio && clRaceResult.clAddRatioInfo.bExistWinP3) 
			SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoP3.llBetCount, clBettingResult.ResultInfoP3.fDistributionRatio, clBettingResult.ResultInfoP3.llEarnMoney);
		else 
			SetResultShowTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoP3.llBetCount, clBettingResult.ResultInfoP3.fDistributionRatio, clBettingResult.ResultInfoP3.llEarnMoney, bExistGradeAddRatio);
		#endregion

		#region 복승 결과
		// The quinella row (6) shows both the first- and second-place lanes, each with its
		// collection marker.
		_horseIdxNumQuinella[0].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(clBettingResult.ResultInfoQ.nHorseNo1);
		_horseIdxNumQuinella[1].spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(clBettingResult.ResultInfoQ.nHorseNo2);
        _horseCollecQuinella[0].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[clBettingResult.ResultInfoQ.nHorseNo1 - 1]);
        _horseCollecQuinella[1].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[clBettingResult.ResultInfoQ.nHorseNo2 - 1]);
		nIdx = 6;
		SetResultTicketOddsWinningG(nIdx, (long)clBettingResult.ResultInfoQ.llBetCount, clBettingResult.ResultInfoQ.fDistributionRatio, clBettingResult.ResultInfoQ.llEarnMoney);
		#endregion
		// Runs after all rows are filled, so refund text for voided bet types replaces the odds
		// and winnings just written.
		ShowVoidBettingRefund();

		SetLabelRaceInfo();

		SetTotalTm(clRaceResult.llTotalTm);

        //경주무효 환급금 계산
        long llTotalVoidRefundMoney = 0;
        // The refund total for voided bet types is added only when GlobalData flags a refund.
        if (Singleton<GlobalData>.Inst._bVoidBettingTypeRefund)
        {
			llTotalVoidRefundMoney = Singleton<GlobalData>.Inst._voidBettingTypeRefund.llTotalRefundMoney;
        }

		// Displayed total is earnings plus payback plus void refund; e.g. 5,000 + 1,000 + 500
		// displays "6,500 G".
		SetTotalEarnMoney(clBettingResult.llTotalEarnMoney + clBettingResult.llPaybackMoney + llTotalVoidRefundMoney);

		// The same sum is stored in GlobalData, and a GCoin update is then broadcast through
		// UpdateDelegate.
		Singleton<GlobalData>.Inst._llBettingResultMoney = clBettingResult.llTotalEarnMoney + clBettingResult.llPaybackMoney + llTotalVoidRefundMoney;
		MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.GCoin);

		SetWeather(currentMainRaceInfo.clRaceInfo.nWeather);
		// Water content is truncated to an integer before being split into two digit sprites.
		SetWaterContentRatio((int)currentMainRaceInfo.clRaceInfo.fWaterContentRatio);
		SetRaceLength(currentMainRaceInfo.clRaceInfo.nDistance);
		
        ShowResult();
	}

	/// <summary>
	/// Walks every refund entry and compares its betting type with GetBettingTypeIdx for each bet
	/// type; a match puts the Result_NoWinnerRefund text and the refund amount in that row. Show
	/// spans rows 3-5: the middle row gets the text and rows 3 and 5 are blanked. Entries of other
	/// types are ignored, and a repeated type overwrites the same row, so the last entry wins.
	/// </summary>
	public void ShowVoidBettingRefund()
	{
		if (Singleton<GlobalData>.Inst._bVoidBettingTypeRefund)
		{
			//베팅한 종목의 결과에 환급금이 있다면 표시
			for (int i = 0; i < Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo.Count; ++i)
			{
				if (Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].nBettingType == Singleton<GlobalData>.Inst.GetBettingTypeIdx(ENUM_BETTING_TYPE.BT_ODDEVEN))
					SetResultTicketOddsNoWinningInfo(0, MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinnerRefund"), Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].llRefundMoney);
				else if (Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].nBettingType == Singleton<GlobalData>.Inst.GetBettingTypeIdx(ENUM_BETTING_TYPE.BT_HIGHLOW))
					SetResultTicketOddsNoWinningInfo(1, MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinnerRefund"), Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].llRefundMoney);
				else if (Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].nBettingType == Singleton<GlobalData>.Inst.GetBettingTypeIdx(ENUM_BETTING_TYPE.BT_WIN))
					SetResultTicketOddsNoWinningInfo(2, MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinnerRefund"), Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].llRefundMoney);
				else if (Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].nBettingType == Singleton<GlobalData>.Inst.GetBettingTypeIdx(ENUM_BETTING_TYPE.BT_SHOW))
				{
					SetResultTicketOddsNoWinningInfo(3, string.Empty, 0, false);
					SetResultTicketOddsNoWinningInfo(4, MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinnerRefund"), Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].llRefundMoney);
					SetResultTicketOddsNoWinningInfo(5, string.Empty, 0, false);
				}
				else if (Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].nBettingType == Singleton<GlobalData>.Inst.GetBettingTypeIdx(ENUM_BETTING_TYPE.BT_QUINELLA))
					SetResultTicketOddsNoWinningInfo(6, MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinnerRefund"), Singleton<GlobalData>.Inst._voidBettingTypeRefund.vecRefundInfo[i].llRefundMoney);
			}
		}
	}

	/// <summary>
	/// Resets the odds label to right alignment at anchor offset 590 first, so a row earlier
	/// switched to the centered 650 layout reverts. With bShowWin, the odds column instead shows
	/// the centered Result_NoWinner text, while the ticket count and winnings still print.
	/// </summary>
	public void SetResultShowTicketOddsWinningG(int idx, long llBetCount, float Odds, long llEarnMoney, bool bShowWin)
	{
		_labelTicket[idx].text		= string.Format("{0:#,##0}", llBetCount);
		_labelOdds[idx].rightAnchor.absolute = 590;
		_labelOdds[idx].alignment = NGUIText.Alignment.Right;
		if(bShowWin)
		{
			_labelOdds[idx].rightAnchor.absolute = 650;
			_labelOdds[idx].alignment = NGUIText.Alignment.Center;
			_labelOdds[idx].text = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_NoWinner");
		}
		else
		{
			if(Odds.Equals(0f))
				_labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
			else
				_labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
		}
		// Thousands separators with a G suffix: 1234567 becomes "1,234,567 G" and zero prints "0
		// G".
		_labelWinningG[idx].text	= string.Format("{0:#,##0} G", llEarnMoney);
	}

	/// <summary>
	/// Same layout reset and formatting as the show variant, minus the no-winner branch; odds print
	/// with one decimal, e.g. 3 gives "x 3.0".
	/// </summary>
	public void SetResultTicketOddsWinningG(int idx, long llBetCount, float Odds, long llEarnMoney)
	{
		_labelTicket[idx].text		= string.Format("{0:#,##0}", llBetCount);
		_labelOdds[idx].rightAnchor.absolute = 590;
		_labelOdds[idx].alignment = NGUIText.Alignment.Right;

		if(Odds.Equals(0f))
			_labelOdds[idx].text = string.Format("x {0:0.0}", Odds);
		else
			_labelOdds[idx].text = string.Format("x {0:0.0}", Odds);

		_labelWinningG[idx].text	= string.Format("{0:#,##0} G", llEarnMoney);
	}

	/// <summary>
	/// With bShowWinningInfo, centers the odds column at 650 and writes the given text plus the
	/// amount; otherwise clears both labels but leaves the alignment, anchor and ticket count as
	/// they were.
	/// </summary>
	public void SetResultTicketOddsNoWinningInfo(int idx, string strWinningInfo, long llEarnMoney, bool bShowWinningInfo = true)
	{
		if(bShowWinningInfo)
		{
			_labelOdds[idx].rightAnchor.absolute = 650;
			_labelOdds[idx].alignment = NGUIText.Alignment.Center;
			_labelOdds[idx].text		= strWinningInfo;
			_labelWinningG[idx].text	= string.Format("{0:#,##0} G", llEarnMoney);
		}
		else
		{
			_labelOdds[idx].text = string.Empty;
			_labelWinningG[idx].text = string.Empty;
		}
	}

	/// <summary>
	/// Record time is in milliseconds: 83456 gives 83 s, shown as "01 : 23.", and hundredths
	/// (83456/10)%100 = 45, shown as "45"; thousandths are truncated, not rounded.
	/// </summary>
	public void SetTotalTm(long llTotalTm)
	{
		//소수점 2자리 사용을 위한 로직
		long lltotalSec = llTotalTm / 1000;

		//이하 총 시간을 묶음(ms)단위까지 보여줌
		int min = (int)(lltotalSec / 60); //분
		int sec = (int)(lltotalSec % 60); //초

		int temp = (int)(llTotalTm/10 % 100); //1,000,000 / 10000 단위까지 표시 합니다.(소수 2자리)

		_labelRaceRecord1.text = string.Format("{0:00} : {1:00}.", min, sec);
		_labelReceRecord2.text = string.Format("{0:00}", temp);
	}

	public void SetTotalEarnMoney(long llTotalEarnMoney)
	{
		string strTotalEarnMoney = string.Format("{0:#,##0} G", llTotalEarnMoney);
		_labelTotalEarnMoney.text = strTotalEarnMoney;
	}

	/// <summary>
	/// Ranks are 1-based: rank r fills rank slot r-1, and from rank 2 on its gap fills diff slot
	/// r-2, because first place has no gap; rank 2's gap lands in slot 0.
	/// </summary>
	public void SetRank(int nRank, int nLaneNum, float fDiffDist)
	{
		_resultRank.SetRankNum(nRank - 1, nLaneNum);
		if(nRank >1)
			_resultRank.SetDiff(nRank - 2, fDiffDist);
	}

	void SetLabelRaceInfo()
	{
		// Reads the viewed race rather than the main race used elsewhere: converts its
		// Unix-seconds timestamp to a DateTime, then picks localized order text for orders 1-3 or
		// formats the RaceInfo_RaceOver4 template with the order number.
		DateTime date = Global.DateTimeFromUnixTimestampSeconds(MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().llRaceDateTime);
		string localizeKey = string.Empty;

		if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().nRaceOrder == (int)RaceOrder.eRaceOrder_1)
		{
			localizeKey = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Race1st");
		}
		else if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().nRaceOrder == (int)RaceOrder.eRaceOrder_2)
		{
			localizeKey = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Race2nd");
		}
		else if (MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().nRaceOrder == (int)RaceOrder.eRaceOrder_3)
		{
			localizeKey = MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_Race3rd");
		}
		else
		{
			localizeKey = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("RaceInfo_RaceOver4"), MonoSingleton<Global>.Inst.RaceInfo.GetCurrentViewRaceInfo().nRaceOrder);
		}
	}

	/// <summary>
	/// Maps the four weather values to icon names, and any other value keeps the previous sprite;
	/// MakePixelPerfect then resizes the sprite to its native size.
	/// </summary>
	void SetWeather(int nWeather)
	{
		if (nWeather == (int)WEATHER.SUN)  
			_spriteWeather.spriteName = "icon_w_sun";
		else if (nWeather == (int)WEATHER.CLOUD) 
			_spriteWeather.spriteName = "icon_w_cloud";
		else if (nWeather == (int)WEATHER.RAIN) 
			_spriteWeather.spriteName = "icon_w_rain";
		else if (nWeather == (int)WEATHER.MONSOON) 
			_spriteWeather.spriteName = "icon_w_rain2";

		_spriteWeather.MakePixelPerfect();
	}

	/// <summary>
	/// Splits the ratio into tens and units digit sprites: 37 gives info_text_3 and info_text_7,
	/// and values of 100 or more give a tens value above 9.
	/// </summary>
	void SetWaterContentRatio(int nRatio)
	{
		int f = nRatio / 10;
		int b = nRatio % 10;

		_spriteWaterContent1.spriteName = "info_text_"+f.ToString();
		_spriteWaterContent2.spriteName = "info_text_"+b.ToString();
	}

	/// <summary>
	/// Splits the distance into four digit sprites: 1800 gives 1, 8, 0, 0 and 950 gives 0, 9, 5, 0.
	/// </summary>
	void SetRaceLength(int nDistance)
	{
		int a = nDistance / 1000;
		int b = nDistance % 1000 / 100;
		int c = nDistance % 100 / 10;
		int d = nDistance % 10;

		_spriteRaceLength1.spriteName = "info_text_"+a.ToString();
		_spriteRaceLength2.spriteName = "info_text_"+b.ToString();
		_spriteRaceLength3.spriteName = "info_text_"+c.ToString();
		_spriteRaceLength4.spriteName = "info_text_"+d.ToString();
	}
}
