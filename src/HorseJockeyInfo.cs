/*
 * Fills a horse and jockey detail panel. It shows the name, running style, lane, last five ranks,
 * race conditions, cup title and a five-axis radar chart, and it handles the panel's tabs, help
 * slide, quick betting and paddock navigation. The caller passes data into the long
 * SetHorseJockeyInfo overload, which caches everything in fields and then calls the parameterless
 * overload; that overload can be re-run to redraw from the cache. OnEnable and OnDisable toggle
 * objects on LobbyRaceInfo so that view changes while the panel is shown.
 */
using UnityEngine;
using XDR;

public class HorseJockeyInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel _labelHorseName;
	[SerializeField]
	private UILabel _labelHorseStyle;

	[SerializeField]
	private UISprite _spriteHorseLaneNum;
	[SerializeField]
	private UISprite _spriteHorseCollec;
	[SerializeField]
	private UISprite[] _spriteLast5MatchRank;

	[SerializeField]
	private UILabel _labelCupName;
	[SerializeField]
	private UILabel _labelGrandPrix;
	[SerializeField]
	private Trophy _trophy;
	[SerializeField]
	private RaceInfoLabel _raceInfo1;
	[SerializeField]
	private RaceInfoLabel _raceInfo2;
	[SerializeField]
	private QuickBetting _quickBetting;
	[SerializeField]
	private RadarPolygon _radarPolygon;
	[SerializeField]
	private UISprite QuinellaMedal;
	[SerializeField]
	private UISprite WinMedal;
	[SerializeField]
	private UISprite CloserMedal;

	[SerializeField]
	private UISprite ConditionState;
	[SerializeField]
	private UISprite FrontMedal;

	[SerializeField]
	private GameObject _goRaceInfoHelp;
	[SerializeField]
	private TweenPosition _tweenPos;
	[SerializeField]
	private GameObject[] _goTabRaceInfo;
	[SerializeField]
	private GameObject _contents;
	[SerializeField]
	private GameObject _btnClose;

	[SerializeField]
	private UISprite[] _spriteCollect;	// 컬렉션 이미지

	[SerializeField]
	private GameObject _goBottomContents;
	private HorseRace_SIM_RaceInfo _raceInfo;
	private HorseRace_SIM_HorseInfo _horseInfo;
	private HorseRace_SIM_JockeyInfo _jockeyInfo;
	private HorseRace_SIM_RaceBestRecord _recordInfo;

	private int _nRaceType;
	private int _nRaceOrder;
	private int _nRaceSeason;
	private int _nAvgRecRank;
	private int _nWWinRatioRank;
	private int _nQWinRatioRank;
	private int _nFrontRunnerPowerRank;
	private int _nCloserRunnerPowerRank;

	private int _nHorseIdx;

	private float _fWWinRatio;
	private float _fQWinRatio;

	private bool _bShowQuickBetting	= false;

	/// <summary>
	/// Reopening always lands on the first tab. In the paddock the close button is hidden and the
	/// bottom contents are shown.
	/// </summary>
	void OnEnable()
	{
		_goTabRaceInfo[0].SetActive(true);
		_goTabRaceInfo[1].SetActive(false);

		bool bPaddock = MonoSingleton<Global>.Inst.IsPaddock();

		_btnClose.SetActive(!bPaddock);

		_goBottomContents.SetActive(MonoSingleton<Global>.Inst.IsPaddock());
		
		LobbyRaceInfo Info = FindObjectOfType<LobbyRaceInfo>();
		if (null != Info)
		{
			Info._showObjectWhenHorseJockeyInfoShow.SetActive(true);
			Info._hideObjectWhenHorseJockeyInfoShow.SetActive(false);
		}
	}

	void OnDisable()
	{
		LobbyRaceInfo Info = FindObjectOfType<LobbyRaceInfo>();
		if (null != Info)
		{
			Info._showObjectWhenHorseJockeyInfoShow.SetActive(false);
			Info._hideObjectWhenHorseJockeyInfoShow.SetActive(true);
		}

		// On close, the simulation's betting-info window is shown again.
		SimUI ui = FindObjectOfType<SimUI>();
		if( ui != null )
		ui.raceUI.simMyBettingInfoWnd.ShowMyBettingInfoWnd( true );
	}

    public void ShowCollectionImg()
    {
        // All collection marks are hidden first, so slots beyond the current race's horse count
        // stay off.
        for (int i = 0; i < _spriteCollect.Length; ++i)
        {
            _spriteCollect[i].gameObject.SetActive(false);
        }

        HorseRace_NewRaceInfo race = MonoSingleton<Global>.Inst.RaceInfo.GetCurrentMainRaceInfo();
        {
            if (race != null)
            {
                // Slot i follows horse i of the current main race. The sprite array must hold at
                // least nHorseCount entries.
                for (int i = 0; i < race.nHorseCount; ++i)
                {
                    _spriteCollect[i].gameObject.SetActive(Singleton<Collection.CollectionItemManager>.Inst.IsCollectionItem(race.clHorseInfo[i].nHorseSeq));
                }
            }
        }
    }

	public void OnClose()
	{
		this.gameObject.SetActive(false);
		MonoSingleton<Global>.Inst.ShowRaceInfo(false, false);
	}

	public void SetHorseJockeyInfo(HorseRace_SIM_RaceInfo raceInfo, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord recordInfo,
		int nAvgRecRank, int nWWinRatioRank, int nQWinRatioRank, int nRaceType, int nRaceOrder, float fWWinRatio, float fQWinRatio, int nRaceSeason, int nFrontRunnerPowerRank, int nCloserRunnerPowerRank)
	{
		_raceInfo = raceInfo;
		_horseInfo = horseInfo;
		_jockeyInfo = jockeyInfo;
		_recordInfo = recordInfo;
		_nAvgRecRank = nAvgRecRank;
		_nWWinRatioRank = nWWinRatioRank;
		_nQWinRatioRank = nQWinRatioRank;
		_nFrontRunnerPowerRank = nFrontRunnerPowerRank;
		_nCloserRunnerPowerRank	= nCloserRunnerPowerRank;
		_nRaceOrder = nRaceOrder;
		_nRaceSeason = nRaceSeason;
		_nRaceType = nRaceType;
		// The lane number is used as the horse index. The collection lookup below treats lanes as
		// 1-based, so lane 1 maps to index 0.
		_nHorseIdx = horseInfo.nLaneNumber;
		_fWWinRatio = fWWinRatio;
		_fQWinRatio = fQWinRatio;

		SetHorseJockeyInfo();
	}

	public void SetHorseJockeyInfo()
	{
		HorseRace_SIM_RaceInfo raceInfo = _raceInfo;
		HorseRace_SIM_HorseInfo horseInfo = _horseInfo;
		HorseRace_SIM_JockeyInfo jockeyInfo = _jockeyInfo;

		_labelHorseName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());

		SetHorseRunningStyle(horseInfo.nStyle);

		_spriteHorseLaneNum.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(horseInfo.nLaneNumber);

		string szHorseName = "gameroom_rank_num" + horseInfo.nLaneNumber;		

		_spriteHorseCollec.gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[horseInfo.nLaneNumber - 1]);

		long nRecord = (long)(horseInfo.fLast5GameAveRecord * 1000);
		int nMinute = (int)(nRecord / 1000) / 60;
		int nSec = (int)(nRecord / 1000) % 60;
		int nMilSec = (int)(nRecord / 100 % 10);

		string szHorseRecord = string.Format( "{0:00} : {1:00}.", nMinute, nSec);
		string szMilSec = string.Format( "{0:00}", nMilSec);

		bool bChange = false;
		// Up to five past ranks are shown from left to right. The first zero entry ends the
		// sequence, and later slots stay hidden even if they hold values.
		for (int i = 0; i < 5; ++i)
		{
			_spriteLast5MatchRank[i].gameObject.SetActive(false);

			if (!bChange)
			{
				if (horseInfo.szLast5Record[i] == 0)
				{
					bChange = true;
				}

				else
				{
					_spriteLast5MatchRank[i].gameObject.SetActive(true);

                    // Each entry is a digit character, and subtracting 48 turns it into its
                    // number. For example, '3' becomes rank 3, which picks a medal sprite.
                    int nRank = ((int)horseInfo.szLast5Record[i] - 48);

					string szLast5RecordName = MonoSingleton<Global>.Inst.GetMedalNum( nRank );

					_spriteLast5MatchRank[i].spriteName = szLast5RecordName;

					_spriteLast5MatchRank[i].MakePixelPerfect();
				}
			}
		}

		string szAvgMedal		= MonoSingleton<Global>.Inst.GetMedalNum( _nAvgRecRank );
		string szWWinMedal		= MonoSingleton<Global>.Inst.GetMedalNum( _nWWinRatioRank );
		string szQWinMedal		= MonoSingleton<Global>.Inst.GetMedalNum( _nQWinRatioRank );

		_raceInfo1.SetRaceOrder( _nRaceOrder, _nRaceSeason );
		_raceInfo1.SetWeather(raceInfo.nWeather);
		_raceInfo1.SetWaterContentRatio((int)raceInfo.fWaterContentRatio);
		_raceInfo1.SetRaceLength(raceInfo.nDistance);

		_raceInfo2.SetRaceOrder( _nRaceOrder, _nRaceSeason );
		_raceInfo2.SetWeather(raceInfo.nWeather);
		_raceInfo2.SetWaterContentRatio((int)raceInfo.fWaterContentRatio);
		_raceInfo2.SetRaceLength(raceInfo.nDistance);

		SetCupType(_nRaceType);
		_trophy.SetCupType(_nRaceType);

		// Axes in order: top-two finish rate, win rate, front-runner power, condition, and closer
		// power. Each axis value is a bracket position divided by _fMaxValue.
		float[] fRadarChartValue = new float[5];
		int n = 0;
		// Despite its name, this is the top-two finish percentage. For example, 3 firsts and 2
		// seconds in 10 races give 50. With zero races the result is NaN or infinity, which
		// matches no bracket, so the axis gets 0.
		float fHorseWWinRatio = (float)(horseInfo.nRank1Count + horseInfo.nRank2Count) * 100 / (float)horseInfo.nRaceApplyCount;
		fRadarChartValue[n]											= GetRadarChartValue(fHorseWWinRatio, Singleton<GlobalData>.Inst._fQuinellaValue);
		QuinellaMedal.spriteName = szQWinMedal;
		n++;

		// This is the win percentage. It is paired with the win thresholds and with the medal from
		// the rank passed as nWWinRatioRank.
		float fHorseQWinRatio = (float)horseInfo.nRank1Count * 100 / (float)horseInfo.nRaceApplyCount;
		fRadarChartValue[n]										= GetRadarChartValue(fHorseQWinRatio, Singleton<GlobalData>.Inst._fWinValue);
		WinMedal.spriteName = szWWinMedal;
		n++;

		float fFrontRunnerPower = horseInfo.fFrontRunnerPower;
		fRadarChartValue[n]									= GetRadarChartValue(fFrontRunnerPower, Singleton<GlobalData>.Inst._fFrontValue);
		FrontMedal.spriteName = MonoSingleton<Global>.Inst.GetMedalNum( _nFrontRunnerPowerRank );
		n++;

		int nHorseRunningCondition = horseInfo.nCondition;
		// Condition codes 4 and 5 count as up, 2 and 3 as same, and 0 and 1 as down. Any other
		// code leaves the axis at 0 and the icon unchanged.
		if (nHorseRunningCondition == 5 || nHorseRunningCondition == 4)
		{
			fRadarChartValue[n] = (float)Singleton<GlobalData>.Inst._fCondition_Up / (float)Singleton<GlobalData>.Inst._fMaxValue;
			ConditionState.spriteName = "icon_condition_up";
		}

		else if (nHorseRunningCondition == 3 || nHorseRunningCondition == 2)
		{
			fRadarChartValue[n] = (float)Singleton<GlobalData>.Inst._fCondition_Mid / (float)Singleton<GlobalData>.Inst._fMaxValue;
			ConditionState.spriteName = "icon_condition_same";
		}

		else if (nHorseRunningCondition == 1 || nHorseRunningCondition == 0)
		{
			fRadarChartValue[n] = (float)Singleton<GlobalData>.Inst._fCondition_Down / (float)Singleton<GlobalData>.Inst._fMaxValue;
			ConditionState.spriteName = "icon_condition_down";
		}

		n++;

		float fCloserRunnerPower = horseInfo.fCloserRunnerPower;
		fRadarChartValue[n]										= GetRadarChartValue(fCloserRunnerPower, Singleton<GlobalData>.Inst._fCloserValue);
		CloserMedal.spriteName = MonoSingleton<Global>.Inst.GetMedalNum( _nCloserRunnerPowerRank );

		SetRadarPolygonValue(fRadarChartValue);
	}

	/// <summary>
	/// Finds the bracket i where thresholds[i] &lt;= value &lt; thresholds[i+1] and returns
	/// (i+1)/_fMaxValue. Example: thresholds 0, 20, 40, 60 and value 45 match i = 2, giving 3/max.
	/// Values below the first threshold, or at or above the last, return 0.
	/// </summary>
	private float GetRadarChartValue(float fValue, float[] fArrayValue)
	{
		float fChartValue = 0;
		for (int i = 0; i < fArrayValue.Length - 1; i++)
		{
			if (fValue >= fArrayValue[i] && fValue < fArrayValue[i + 1])
			{
				fChartValue = (float)(i + 1) / Singleton<GlobalData>.Inst._fMaxValue;
				break;
			}
		}

		return fChartValue;
	}

	private void SetRadarPolygonValue(float[] fValue)
	{
		// All values are set before a single redraw.
		for (int i = 0; i < fValue.Length; ++i)
		{
			_radarPolygon.SetValue(i, fValue[i]);
		}
		_radarPolygon.DrawLinesAndTextures();
	}

	private void SetHorseRunningStyle(int nRunningType)
	{
		string szRunningStyle = MonoSingleton<Global>.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
		_labelHorseStyle.text = szRunningStyle;
	}

	private void SetCupType(int nRaceType)
	{
		// The race type packs two parts: hundreds give the cup (1 Derby, 2 Queens, 3 Kings, 4
		// Royal) and the last two digits give the stage. Example: 301 gives cup 3 and stage 1, so
		// the label reads the Kings cup title followed by a red Final.
		int nType = nRaceType / 100;
		int nRaceOrderType = nRaceType % 100;
		bool bFinal = false;

		if (nRaceOrderType == 0)
		{
			_labelCupName.gameObject.SetActive(true);
			_labelGrandPrix.gameObject.SetActive(false);
		}

		// Stage 1 marks a cup final. Stage 10 shows the Grand Prix label, and stage 11 shows Grand
		// Prix Final on that label while the cup label gets no Final suffix. Other stages leave
		// label visibility as it was.
		if (nRaceOrderType == 1)
		{
			_labelCupName.gameObject.SetActive(true);
			_labelGrandPrix.gameObject.SetActive(false);
			bFinal = true;
		}

		else if (nRaceOrderType == 10)
		{
			_labelCupName.gameObject.SetActive(true);
			_labelGrandPrix.gameObject.SetActive(true);

			_labelGrandPrix.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("GrandPrix"));
		}

		else if (nRaceOrderType == 11)
		{
			_labelCupName.gameObject.SetActive(true);
			_labelGrandPrix.gameObject.SetActive(true);

			_labelGrandPrix.text = string.Format("{0} {1}", MonoSingleton<Global>.Inst.GetLocalizationValue("GrandPrix"), MonoSingleton<Global>.Inst.GetLocalizationValue("Final"));
		}
		
		// A cup number outside 1 to 4 leaves the cup label text unchanged.
		if (nType == 1)
		{
			if( bFinal )
			{
				_labelCupName.text = string.Format("{0} [FF5150]{1}[-]", MonoSingleton<Global>.Inst.GetLocalizationValue("DerbyCup"), MonoSingleton<Global>.Inst.GetLocalizationValue("Final"));
			}
			else
			{
				_labelCupName.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("DerbyCup"));
			}
		}

		else if (nType == 2)
		{
			if( bFinal )
			{
				_labelCupName.text = string.Format("{0} [FF5150]{1}[-]", MonoSingleton<Global>.Inst.GetLocalizationValue("QueensCup"), MonoSingleton<Global>.Inst.GetLocalizationValue("Final"));
			}
			else
			{
				_labelCupName.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("QueensCup"));
			}
		}

		else if (nType == 3)
		{
			if( bFinal )
			{
				_labelCupName.text = string.Format("{0} [FF5150]{1}[-]", MonoSingleton<Global>.Inst.GetLocalizationValue("KingsCup"), MonoSingleton<Global>.Inst.GetLocalizationValue("Final"));
			}
			else
			{
				_labelCupName.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("KingsCup"));
			}
		}

		else if (nType == 4)
		{
			if( bFinal )
			{
				_labelCupName.text = string.Format("{0} [FF5150]{1}[-]", MonoSingleton<Global>.Inst.GetLocalizationValue("RoyalCup"), MonoSingleton<Global>.Inst.GetLocalizationValue("Final"));
			}
			else
			{
				_labelCupName.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("RoyalCup"));
			}
		}
	}

	public void OnClickQuickBetting()
	{
		// This toggles the panel. The rookie-mission action is sent and the horse data is passed
		// only when the panel is being opened.
		_bShowQuickBetting = !_bShowQuickBetting;

		_quickBetting.gameObject.SetActive(_bShowQuickBetting);
		if (_bShowQuickBetting)
		{
			// 빠른 베팅 보기 체크
			Singleton<RookieMissionManager>.Inst.CheckRookieMissionSend(ENUM_SEND_ACTION_TYPE.RC_CLIENT_ACTION_TYPE_CHECK_QUICK_BETTING);

			_quickBetting.SetHorseInfo(_horseInfo);
		}
	}

	public void OnHorseJockeyInfoHelp()
	{
		// A help panel with y below -200 is treated as hidden, so it is slid in; otherwise it is
		// slid back.
		if (_goRaceInfoHelp.transform.localPosition.y < -200)
		{
			_tweenPos.PlayForward();
		}
		else
		{
			_tweenPos.PlayReverse();
		}
	}

	public void OnFinishTween()
	{
		// After each tween, the curve is rebuilt as a linear 0-to-1 key pair, and the end key or
		// the start key is smoothed depending on where the panel ended up.
		if (_goRaceInfoHelp.transform.localPosition.y < -200)
		{
			_tweenPos.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
			_tweenPos.animationCurve.SmoothTangents(1, (float)1f);
		}

		else
		{
			_tweenPos.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
			_tweenPos.animationCurve.SmoothTangents(0, (float)1f);
		}
	}

	public void OnClickPrevArrow()
	{
		MonoSingleton<Global>.Inst.PrevPaddockTarget();
	}
	public void OnClickNextArrow()
	{
		MonoSingleton<Global>.Inst.NextPaddockTarget();
	}

	public void OnClickPopupAll()
	{
		PopupAll popupAll = PopupAll.Create();
		popupAll.Show();
	}

	public void OnClickComprehensiveAnalysis()
	{
		MonoSingleton<Global>.Inst.ShowRaceInfo(true, false);

		ShowTabRaceInfo( false );
	}

	public void OnClickRacingSummary()
	{
		MonoSingleton<Global>.Inst.ShowRaceInfo(false, false);

		ShowTabRaceInfo( true );
	}

	/// <summary>
	/// Tab 0 and tab 1 are always opposite, and the optional contents follow tab 0.
	/// </summary>
	public void ShowTabRaceInfo( bool bShow )
	{
		_goTabRaceInfo[0].SetActive(bShow);
		_goTabRaceInfo[1].SetActive(!bShow);

		if(_contents != null)
			_contents.SetActive(bShow);
	}
}
