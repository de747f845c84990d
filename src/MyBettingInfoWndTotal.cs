/*
 * Fills the totals tab for the current top three horses. It covers odd/even, high/low, win, three
 * show places and quinella. For each kind it shows the synced odds, the lane number sprites with
 * their collection marks, and how many of the user's tickets match. UpdateChangeHorseRank first
 * sums the ticket counts per kind in one pass, then writes each block of widgets. Horse and group
 * numbers are 1-based and are reduced by one to index the sync arrays and _bCollection.
 */
using UnityEngine;

public class MyBettingInfoWndTotal : MonoBehaviour
{
	[SerializeField] UILabel _labelExoticOETag;
	[SerializeField] UILabel _labelExoticHLTag;

	/// <summary>
	/// Odd/even, high/low and quinella hold arrays of lane slots. Win and each show place use a
	/// single lane sprite.
	/// </summary>
	[SerializeField] UISprite[] _spriteExoticOELaneNum;
	[SerializeField] UISprite[] _spriteExoticOELaneNumCollection;
	[SerializeField] UILabel[] _labelExoticOEOdds;
	[SerializeField] UILabel _labelExoticOETicketCount;
	[SerializeField]GameObject _goExoticOECurRankNormal;
	[SerializeField]GameObject _goExoticOECurRankON;

	[SerializeField] UISprite[] _spriteExoticHLLaneNum;
	[SerializeField] UISprite[] _spriteExoticHLLaneNumCollection;
	[SerializeField] UILabel[] _labelExoticHLOdds;
	[SerializeField] UILabel _labelExoticHLTicketCount;
	[SerializeField]GameObject _goExoticHLCurRankNormal;
	[SerializeField]GameObject _goExoticHLCurRankON;

	[SerializeField] UISprite _spriteWinLaneNum;
	[SerializeField] UISprite _spriteWinLaneNumCollection;
	[SerializeField] UILabel[] _labelWinOdds;
	[SerializeField] UILabel _labelWinTicketCount;
	[SerializeField]GameObject _goWinCurRankNormal;
	[SerializeField]GameObject _goWinCurRankON;

	[SerializeField] UISprite _spriteShow1LaneNum;
	[SerializeField] UISprite _spriteShow1LaneNumCollection;
	[SerializeField] UILabel[] _labelShow1Odds;
	[SerializeField] UILabel _labelShow1TicketCount;
	[SerializeField]GameObject _goShow1CurRankNormal;
	[SerializeField]GameObject _goShow1CurRankON;

	[SerializeField] UISprite _spriteShow2LaneNum;
	[SerializeField] UISprite _spriteShow2LaneNumCollection;
	[SerializeField] UILabel[] _labelShow2Odds;
	[SerializeField] UILabel _labelShow2TicketCount;
	[SerializeField]GameObject _goShow2CurRankNormal;
	[SerializeField]GameObject _goShow2CurRankON;

	[SerializeField] UISprite _spriteShow3LaneNum;
	[SerializeField] UISprite _spriteShow3LaneNumCollection;
	[SerializeField] UILabel[] _labelShow3Odds;
	[SerializeField] UILabel _labelShow3TicketCount;
	[SerializeField]GameObject _goShow3CurRankNoraml;
	[SerializeField]GameObject _goShow3CurRankON;

	[SerializeField] UISprite[] _spriteQuinellaLaneNum;
	[SerializeField] UISprite[] _spriteQuinellaLaneNumCollection;
	[SerializeField] UILabel[] _labelQuinellaOdds;
	[SerializeField] UILabel _labelQuinellaTicketCount;
	[SerializeField]GameObject _goQuinellaCurRankNormal;
	[SerializeField]GameObject _goQuinellaCurRankON;

	public void OnEnable()
	{
		if (Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null)
		{
			UpdateChangeHorseRank();
			return;
		}

		UpdateChangeHorseRank();
	}

	public void UpdateChangeHorseRank()
	{
		// Without a race border there are no grades to read, so the display keeps whatever it last
		// showed.
		if( Global.Inst.RaceInfo.RaceBorder == null )
			return;
		
		UpdateChangeHorseRank(Global.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(1), Global.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(2), Global.Inst.RaceInfo.RaceBorder.GetHorseIDByGrade(3));
	}

