/*
 * Fills one row of the jockey race-info list. SetInfo takes horse and jockey data, two ranks and
 * two maximum ratios. It colors the ratio labels by rank, sets names, gender, country and style
 * icons, and computes the share of top-two finishes (Q) and of first-place finishes (W). The
 * maximums are stored in fields so that SetQWinRatio and SetWWinRatio can scale their bars against
 * them, which is why SetInfo assigns them before calling those two.
 */
using UnityEngine;
using System;
using XDR;

public class RaceJockeyInfoItem : MonoBehaviour
{
	[SerializeField]
	private UISprite[] _spriteBG;

	public UILabel _labelJockeyGender;

	public UILabel _labelHorseName;
	public UILabel _labelJockeyName;
	public UISprite _spriteWorld;
	public UILabel _labelQWinRatio;
	public UILabel _labelWWinRatio;
	
	public UISprite _spriteQWin;
	public UISprite _spriteWWin;
	public UISprite _spriteCondition;
	[SerializeField]
	protected UISprite _spriteHorseIdx;
	[SerializeField]
	protected UISprite _spriteCollection;
	
	private Vector3 posSpriteQWin;
	private Vector3 posSpriteWWin;

	private float _fMaxWWinRatio;
	private float _fMaxQWinRatio;

	/// <summary>
	/// Full bar width in pixels, reached when a ratio equals the maximum passed in.
	/// </summary>
	private float spritePowerWidth = 97f;
	void Awake ()
	{
		posSpriteQWin = _spriteQWin.gameObject.transform.localPosition;
		posSpriteWWin = _spriteWWin.gameObject.transform.localPosition;
	}

	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, 
						HorseRace_SIM_HorseInfo horseInfo, 
	                    HorseRace_SIM_JockeyInfo jockeyInfo,
						HorseRace_SIM_RaceBestRecord bestRecordInfobool,
	                    int nRankWWinRatio, 
						int nRankQWinRatio,
						float fMaxWWinRatio,
						float fMaxQWinRatio)
	{	
		// Reset to white first because a rank outside 1–3 sets no color, so a reused row would
		// otherwise keep its previous tint.
		_labelWWinRatio.color = new Color(1f, 1f, 1f);
		_labelQWinRatio.color = new Color(1f, 1f, 1f);

		if (nRankWWinRatio == 1)	_labelWWinRatio.color = new Color(0.96f, 0.65f, 0.26f);
		if (nRankWWinRatio == 2)	_labelWWinRatio.color = new Color(0.23f, 0.58f, 0.99f);
		if (nRankWWinRatio == 3)	_labelWWinRatio.color = new Color(0.99f, 0.37f, 0.37f);

		if (nRankQWinRatio == 1)	_labelQWinRatio.color = new Color(0.96f, 0.65f, 0.26f);
		if (nRankQWinRatio == 2)	_labelQWinRatio.color = new Color(0.23f, 0.58f, 0.99f);
		if (nRankQWinRatio == 3)	_labelQWinRatio.color = new Color(0.99f, 0.37f, 0.37f);

		SetHorseIdx(horseInfo.nLaneNumber, horseInfo.nHorseSeq);
		SetHorseName(Global.Inst.GetLocalizationDataName (horseInfo.nHorseSeq.ToString ()));
		SetJockeyName(Global.Inst.GetLocalizationDataName (jockeyInfo.nJockeySeq.ToString ()));

		///성별
		string sexString = string.Empty;
		// Only the bytes M, F and G map to text; any other value leaves the label as "/ " with
		// nothing after it.
		if (jockeyInfo.cSex == (byte)'M') {
			sexString = "M";
		} else if (jockeyInfo.cSex == (byte)'F') {
			sexString = "F";
		}else if (jockeyInfo.cSex == (byte)'G') {
			sexString = "G";
		}
	
		SetJockeyGender (sexString);
	
		// With no races the max fields are not updated, so the bars divide by whatever max this
		// item held before, or by 100 if that was 0.
		if (jockeyInfo.nRaceApplyCount == 0) {
			SetQWinRatio(0);
			SetWWinRatio(0);
		} else {
			_fMaxWWinRatio = fMaxWWinRatio;
			_fMaxQWinRatio = fMaxQWinRatio;

			// The integer product comes before the float division: 3 wins and 2 seconds in 20
			// races give 500/20 = 25.0 for Q, and 300/20 = 15.0 for W.
			SetQWinRatio ((jockeyInfo.nRank1Count + jockeyInfo.nRank2Count) * 100 / (float)jockeyInfo.nRaceApplyCount);
			SetWWinRatio (jockeyInfo.nRank1Count * 100 / (float)jockeyInfo.nRaceApplyCount);
		}
		
		SetHorseCountry (horseInfo.strCountryCode);

		SetJockeySynastry ((RUNNING_STYLE)jockeyInfo.nStyle, (RUNNING_STYLE)horseInfo.nStyle);

		// Rows alternate backgrounds by even or odd idx; item types other than past, live and next
		// leave the sprite name unchanged.
		for (int i = 0; i < _spriteBG.Length; i++)
		{
			bool isEvenIdx = (idx % 2 == 0) ? true : false;

			if (raceItemType == RACEINFO_ITEMTYPE.TYPE_PAST)
			{
				_spriteBG[i].spriteName = isEvenIdx ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
			}
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
			{
				_spriteBG[i].spriteName = isEvenIdx ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)";
			}
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
			{
				_spriteBG[i].spriteName = isEvenIdx ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)";
			}
		}
	}

	/// <summary>
	/// Chooses the up, down or same icon from the jockey and horse running styles; for a
	/// front-runner jockey the horse style is tested with less-than before equality, and any jockey
	/// style other than the three listed gives same.
	/// </summary>
	public void SetJockeySynastry(RUNNING_STYLE eJockeyStyle, RUNNING_STYLE eHorseStyle) 
	{
		if (eJockeyStyle == RUNNING_STYLE.FrontRunner)
		{
			if (eHorseStyle < RUNNING_STYLE.None)_spriteCondition.spriteName = "icon_condition_up";
			else if (eHorseStyle < RUNNING_STYLE.FrontRunner)_spriteCondition.spriteName = "icon_condition_up";
			else if (eHorseStyle == RUNNING_STYLE.Stalker)_spriteCondition.spriteName = "icon_condition_up";
			else if (eHorseStyle == RUNNING_STYLE.Closer)_spriteCondition.spriteName = "icon_condition_down";
			else _spriteCondition.spriteName = "icon_condition_same";
		}
		else if (eJockeyStyle == RUNNING_STYLE.Stalker) 
		{
			if (eHorseStyle == RUNNING_STYLE.None)_spriteCondition.spriteName = "icon_condition_down";
			else if (eHorseStyle == RUNNING_STYLE.FrontRunner)_spriteCondition.spriteName = "icon_condition_down";
			else if (eHorseStyle == RUNNING_STYLE.Stalker)_spriteCondition.spriteName = "icon_condition_up";
			else if (eHorseStyle == RUNNING_STYLE.Closer)_spriteCondition.spriteName = "icon_condition_up";
			else _spriteCondition.spriteName = "icon_condition_same";
		}
		else if (eJockeyStyle == RUNNING_STYLE.Closer) 
		{
			if (eHorseStyle == RUNNING_STYLE.None)_spriteCondition.spriteName = "icon_condition_down";
			else if (eHorseStyle == RUNNING_STYLE.FrontRunner)_spriteCondition.spriteName = "icon_condition_down";
			else if (eHorseStyle == RUNNING_STYLE.Stalker)_spriteCondition.spriteName = "icon_condition_up";
			else if (eHorseStyle == RUNNING_STYLE.Closer)_spriteCondition.spriteName = "icon_condition_up";
			else _spriteCondition.spriteName = "icon_condition_same";
		}
		else 
		{
			_spriteCondition.spriteName = "icon_condition_same";
		}

		// Resizes the sprite to the chosen icon's native size.
		_spriteCondition.MakePixelPerfect();
	}
		
	public void SetHorseName(string strHorseName)
	{
		_labelHorseName.text = strHorseName;
	}
	
	//gender
	public void SetJockeyGender(string strGender)
	{
		_labelJockeyGender.text = "/ " +strGender;		
	}

	//country
	public void SetHorseCountry(string strCountry)
	{
		_spriteWorld.spriteName = "icon_world_" + strCountry;
	}

	public void SetQWinRatio(float fQWinRatio)
	{
		// Exactly 100 prints as "100"; every other value keeps one decimal, so 25 prints as
		// "25.0".
		if (fQWinRatio == 100f)
		{
			string labelWinRatioText = string.Format("{0}", (int)fQWinRatio); 
			_labelQWinRatio.text = labelWinRatioText;
		}
		else
		{
			string labelWinRatioText = string.Format("{0:0.0}", fQWinRatio); 
			_labelQWinRatio.text = labelWinRatioText;
		}

		
		// A zero max becomes 100 so the width is not divided by zero; the replacement is stored in
		// the field and stays for later calls.
		if (_fMaxQWinRatio == 0.0f)
			_fMaxQWinRatio = 100;

		// Example: 97 * 25 / 50 = 48.5, which Convert.ToInt32 rounds to even, giving 48 pixels.
		_spriteQWin.width =  System.Convert.ToInt32(spritePowerWidth * fQWinRatio / _fMaxQWinRatio);
	}
	public void SetWWinRatio(float fWWinRatio)
	{
		if (fWWinRatio == 100f)
		{
			string labelWinRatioText = string.Format("{0}", (int)fWWinRatio); 
			_labelWWinRatio.text = labelWinRatioText;
		}
		else
		{
			string labelWinRatioText = string.Format("{0:0.0}", fWWinRatio); 
			_labelWWinRatio.text = labelWinRatioText;
		}

		

		// Same zero guard and scaling as the Q bar, using the W max.
		if (_fMaxWWinRatio == 0.0f)
			_fMaxWWinRatio = 100;

		_spriteWWin.width =  System.Convert.ToInt32 (spritePowerWidth * fWWinRatio / _fMaxWWinRatio);
		
	}

	public void SetHorseIdx(int nLaneIdx, int nHorseSeq)
	{
		// The lane number picks the betting-number sprite; the collection marker is shown only
		// when the horse seq is a collection item.
		_spriteHorseIdx.spriteName = Global.Inst.GetSkinBettingNum(nLaneIdx);
		_spriteCollection.gameObject.SetActive(Singleton<Collection.CollectionItemManager>.Inst.IsCollectionItem(nHorseSeq));	// 컬렉션 아이템 확인.
	}

	public void SetJockeyName(string strJockeyName)
	{
		_labelJockeyName.text = strJockeyName;
	}
}
