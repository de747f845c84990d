/*
 * Fills one row of a race-record table from a horse, its jockey and its best-record data. SetInfo
 * is the entry point: it works out win and top-two percentages, recent-form and medal values, and
 * then calls the private setters that write labels, sprite names and bar widths. The GlobalData
 * singleton decides which columns are visible, where each visible column sits and which sort
 * highlight is lit. The max-ratio values passed to SetInfo are kept in fields, and the jockey
 * ratio setters later scale their bars against them.
 */
using System;
using UnityEngine;
using XDR;

internal class RaceRecordCustomItem : MonoBehaviour
{
	[SerializeField]
	private UISprite[] _spriteHighlight;

	/// <summary>
	/// Paired by index with _spriteHighlight: highlight l is shown only when entry l equals the
	/// global sort type, so _spriteHighlight needs at least this many entries.
	/// </summary>
	[SerializeField]
	private RACEINFO_SORTTYPE[] sortType;

	[SerializeField]
	private UISprite[] _spriteBG;

	[SerializeField]
	private UIDragScrollView _dragScrollView;

	/// <summary>
	/// Column objects indexed like _bCustomSelect and _spriteColumns. Entry 0 is always hidden and
	/// only supplies the starting position for the column layout.
	/// </summary>
	[SerializeField]
	private GameObject[] _goItems;

	/// <summary>
	/// Their widths set the horizontal spacing of the visible columns in SetInfo.
	/// </summary>
	[SerializeField]
	private UISprite[] _spriteColumns;

	[SerializeField]
	private UILabel _labelHorseName;

	[SerializeField]
	private UISprite _spriteWorld;

	[SerializeField]
	private UILabel _labelHorseRunningStyle;

	[SerializeField]
	private UILabel _labelImpost;

	[SerializeField]
	private UISprite _spriteFrontRunnerPower;

	[SerializeField]
	private UISprite _spriteCloserPower;

	[SerializeField]
	private UILabel _labelCloserPower;

	[SerializeField]
	private UILabel _labelFrontRunnerPower;

	[SerializeField]
	private UISprite _spriteCondition;

	[SerializeField]
	private UILabel _labelBadHabbit;

	[SerializeField]
	private UILabel _labelTotalRecordCount;

	[SerializeField]
	private UILabel _labelQWinRatio;

	[SerializeField]
	private UILabel _labelWWinRatio;

	/// <summary>
	/// Medal sprites for the last five results, indexed like szLast5Record, so there must be at
	/// least five.
	/// </summary>
	public UISprite[] _spriteRank;

	[SerializeField]
	private UISprite _spriteRecentRace;

	[SerializeField]
	private UILabel _labelAverageRecG3F;

	[SerializeField]
	private UILabel _labelAverageRecRecord;

	[SerializeField]
	private UILabel _labelAverageRecS1F;

	[SerializeField]
	private UILabel _labelBestRecRecord;

	[SerializeField]
	private UILabel _labelBestRecWaterContain;

	[SerializeField]
	private UISprite _spriteAvgRecRank;

	[SerializeField]
	private UISprite _spriteBestRecRank;

	[SerializeField]
	private UISprite _spriteWeather;

	[SerializeField]
	private UILabel _labelJockeyName;

	[SerializeField]
	private UISprite _spriteJockeyWinningRate;

	[SerializeField]
	private UISprite _spriteJockeyQuinellaRate;

	[SerializeField]
	private UILabel _labelJockeyWinningRate;

	[SerializeField]
	private UILabel _labelJockeyQuinellaRate;

	[SerializeField]
	private UISprite _spriteJockeyCondition;

	private Vector3 posFrontRunnerPower;

	private Vector3 posCloserPower;

	private Vector3 posCondition1;

	private int _nHorseStyle;

	/// <summary>
	/// Bar width in pixels at 100 percent for the front-runner and closer power bars.
	/// </summary>
	private float spritePowerWidth = 150f;

	/// <summary>
	/// Reference maxima for the jockey ratio bars, stored by SetInfo; a stored 0 is replaced with
	/// 100 when a bar is sized.
	/// </summary>
	private float _fMaxWWinRatio;

	private float _fMaxQWinRatio;

	/// <summary>
	/// Jockey ratio bar width in pixels when the ratio equals the stored maximum.
	/// </summary>
	private float spriteJockeyWinQuinellaRateWidth = 116f;