	public void UpdateChangeHorseRank(int nWinNum, int nSecondNum, int nThirdNum)
	{
		if( !gameObject.activeSelf )
			return;

		// Both the main race info and the sync info are needed below, for the horse count and for
		// every odds array.
		if ( Global.Inst.RaceInfo.GetCurrentMainRaceInfo() == null )
		{
			return;
		}

		if ( Singleton<GlobalData>.Inst._raceSyncInfo == null )
		{
			return;
		}

		// The horse count sets the high/low grouping and the last lane the odd/even list can show.
		int nHorseCount = Global.Inst.RaceInfo.GetCurrentMainRaceInfo().nHorseCount;
		EXOTIC_OE_DATA exoticOEData = Global.Inst.GetExoticOEData(nWinNum);
		EXOTIC_HL_DATA exoticHLData = Global.Inst.GetExoticHLData(nHorseCount, nWinNum);
 		
		// Ticket counts are summed as long, matching llBetCount.
		long llBetCountExoticOE = 0;
		long llBetCountExoticHL = 0;

		long llBetCountWin = 0;
		long llBetCountShow1 = 0;
		long llBetCountShow2 = 0;
		long llBetCountShow3 = 0;
		long llBetCountQuinellaPlace = 0;
		
		// One pass over all user bets. Each bet adds its llBetCount to at most one total, chosen
		// by its type and horse numbers.
		for ( int i = 0 ; i < Singleton<GlobalData>.Inst._vecUserBettingInfo.Count ; ++i )
		{
			HorseRace_BettingInfo bettingInfo = Singleton<GlobalData>.Inst._vecUserBettingInfo[i];
			
			// Odd/even and high/low bets count only when their chosen group in nHorse1 equals the
			// group derived from the winning horse.
			if ( bettingInfo.nBettingType == (int)BETTING_TYPE.EXOTIC_OE )
			{
				if( bettingInfo.nHorse1 == exoticOEData.exoticOENum )
				{
					llBetCountExoticOE += bettingInfo.llBetCount;
				}
			}
			else if ( bettingInfo.nBettingType == (int)BETTING_TYPE.EXOTIC_HL )
			{
				if ( bettingInfo.nHorse1 == exoticHLData.exoticHLNum )
				{
					llBetCountExoticHL += bettingInfo.llBetCount;
				}
			}
			else if ( bettingInfo.nBettingType == (int)BETTING_TYPE.WIN )
			{
				if ( bettingInfo.nHorse1 == nWinNum)
				{
					llBetCountWin += bettingInfo.llBetCount;
				}
			}
			else if ( bettingInfo.nBettingType == (int)BETTING_TYPE.SHOW )
			{
				// With 5 to 7 horses, show bets are skipped entirely. All three show totals then
				// stay 0 and their blocks show the normal state.
				if ( nHorseCount >= 5 && 
					 nHorseCount <= 7 )		continue;

				// The else-if chain puts a bet on the first place it matches, checking winner,
				// then second, then third.
				if ( bettingInfo.nHorse1 == nWinNum)
					llBetCountShow1 += bettingInfo.llBetCount;
				else if ( bettingInfo.nHorse1 == nSecondNum)
					llBetCountShow2 += bettingInfo.llBetCount;
				else if ( bettingInfo.nHorse1 == nThirdNum)
					llBetCountShow3 += bettingInfo.llBetCount;
			}
			else if ( bettingInfo.nBettingType == (int)BETTING_TYPE.QUINELLAPLACE )
			{
				// Matches the top two in either order. For example, with winner 4 and second 7,
				// bets on 4-7 and on 7-4 both count.
				if (  ( bettingInfo.nHorse1 == nWinNum && bettingInfo.nHorse2 == nSecondNum ) || 
					  ( bettingInfo.nHorse1 == nSecondNum && bettingInfo.nHorse2 == nWinNum ) )
				{
					llBetCountQuinellaPlace += bettingInfo.llBetCount;
				}
			}
		}
		
		////////////////////////////////////////////////////////////////
		// 유저 티켓 구매 수
		_labelExoticOETag.text		= exoticOEData.exoticOETag.ToString();
		// Group numbers start at 1, so group n reads array_OddEven[n-1].
		float fExoticOEOdds			= Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_OddEven[exoticOEData.exoticOENum-1]);
		SetLabelOdds( _labelExoticOEOdds, fExoticOEOdds);
		SetOnAndTicketCount(_goExoticOECurRankON, _goExoticOECurRankNormal, _labelExoticOETicketCount, llBetCountExoticOE);
		int nNumExoticOE = exoticOEData.exoticOENum;
		int nLaneExoticOE = nHorseCount;
		// Lanes in the odd/even group step by two from the group number. For example, with group 1
		// and 7 horses, slots 0 to 3 show 1, 3, 5 and 7, and any further slot is hidden.
		for(int i = 0 ; i < _spriteExoticOELaneNum.Length ; ++i)
		{
			int nExoticOENumCount = nNumExoticOE + i *2;
			if ( nExoticOENumCount <= nLaneExoticOE )
			{
				_spriteExoticOELaneNum[i].gameObject.SetActive(true);
				_spriteExoticOELaneNum[i].spriteName = Global.Inst.GetSkinBettingNum(nExoticOENumCount);
				_spriteExoticOELaneNumCollection[i].gameObject.SetActive( Global.Inst.RaceInfo._bCollection[(nExoticOENumCount)-1] );
			}
			else
			{
				_spriteExoticOELaneNum[i].gameObject.SetActive(false);
			}
		}

		_labelExoticHLTag.text		= exoticHLData.exoticHLChar.ToString();
		float fExoticHLOdds			= Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_HighLow[exoticHLData.exoticHLNum-1]);
		SetLabelOdds( _labelExoticHLOdds, fExoticHLOdds);
		SetOnAndTicketCount(_goExoticHLCurRankON, _goExoticHLCurRankNormal, _labelExoticHLTicketCount, llBetCountExoticHL);
		// High/low group g covers lanes (g-1)*unit+1 to g*unit. For example, group 2 with a unit
		// of 4 gives lanes 5 to 8, one per slot, and slots beyond the range are hidden.
		int nNumExoticHL = (exoticHLData.exoticHLNum-1) * exoticHLData.exoticHLUnitNum + 1;
		int nLaneExoticHL = exoticHLData.exoticHLNum * exoticHLData.exoticHLUnitNum;
		for(int i = 0 ; i < _spriteExoticHLLaneNum.Length ; ++i)
		{
			int nExoticHLNumCount = nNumExoticHL + i;
			if ( nExoticHLNumCount <= nLaneExoticHL )
			{
				_spriteExoticHLLaneNum[i].gameObject.SetActive(true);
				_spriteExoticHLLaneNum[i].spriteName = Global.Inst.GetSkinBettingNum(nExoticHLNumCount);
				_spriteExoticHLLaneNumCollection[i].gameObject.SetActive( Global.Inst.RaceInfo._bCollection[(nExoticHLNumCount)-1] );
			}
			else
			{
				_spriteExoticHLLaneNum[i].gameObject.SetActive(false);
			}
		}
		
		// Win odds come from the W array at the winner's 0-based index.
		float fWinOdds					= Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_W_BetInfo[nWinNum-1]);
		SetLabelOdds(_labelWinOdds, fWinOdds);
		_spriteWinLaneNum.spriteName	= Global.Inst.GetSkinBettingNum(nWinNum);
		_spriteWinLaneNumCollection.gameObject.SetActive ( Global.Inst.RaceInfo._bCollection[nWinNum-1] );
		SetOnAndTicketCount(_goWinCurRankON, _goWinCurRankNormal, _labelWinTicketCount, llBetCountWin);
		
		// All three show blocks read the P array, each indexed by the horse currently in that
		// place.
		float fShow1Odds				= Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[nWinNum-1]);
		SetLabelOdds(_labelShow1Odds, fShow1Odds);
		_spriteShow1LaneNum.spriteName	= Global.Inst.GetSkinBettingNum(nWinNum);
		_spriteShow1LaneNumCollection.gameObject.SetActive ( Global.Inst.RaceInfo._bCollection[nWinNum-1] );
		SetOnAndTicketCount(_goShow1CurRankON, _goShow1CurRankNormal, _labelShow1TicketCount, llBetCountShow1);
		
		float fShow2Odds				= Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[nSecondNum-1]);
		SetLabelOdds(_labelShow2Odds, fShow2Odds);
		_spriteShow2LaneNum.spriteName	= Global.Inst.GetSkinBettingNum(nSecondNum);
		_spriteShow2LaneNumCollection.gameObject.SetActive ( Global.Inst.RaceInfo._bCollection[nSecondNum-1] );
		SetOnAndTicketCount(_goShow2CurRankON, _goShow2CurRankNormal, _labelShow2TicketCount, llBetCountShow2);
		
		float fShow3Odds				= Singleton<GlobalData>.Inst.GetRatio(Singleton<GlobalData>.Inst._raceSyncInfo.array_P_BetInfo[nThirdNum-1]);
		SetLabelOdds(_labelShow3Odds, fShow3Odds);
		_spriteShow3LaneNum.spriteName	= Global.Inst.GetSkinBettingNum(nThirdNum);
		_spriteShow3LaneNumCollection.gameObject.SetActive ( Global.Inst.RaceInfo._bCollection[nThirdNum-1] );
		SetOnAndTicketCount(_goShow3CurRankON, _goShow3CurRankNoraml, _labelShow3TicketCount, llBetCountShow3);
		
		// GetHorseIndex turns the 0-based winner and second pair into an index into the quinella
		// odds array.
		int nIndex						= Global.Inst.GetHorseIndex(nWinNum-1, nSecondNum-1);
		float fQuinellaOdds				= Singleton<GlobalData>.Inst.GetRatio( Singleton<GlobalData>.Inst._raceSyncInfo.array_9_8_Q_BetInfo[nIndex]);
		SetLabelOdds(_labelQuinellaOdds, fQuinellaOdds);
		SetOnAndTicketCount(_goQuinellaCurRankON, _goQuinellaCurRankNormal, _labelQuinellaTicketCount, llBetCountQuinellaPlace);
		if ( _spriteQuinellaLaneNum.Length != 2 )
		{
			Debug.LogError("MyBettingInfoWndTotal::UpdateChangeHorseRank() - _spriteQuinellaLaneNum is not 2!!");
		}
		// Slot 0 shows the winner and slot 1 the second horse, matching the pair used for the
		// odds.
		_spriteQuinellaLaneNum[0].spriteName = Global.Inst.GetSkinBettingNum(nWinNum);
		_spriteQuinellaLaneNumCollection[0].gameObject.SetActive ( Global.Inst.RaceInfo._bCollection[nWinNum-1] );

		_spriteQuinellaLaneNum[1].spriteName = Global.Inst.GetSkinBettingNum(nSecondNum);
		_spriteQuinellaLaneNumCollection[1].gameObject.SetActive ( Global.Inst.RaceInfo._bCollection[nSecondNum-1] );
	}

	/// <summary>
	/// Writes the same odds text to every label, with one decimal place and a thousands separator.
	/// Under a culture with comma grouping, 1234.56 becomes "x 1,234.6".
	/// </summary>
	private void SetLabelOdds(UILabel[] label, float fOdds)
	{		
		for (int i = 0 ; i < label.Length ; ++i)
		{
			label[i].text = string.Format("x {0:#,##0.0}", fOdds);
		}
	}

	/// <summary>
	/// A zero count shows the normal object and hides the ON object, and any other count does the
	/// reverse. The count is written with grouping, so 12345 appears as "12,345".
	/// </summary>
	private void SetOnAndTicketCount(GameObject goOn, GameObject goNormal, UILabel labelTicketCount, long llTicketCount)
	{
		bool bType					= (llTicketCount == 0) ? false : true;
		goOn.SetActive( bType );
		goNormal.SetActive ( !bType );
		labelTicketCount.text		= string.Format("{0:#,##0}", llTicketCount );
	}
}