	/// <summary>
	/// Records the power bars' starting local positions when the component wakes.
	/// </summary>
	private void Awake()
	{
		posFrontRunnerPower = _spriteFrontRunnerPower.gameObject.transform.localPosition;
		posCloserPower = _spriteCloserPower.gameObject.transform.localPosition;
	}

	/// <summary>
	/// idx parity picks the background sprite, raceItemType picks the background family, and ranks
	/// 1 to 3 in the various rank arguments select highlight colours. The two max ratios scale the
	/// jockey bars.
	/// </summary>
	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo, int nRank, bool bRank1FrontRunnerPower, bool bRank1CloserPower, int nBestRecRank, int nAverageRecRank, int nRankWWinRatio, int nRankQWinRatio, float fMaxWWinRatio, float fMaxQWinRatio)
	{
		// Both labels go back to white first, so a colour from an earlier call does not carry over
		// when the rank is not 1, 2 or 3.
		_labelWWinRatio.color = new Color(1f, 1f, 1f);
		_labelQWinRatio.color = new Color(1f, 1f, 1f);
		if (nRankWWinRatio == 1)
		{
			_labelWWinRatio.color = new Color(0.96f, 0.65f, 0.26f);
		}
		if (nRankWWinRatio == 2)
		{
			_labelWWinRatio.color = new Color(0.23f, 0.58f, 0.99f);
		}
		if (nRankWWinRatio == 3)
		{
			_labelWWinRatio.color = new Color(0.99f, 0.37f, 0.37f);
		}
		if (nRankQWinRatio == 1)
		{
			_labelQWinRatio.color = new Color(0.96f, 0.65f, 0.26f);
		}
		if (nRankQWinRatio == 2)
		{
			_labelQWinRatio.color = new Color(0.23f, 0.58f, 0.99f);
		}
		if (nRankQWinRatio == 3)
		{
			_labelQWinRatio.color = new Color(0.99f, 0.37f, 0.37f);
		}
		// With no races the ratios show "-", which also keeps the division below from dividing by
		// zero.
		if (horseInfo.nRaceApplyCount == 0)
		{
			_labelQWinRatio.text = "-";
			_labelWWinRatio.text = "-";
		}
		else
		{
			_fMaxWWinRatio = fMaxWWinRatio;
			_fMaxQWinRatio = fMaxQWinRatio;
			// The first value counts first and second places, the second counts wins only: 10
			// races, 3 wins and 2 seconds give 50.0% and 30.0%.
			SetQWinRatio((float)(horseInfo.nRank1Count + horseInfo.nRank2Count) * 100f / (float)horseInfo.nRaceApplyCount);
			SetWWinRatio((float)horseInfo.nRank1Count * 100f / (float)horseInfo.nRaceApplyCount);
		}
		SetImpost(horseInfo.fImpost, horseInfo.fDiffImpost);
		SetHorseRunningStyle(horseInfo.nStyle);
		SetCondition(horseInfo.nCondition);
		SetHorseCountry(horseInfo.strCountryCode);
		_labelJockeyName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(jockeyInfo.nJockeySeq.ToString());
		// The power values arrive as fractions and are scaled to percent here, so 0.6 becomes 60.
		SetFrontRunnerPower(horseInfo.fFrontRunnerPower * 100f, bRank1FrontRunnerPower);
		SetCloserPower(horseInfo.fCloserRunnerPower * 100f, bRank1CloserPower);
		// A jockey with no races gets 0 for both ratios, which draws zero-width bars whatever
		// maxima the fields hold.
		if (jockeyInfo.nRaceApplyCount == 0)
		{
			SetJockeyQWinRatio(0f);
			SetJockeyWWinRatio(0f);
		}
		else
		{
			_fMaxWWinRatio = fMaxWWinRatio;
			_fMaxQWinRatio = fMaxQWinRatio;
			SetJockeyQWinRatio((float)(jockeyInfo.nRank1Count + jockeyInfo.nRank2Count) * 100f / (float)jockeyInfo.nRaceApplyCount);
			SetJockeyWWinRatio((float)jockeyInfo.nRank1Count * 100f / (float)jockeyInfo.nRaceApplyCount);
		}
		// Recent form takes the entry at RANK5, the integer average of the nonzero entries at
		// RANK4, RANK3 and RANK2, and the entry at RANK1, using the values as stored. For example,
		// entries 3, 0 and 4 give a count of 2 and an average of 3, because integer division
		// truncates 7/2.
		uint nRank1 = (uint)horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK5];
		uint nSecCount = ((horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK4] != 0) ? 1u : 0u) + ((horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK3] != 0) ? 1u : 0u) + ((horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK2] != 0) ? 1u : 0u);
		uint nSec = (nSecCount == 0) ? 0u : (((uint)horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK4] + (uint)horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK3] + (uint)horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK2]) / nSecCount);
		uint nRank3 = (uint)horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK1];
		SetRecentRace((int)nRank1, (int)nSec, (int)nRank3);
		_nHorseStyle = horseInfo.nStyle;
		// The average-record colours are reset to white each call for the same reason as the ratio
		// labels.
		_labelAverageRecS1F.color = new Color(1f, 1f, 1f);
		_labelAverageRecG3F.color = new Color(1f, 1f, 1f);
		_labelAverageRecRecord.color = new Color(1f, 1f, 1f);
		_spriteAvgRecRank.gameObject.SetActive(value: false);
		float fLast5GameAveRecord = horseInfo.fLast5GameAveRecord;
		// The record is only coloured when it ranks 1 to 3 and is nonzero, so a missing record
		// stays white.
		if (nAverageRecRank == 1 && fLast5GameAveRecord != 0f)
		{
			_labelAverageRecRecord.color = new Color(0.96f, 0.65f, 0.26f);
		}
		else if (nAverageRecRank == 2 && fLast5GameAveRecord != 0f)
		{
			_labelAverageRecRecord.color = new Color(0.23f, 0.58f, 0.99f);
		}
		else if (nAverageRecRank == 3 && fLast5GameAveRecord != 0f)
		{
			_labelAverageRecRecord.color = new Color(0.99f, 0.37f, 0.37f);
		}
		// The medal sprite is set and shown for every rank value; GetMedalNum chooses the sprite.
		_spriteAvgRecRank.spriteName = MonoSingleton<Global>.Inst.GetMedalNum(nAverageRecRank);
		_spriteAvgRecRank.gameObject.SetActive(value: true);
		_spriteAvgRecRank.MakePixelPerfect();
		_labelBestRecRecord.color = new Color(1f, 1f, 1f);
		_spriteBestRecRank.gameObject.SetActive(value: false);
		float fRecord = bestRecordInfo.fRecord;
		if (nBestRecRank == 1 && fRecord != 0f)
		{
			_labelBestRecRecord.color = new Color(0.96f, 0.65f, 0.26f);
		}
		else if (nBestRecRank == 2 && fRecord != 0f)
		{
			_labelBestRecRecord.color = new Color(0.23f, 0.58f, 0.99f);
		}
		else if (nBestRecRank == 3 && fRecord != 0f)
		{
			_labelBestRecRecord.color = new Color(0.99f, 0.37f, 0.37f);
		}
		_spriteBestRecRank.spriteName = MonoSingleton<Global>.Inst.GetMedalNum(nBestRecRank);
		_spriteBestRecRank.gameObject.SetActive(value: true);
		_spriteBestRecRank.MakePixelPerfect();
		_labelHorseName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());
		// The average record is scaled by 1000 and truncated to long, which is the form the time
		// formatter expects.
		SetHorseAverageRec(horseInfo.fS1FLast5GameAveRecord, horseInfo.fG1FLast5GameAveRecord, horseInfo.fG3FLast5GameAveRecord, (long)(horseInfo.fLast5GameAveRecord * 1000f));
		SetHorseBestRec(Global.DateTimeFromUnixTimestampSeconds(bestRecordInfo.llDate), bestRecordInfo.nRaceOrder, bestRecordInfo.nWeather, (int)bestRecordInfo.fWaterContentRatio, (long)(bestRecordInfo.fRecord * 1000f), bestRecordInfo.fG3F);
		SetHorseRunningStyle(horseInfo.nStyle);
		// nBadAct is read as bit flags: bit 0 and bit 1.
		bool[] bBadAct = new bool[2]
		{
			(horseInfo.nBadAct & 1) != 0,
			((long)horseInfo.nBadAct & 2L) != 0
		};
		string strBadAct = MonoSingleton<Global>.Inst.GetLocalizationValue("BadAct_None");
		// When both bits are set, bit 0's text wins; when neither is set, the "BadAct_None" text
		// is shown.
		if (bBadAct[0])
		{
			strBadAct = MonoSingleton<Global>.Inst.GetLocalizationValue("BadAct_0");
		}
		else if (bBadAct[1])
		{
			strBadAct = MonoSingleton<Global>.Inst.GetLocalizationValue("BadAct_1");
		}
		_labelBadHabbit.text = strBadAct;
		bool bRecordEnd = false;
		// Every rank sprite is hidden first. Sprites are then shown in order until the first zero
		// entry, and all later slots stay hidden even if nonzero entries follow.
		for (int i = 0; i < 5; i++)
		{
			_spriteRank[i].gameObject.SetActive(value: false);
			if (bRecordEnd)
			{
				continue;
			}
			if (horseInfo.szLast5Record[i] == 0)
			{
				bRecordEnd = true;
				continue;
			}
			_spriteRank[i].gameObject.SetActive(value: true);
			// Subtracting 48 turns a digit character into its value, so '3' becomes 3.
			int nTempRank = horseInfo.szLast5Record[i] - 48;
			string medalNum = MonoSingleton<Global>.Inst.GetMedalNum(nTempRank);
			_spriteRank[i].spriteName = medalNum;
		}
		SetHorseRank(horseInfo.nRaceApplyCount, horseInfo.nRank1Count, horseInfo.nRank2Count);
		SetJockeySynastry((RUNNING_STYLE)jockeyInfo.nStyle, (RUNNING_STYLE)horseInfo.nStyle);
		// Column 0 is hidden, but its local position is the anchor the visible columns are laid
		// out from.
		_goItems[0].SetActive(value: false);
		Vector3 localPosition = _goItems[0].transform.localPosition;
		float fPosX = localPosition.x;
		int nPrevColumn = 0;
		for (int j = 1; j < Singleton<GlobalData>.Inst._bCustomSelect.Length; j++)
		{
			bool bShow = Singleton<GlobalData>.Inst._bCustomSelect[j];
			_goItems[j].SetActive(bShow);
			if (!bShow)
			{
				continue;
			}
			// nPrevColumn == 0 means no column has been placed yet, so the first visible column adds no
			// previous half-width.
			int nPrevWidth = ((nPrevColumn != 0) ? _spriteColumns[nPrevColumn].width : 0);
			// Each visible column is centred half its own width plus half the previous visible
			// column's width plus a 2-pixel gap to the right. With widths 100 then 60, the first
			// sits at x0+52 and the next at x0+52+82.
			fPosX = fPosX + (float)nPrevWidth / 2f + (float)_spriteColumns[j].width / 2f + 2f;
			localPosition.x = fPosX;
			_goItems[j].transform.localPosition = localPosition;
			nPrevColumn = j;
		}
		for (int k = 0; k < _spriteBG.Length; k++)
		{
			// Even idx values take the first sprite of each pair and odd values the second, which
			// alternates row shading. Item types other than the three listed leave the background
			// unchanged.
			bool bEvenRow = (idx % 2 == 0) ? true : false;
			if (raceItemType == RACEINFO_ITEMTYPE.TYPE_PAST)
			{
				_spriteBG[k].spriteName = (bEvenRow ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)");
			}
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
			{
				_spriteBG[k].spriteName = (bEvenRow ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)");
			}
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
			{
				_spriteBG[k].spriteName = (bEvenRow ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)");
			}
		}
		// Only the highlight whose paired sort type matches the current global sort type stays
		// active.
		for (int l = 0; l < sortType.Length; l++)
		{
			_spriteHighlight[l].gameObject.SetActive(Singleton<GlobalData>.Inst.raceInfoSortType == sortType[l]);
		}
		for (int m = 0; m < sortType.Length; m++)
		{
			_spriteHighlight[m].gameObject.SetActive(Singleton<GlobalData>.Inst.raceInfoSortType == sortType[m]);
		}
	}

	public void SetHorseCountry(string strCountry)
	{
		// The country code is appended to a fixed prefix, so the atlas needs a sprite named for
		// every code that can arrive.
		_spriteWorld.spriteName = "icon_world_" + strCountry;
	}

	public void SetHorseRank(int nMatchCnt, int nRank1Count, int nRank2Count)
	{
		// Prints the race count and then the first- and second-place counts with thousands
		// grouping, for example 1234, 5 and 7 give "1,234   5/7".
		_labelTotalRecordCount.text = string.Format("{0:#,##0}   {1:#,##0}/{2:#,##0}", nMatchCnt, nRank1Count, nRank2Count);
	}

	/// <summary>
	/// The label shows the truncated percent, and the bar is spritePowerWidth scaled by the
	/// percent: 60 gives "60" and a width of 90. The rank-1 flag turns the label orange, otherwise
	/// it is white.
	/// </summary>
	private void SetCloserPower(float fCloserPowerPercent, bool bRank1)
	{
		string closerPowerPoint = Convert.ToString((int)fCloserPowerPercent);
		_labelCloserPower.text = closerPowerPoint;
		float closerPower = spritePowerWidth * (fCloserPowerPercent / 100f);
		_spriteCloserPower.width = Convert.ToInt32(closerPower);
		if (bRank1)
		{
			_labelCloserPower.color = new Color(0.96f, 0.65f, 0.26f);
		}
		else
		{
			_labelCloserPower.color = new Color(1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Works like SetCloserPower for the front-runner label and bar.
	/// </summary>
	private void SetFrontRunnerPower(float fFrontRunnerPowerPercent, bool bRank1)
	{
		string frontRunnerPowerPoint = Convert.ToString((int)fFrontRunnerPowerPercent);
		_labelFrontRunnerPower.text = frontRunnerPowerPoint;
		float frontRunnerPower = spritePowerWidth * (fFrontRunnerPowerPercent / 100f);
		_spriteFrontRunnerPower.width = Convert.ToInt32(frontRunnerPower);
		if (bRank1)
		{
			_labelFrontRunnerPower.color = new Color(0.96f, 0.65f, 0.26f);
		}
		else
		{
			_labelFrontRunnerPower.color = new Color(1f, 1f, 1f);
		}
	}

	private void SetImpost(float fImpost, float fChangeImpost)
	{
		string strChangeText = string.Empty;
		// Only a positive change gets an explicit plus sign. Values are truncated to int, so 55.0
		// with +2.0 shows "55 (+2)", with -1.0 shows "55 (-1)", and with 0 shows "55 (0)".
		strChangeText = ((!(fChangeImpost > 0f)) ? string.Format("{0} ({1:0})", (int)fImpost, (int)fChangeImpost) : string.Format("{0} ({1:+0})", (int)fImpost, (int)fChangeImpost));
		_labelImpost.text = strChangeText;
	}

	private void SetJockeyName(string strJockeyName)
	{
		_labelJockeyName.text = strJockeyName;
	}

	private void SetHorseRunningStyle(int nRunningType)
	{
		// The style number is appended to a localization key, so style 2 looks up
		// "RunningStyle_2".
		string localizationValue = MonoSingleton<Global>.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
		_labelHorseRunningStyle.text = localizationValue;
	}

	/// <summary>
	/// Values 4 and 5 map to up, 2 and 3 to same, and 0 and 1 to down. Any other value keeps the
	/// previous sprite, but it is still resized.
	/// </summary>
	private void SetCondition(int nUpDown)
	{
		if (nUpDown == 5)
		{
			_spriteCondition.spriteName = "icon_condition_up";
		}
		else if (nUpDown == 4)
		{
			_spriteCondition.spriteName = "icon_condition_up";
		}
		else if (nUpDown == 3)
		{
			_spriteCondition.spriteName = "icon_condition_same";
		}
		else if (nUpDown == 2)
		{
			_spriteCondition.spriteName = "icon_condition_same";
		}
		else if (nUpDown == 1)
		{
			_spriteCondition.spriteName = "icon_condition_down";
		}
		else if (nUpDown == 0)
		{
			_spriteCondition.spriteName = "icon_condition_down";
		}
		_spriteCondition.MakePixelPerfect();
	}

	/// <summary>
	/// Compares the three form values pairwise. A difference of 2 or more, or of -2 or less, counts
	/// as a change, and each combination picks an icon. For example, nRank1 0, nRank2 5 and nRank3
	/// 2 give des 3, which picks "icon_racent_2". When both nRank1 and nRank2 are 0,
	/// "icon_racent_3" is shown.
	/// </summary>
	private void SetRecentRace(int nRank1, int nRank2, int nRank3)
	{
		if (nRank1 == 0 && nRank2 == 0)
		{
			_spriteRecentRace.spriteName = "icon_racent_3";
		}
		else if (nRank1 == 0)
		{
			int des = nRank2 - nRank3;
			_spriteRecentRace.spriteName = ((des < 2) ? ((des > -2) ? "icon_racent_3" : "icon_racent_1") : "icon_racent_2");
		}
		else
		{
			int amount = nRank1 - nRank2;
			int des = nRank2 - nRank3;
			if (des >= 2)
			{
				_spriteRecentRace.spriteName = ((amount < 2) ? ((amount > -2) ? "icon_racent_4" : "icon_racent_6") : "icon_racent_2");
			}
			else if (des <= -2)
			{
				_spriteRecentRace.spriteName = ((amount < 2) ? ((amount > -2) ? "icon_racent_5" : "icon_racent_7") : "icon_racent_2");
			}
			else
			{
				_spriteRecentRace.spriteName = ((amount < 2) ? ((amount > -2) ? "icon_racent_3" : "icon_racent_8") : "icon_racent_9");
			}
		}
		_spriteRecentRace.MakePixelPerfect();
	}

	private void SetHorseAverageRec(float fS1f, float fG1F, float fG3F, long llRecordTm)
	{
		// Zero averages show "-" instead of "0.0".
		if (fS1f == 0f)
		{
			_labelAverageRecS1F.text = "-";
		}
		else
		{
			_labelAverageRecS1F.text = string.Format("{0:0.0}", fS1f);
		}
		if (fG3F == 0f)
		{
			_labelAverageRecG3F.text = "-";
		}
		else
		{
			_labelAverageRecG3F.text = string.Format("{0:0.0}", fG3F);
		}
		if (llRecordTm == 0L)
		{
			_labelAverageRecRecord.text = "-";
			return;
		}
		// The value holds the time scaled by 1000. 95370 gives 1 minute, 35 seconds and the tenths
		// digit 3, formatted as "01:35.3".
		int iMinute = (int)(llRecordTm / 1000) / 60;
		int iSec = (int)(llRecordTm / 1000) % 60;
		int iMSec = (int)(llRecordTm / 100 % 10);
		string strText = string.Format("{0:00}:{1:00}.{2:0}", iMinute, iSec, iMSec);
		_labelAverageRecRecord.text = strText;
	}

	private void SetHorseBestRec(DateTime dateTime, int nOrder, int nWeather, int nWaterContain, long llRecordTm, float fG3F)
	{
		// A zero record blanks the time and water-content labels and hides the weather icon;
		// otherwise the icon is shown again after its sprite is set.
		if (llRecordTm == 0L)
		{
			_labelBestRecRecord.text = "-";
			_labelBestRecWaterContain.text = "-";
			_spriteWeather.gameObject.SetActive(value: false);
			return;
		}
		_labelBestRecWaterContain.text = nWaterContain + "%";
		int iMinute = (int)(llRecordTm / 1000) / 60;
		int iSec = (int)(llRecordTm / 1000) % 60;
		int iMSec = (int)(llRecordTm / 100 % 10);
		string strText = string.Format("{0:00}:{1:00}.{2:0}", iMinute, iSec, iMSec);
		_labelBestRecRecord.text = strText;
		SetWeather(nWeather);
		_spriteWeather.gameObject.SetActive(value: true);
	}

	private void SetWeather(int nWeather)
	{
		// Weather codes 0 to 3 pick a sprite; any other code keeps the previous one.
		if (nWeather == 0)
		{
			_spriteWeather.spriteName = "icon_w_sun";
		}
		else if (nWeather == 1)
		{
			_spriteWeather.spriteName = "icon_w_cloud";
		}
		else if (nWeather == 2)
		{
			_spriteWeather.spriteName = "icon_w_rain";
		}
		else if (nWeather == 3)
		{
			_spriteWeather.spriteName = "icon_w_rain2";
		}
		_spriteWeather.MakePixelPerfect();
	}

	public void SetJockeyQWinRatio(float fQWinRatio)
	{
		// Exactly 100 prints without a decimal so it fits the label, and other values print one
		// decimal.
		if (fQWinRatio == 100f)
		{
			string labelWinRatioText = string.Format("{0}", (int)fQWinRatio);
			_labelJockeyQuinellaRate.text = labelWinRatioText;
		}
		else
		{
			string labelWinRatioText = string.Format("{0:0.0}", fQWinRatio);
			_labelJockeyQuinellaRate.text = labelWinRatioText;
		}
		// A maximum of 0 is replaced by 100 and kept in the field, so the bar falls back to plain
		// percent scaling.
		if (_fMaxQWinRatio.Equals(0f))
		{
			_fMaxQWinRatio = 100f;
		}
		// For example, a ratio of 20 against a maximum of 40 gives a width of 116*20/40 = 58.
		_spriteJockeyQuinellaRate.width = Convert.ToInt32(spriteJockeyWinQuinellaRateWidth * fQWinRatio / _fMaxQWinRatio);
	}

	public void SetJockeyWWinRatio(float fWWinRatio)
	{
		if (fWWinRatio == 100f)
		{
			string labelWinRatioText = string.Format("{0}", (int)fWWinRatio);
			_labelJockeyWinningRate.text = labelWinRatioText;
		}
		else
		{
			string labelWinRatioText = string.Format("{0:0.0}", fWWinRatio);
			_labelJockeyWinningRate.text = labelWinRatioText;
		}
		if (_fMaxWWinRatio.Equals(0f))
		{
			_fMaxWWinRatio = 100f;
		}
		_spriteJockeyWinningRate.width = Convert.ToInt32(spriteJockeyWinQuinellaRateWidth * fWWinRatio / _fMaxWWinRatio);
	}

	public void SetQWinRatio(float fQWinRatio)
	{
		// Prints like the jockey version but with a percent sign; it does not size a bar.
		if (fQWinRatio == 100f)
		{
			string labelWinRatioText = string.Format("{0}%", (int)fQWinRatio);
			_labelQWinRatio.text = labelWinRatioText;
		}
		else
		{
			string labelWinRatioText = string.Format("{0:0.0}%", fQWinRatio);
			_labelQWinRatio.text = labelWinRatioText;
		}
	}

	public void SetWWinRatio(float fWWinRatio)
	{
		if (fWWinRatio == 100f)
		{
			string labelWinRatioText = string.Format("{0}%", (int)fWWinRatio);
			_labelWWinRatio.text = labelWinRatioText;
		}
		else
		{
			string labelWinRatioText = string.Format("{0:0.0}%", fWWinRatio);
			_labelWWinRatio.text = labelWinRatioText;
		}
	}

	public void SetJockeySynastry(RUNNING_STYLE eJockeyStyle, RUNNING_STYLE eHorseStyle)
	{
		// A front-runner jockey rates horses whose style is at or below Not, or Stalker, as up,
		// and Closer as down. Stalker and Closer jockeys rate Not and FrontRunner as down, and
		// Stalker and Closer as up. Any other pairing is same.
		if (eJockeyStyle == RUNNING_STYLE.FrontRunner)
		{
			if (eHorseStyle <= RUNNING_STYLE.Not)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_up";
			}
			else if (eHorseStyle == RUNNING_STYLE.Stalker)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_up";
			}
			else if (eHorseStyle == RUNNING_STYLE.Closer)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_down";
			}
			else
			{
				_spriteJockeyCondition.spriteName = "icon_condition_same";
			}
		}
		else if (eJockeyStyle == RUNNING_STYLE.Stalker)
		{
			if (eHorseStyle == RUNNING_STYLE.Not)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_down";
			}
			else if (eHorseStyle == RUNNING_STYLE.FrontRunner)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_down";
			}
			else if (eHorseStyle == RUNNING_STYLE.Stalker)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_up";
			}
			else if (eHorseStyle == RUNNING_STYLE.Closer)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_up";
			}
			else
			{
				_spriteJockeyCondition.spriteName = "icon_condition_same";
			}
		}
		else if (eJockeyStyle == RUNNING_STYLE.Closer)
		{
			if (eHorseStyle == RUNNING_STYLE.Not)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_down";
			}
			else if (eHorseStyle == RUNNING_STYLE.FrontRunner)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_down";
			}
			else if (eHorseStyle == RUNNING_STYLE.Stalker)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_up";
			}
			else if (eHorseStyle == RUNNING_STYLE.Closer)
			{
				_spriteJockeyCondition.spriteName = "icon_condition_up";
			}
			else
			{
				_spriteJockeyCondition.spriteName = "icon_condition_same";
			}
		}
		else
		{
			_spriteJockeyCondition.spriteName = "icon_condition_same";
		}
		_spriteJockeyCondition.MakePixelPerfect();
	}
}
