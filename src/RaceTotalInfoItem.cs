/*
 * Renders one row of the race info list. SetInfo receives precomputed ranks and a maximum from the
 * list, and passes the horse and jockey data to setters that write labels, choose icon sprites and
 * size bar sprites. Power values arrive as fractions and are scaled to percentages. The jockey win
 * rate is computed from win and race counts, and its bar is scaled against the maximum kept in
 * _fMaxWWinRatio. Highlights follow the sort type stored in GlobalData, and during the tutorial
 * the row turns off its drag scrolling when it is enabled.
 */
using UnityEngine;
using System;
using Collection;
using XDR;

public class RaceTotalInfoItem : MonoBehaviour
{
	/// <summary>
	/// One highlight sprite for each entry of sortType, matched by index.
	/// </summary>
	[SerializeField] private UISprite[]		_spriteHighlight;
	[SerializeField] private RACEINFO_SORTTYPE[] sortType;
	[SerializeField] private UISprite[] _spriteBG;

	public UILabel _labelCloserPower;
	public UILabel _labelFrontRunnerPower;

	[SerializeField] protected UISprite _spriteHorseIdx;
	[SerializeField] protected UISprite _spriteCollection;
	
	[SerializeField] protected UIDragScrollView _dragScrollView;

	public UILabel _labelImpost;
	public UILabel _labelJockeyName;
	public UISprite _spriteJockeyCondition;

	public UILabel _labelHorseRunningStyle;
	public UISprite _spriteCondition;
	public UISprite _spriteFrontRunnerPower;
	public UISprite _spriteCloserPower;
	public UISprite _spriteRecentRace;
	Vector3 posFrontRunnerPower;
	Vector3 posCloserPower;
	Vector3 posCondition1;
	
	[SerializeField] private UILabel	_labelJockeyWinningRate;
	[SerializeField] private UISprite	_spriteJockeyWinningRate;

	private int _nHorseStyle;
	/// <summary>
	/// Maximum ratio for the jockey bar. SetInfo stores it before SetJockeyWWinRatio reads it, and
	/// a value of 0 is read as 100.
	/// </summary>
	private float _fMaxWWinRatio;

	/// <summary>
	/// Full widths of the power bars and of the jockey win rate bar, reached at 100 percent and at
	/// the maximum ratio.
	/// </summary>
	private float spritePowerWidth = 151f;
	private float spriteJockeyWinRateWidth = 116f;
	/// <summary>
	/// Stores the starting local positions of both power sprites once, before any width changes.
	/// </summary>
	void Awake()
	{
		posFrontRunnerPower = _spriteFrontRunnerPower.gameObject.transform.localPosition;
		posCloserPower = _spriteCloserPower.gameObject.transform.localPosition;
	}
	
	void OnEnable()
	{
		// During the tutorial, the row stops passing drags to its scroll view.
		if(Global.Inst.IsTutorial())
		{
			_dragScrollView.enabled = false;
		}
	}

	/// <summary>
	/// szLast5Record is expected to hold zero for an empty slot, because the averaging below counts
	/// only nonzero entries.
	/// </summary>
	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo, int nRank,
						bool bRank1FrontRunnerPower, bool bRank1CloserPower, int nRankWWinRatio, float fMaxWWinRatio)
	{		
		// 마번호 설정
		SetHorseIdx(horseInfo.nLaneNumber, horseInfo.nHorseSeq);
		
		//부담중량
		SetImpost(horseInfo.fImpost, horseInfo.fDiffImpost);
		
		//마 런닝 스타일
		SetHorseRunningStyle(horseInfo.nStyle);
		
		//컨디션 (체력)...
		SetCondition(horseInfo.nCondition);		
		
		//자키 이름
		_labelJockeyName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(jockeyInfo.nJockeySeq.ToString());
		
		//퍼스트 파워
		SetFrontRunnerPower(horseInfo.fFrontRunnerPower * 100, bRank1FrontRunnerPower);
		
		//클로져 파워
		SetCloserPower(horseInfo.fCloserRunnerPower * 100, bRank1CloserPower); 

		//최근 경주 성적
		int nRank1 = horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK5];
		// The middle entries that hold a race are averaged with integer division. For example,
		// 4, 2, 6 gives 4, and 5, 5, 6 gives 5.
		int nRank2Count = (horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK4] != 0 ? 1 : 0) + (horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK3] != 0 ? 1 : 0) + (horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK2] != 0 ? 1 : 0);
		int nRank2 = nRank2Count == 0 ? 0 : (horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK4] + horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK3] + horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK2]) / nRank2Count;
		// The average of the middle entries sits between the RANK5 and RANK1 entries, and
		// SetRecentRace compares it against both.
		int nRank3 = horseInfo.szLast5Record[(int)Define.eRANKINFO_RANK1];
		SetRecentRace( nRank1, nRank2, nRank3 );
		
		//자기 승
		SetJockeySynastry((RUNNING_STYLE)jockeyInfo.nStyle, (RUNNING_STYLE)horseInfo.nStyle);
		
		_nHorseStyle = horseInfo.nStyle;
				
		for(int i = 0; i < _spriteBG.Length; i++)
		{
			bool even = idx % 2 == 0 ? true : false;
			if( (int)raceItemType == (int)RACEINFO_ITEMTYPE.TYPE_RESULT)
			{
				_spriteBG[i].spriteName = even ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
			}
			else if(raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
			{
				_spriteBG[i].spriteName = even ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)";
			}
			else if(raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
			{
				_spriteBG[i].spriteName = even ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)" ;
			}
		}
		
		SetFrontRunnerPower(horseInfo.fFrontRunnerPower * 100, bRank1FrontRunnerPower);
		SetCloserPower(horseInfo.fCloserRunnerPower * 100, bRank1CloserPower);

		// Jockey W Win Ratio(기수 승률 추가)
		if(jockeyInfo.nRaceApplyCount == 0)
		{
			// With no races applied, the rate is 0 and the stored maximum stays as it was. The bar
			// width is 0 in that case anyway.
			SetJockeyWWinRatio(0);
		}
		else
		{
			_fMaxWWinRatio = fMaxWWinRatio;
			// Example: 3 wins in 12 races give 25, shown as 25.0.
			SetJockeyWWinRatio(jockeyInfo.nRank1Count * 100f / jockeyInfo.nRaceApplyCount );
		}
		// highlight 
		for(int i = 0; i < sortType.Length; ++i)
		{
			// Only the highlight whose sort type matches the current GlobalData sort is shown.
			// _spriteHighlight must be at least as long as sortType.
			_spriteHighlight[i].gameObject.SetActive(Singleton<GlobalData>.Inst.raceInfoSortType == sortType[i]);
		}
	}

	/// <summary>
	/// The label shows the truncated percent. The bar width is that share of 151, rounded by
	/// Convert.ToInt32. Example: 62.4 shows 62 and gives a width of 94. The top-ranked horse gets a
	/// separate label colour, and all others are white.
	/// </summary>
	public void SetCloserPower(float fCloserPowerPercent, bool bRank1)
	{
		string closerPowerPoint = Convert.ToString((int)fCloserPowerPercent);
		_labelCloserPower.text = closerPowerPoint;
		
		float cloerPower = spritePowerWidth * (fCloserPowerPercent / 100);
		_spriteCloserPower.width = Convert.ToInt32(cloerPower);
		
		if(bRank1)
		{
			_labelCloserPower.color = new Color(0.96f, 0.65f, 0.26f);
		}
		else
		{
			_labelCloserPower.color = new Color(1, 1, 1);
		}
	}

	/// <summary>
	/// Works like SetCloserPower, for the front runner label and bar.
	/// </summary>
	public void SetFrontRunnerPower(float fFrontRunnerPowerPercent, bool bRank1)
	{
		string frontRunnerPowerPoint = Convert.ToString((int)fFrontRunnerPowerPercent);
		_labelFrontRunnerPower.text = frontRunnerPowerPoint;
		
		float frontRunnerPower = spritePowerWidth * (fFrontRunnerPowerPercent / 100);
		_spriteFrontRunnerPower.width = Convert.ToInt32(frontRunnerPower);
		
		if(bRank1)
		{
			_labelFrontRunnerPower.color = new Color(0.96f, 0.65f, 0.26f);
		}
		else
		{
			_labelFrontRunnerPower.color = new Color(1, 1, 1);
		}
	}

	public void SetHorseIdx(int nLaneIdx, int nHorseSeq)
	{
		_spriteHorseIdx.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nLaneIdx);
		_spriteCollection.gameObject.SetActive(CollectionItemManager.Inst.IsCollectionItem(nHorseSeq));
	}
		
	/// <summary>
	/// Both numbers are truncated to int before formatting, with a space before the bracket.
	/// Example: 55.5 and 1.7 give 55 (+1).
	/// </summary>
	public void SetImpost(float fImpost, float fChangeImpost)
	{
		string strChangeText = string.Empty;
						
		if(fChangeImpost > 0)
		{				
			strChangeText = string.Format("{0} ({1:+0})", (int)fImpost, (int)fChangeImpost);
		}
		else
		{
			strChangeText = string.Format("{0} ({1:0})", (int)fImpost, (int)fChangeImpost);
		}
					
		_labelImpost.text = strChangeText;
	}
	
	public void SetJockeyName(string strJockeyName)
	{
		_labelJockeyName.text = strJockeyName;
	}
		
	public void SetHorseRunningStyle(int nRunningType)
	{
		string str = MonoSingleton<Global>.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
		_labelHorseRunningStyle.text = str;
	}
	
	/// <summary>
	/// Values 4 and 5 show up, 2 and 3 show same, and 0 and 1 show down. Any other value keeps the
	/// previous sprite and only resizes it.
	/// </summary>
	public void SetCondition(int nUpDown)
	{
		if(nUpDown == 5)
		{
			_spriteCondition.spriteName = "icon_condition_up";
		}
		else if(nUpDown == 4)
		{
			_spriteCondition.spriteName = "icon_condition_up";
		}
		else if(nUpDown == 3)
		{
			_spriteCondition.spriteName = "icon_condition_same";
		}
		else if(nUpDown == 2)
		{
			_spriteCondition.spriteName = "icon_condition_same";
		}
		else if(nUpDown == 1)
		{
			_spriteCondition.spriteName = "icon_condition_down";
		}
		else if(nUpDown == 0)
		{
			_spriteCondition.spriteName = "icon_condition_down";
		}
		_spriteCondition.MakePixelPerfect();
	}
	
	/// <summary>
	/// Compares the three values in pairs: amount is the first minus the second, and des is the
	/// second minus the third. A difference of 2 or more in either direction counts as a change.
	/// When the first value is 0, only des decides, and when the first two are 0, icon_racent_3 is
	/// used. Example: 8, 5, 2 give amount 3 and des 3, so icon_racent_2. 2, 5, 8 give
	/// icon_racent_7. 5, 5, 2 give amount 0 and des 3, so icon_racent_4.
	/// </summary>
	public void SetRecentRace(int nRank1, int nRank2, int nRank3)
	{
		//최근 경주
		if(nRank1 == 0 && nRank2 == 0)
		{
			_spriteRecentRace.spriteName =  "icon_racent_3";
		}
		else if(nRank1 == 0)
		{
			int des = nRank2 - nRank3;
			if( des >= 2)
			{
				_spriteRecentRace.spriteName =  "icon_racent_2";
			}
			else if(des <= -2)
			{
				_spriteRecentRace.spriteName =  "icon_racent_1";
			}
			else
			{
				_spriteRecentRace.spriteName =  "icon_racent_3";
			}
		}
		else
		{
			int amount = nRank1 - nRank2;
			int des = nRank2 - nRank3;
			//상승일때
			if(des >= 2)
			{
				if(amount >= 2)
				{
					_spriteRecentRace.spriteName = "icon_racent_2";	
				}
				else if(amount <= -2)
				{
					_spriteRecentRace.spriteName = "icon_racent_6";
				}
				else
				{
					_spriteRecentRace.spriteName =  "icon_racent_4";
				}
			}
			//하락일때
			else if(des <= -2)
			{			
				if(amount >= 2)
				{
					_spriteRecentRace.spriteName =  "icon_racent_2";
				}
				else if(amount <= -2)
				{
					_spriteRecentRace.spriteName =  "icon_racent_7";
				}
				else
				{
					_spriteRecentRace.spriteName =  "icon_racent_5";
				}
			}
			else//그 외
			{
				//상승
				if(amount >= 2)
				{
					_spriteRecentRace.spriteName =  "icon_racent_9";
				}
				//하락
				else if(amount <= -2)
				{	
					_spriteRecentRace.spriteName =  "icon_racent_8";
				}
				//그 외
				else
				{
					_spriteRecentRace.spriteName =  "icon_racent_3";
				}
			}
		}
		_spriteRecentRace.MakePixelPerfect();
	}

	/// <summary>
	/// Exactly 100 is printed with no decimal, and any other value with one, such as 25.0. The bar
	/// width is the value's share of the maximum times 116, so 20 against a maximum of 40 gives 58.
	/// A zero maximum is replaced by 100 so there is no division by zero.
	/// </summary>
	public void SetJockeyWWinRatio(float fWWinRatio)
	{
		if(fWWinRatio == 100f)
		{
			string JockeyWinningPoint = string.Format("{0}", (int)fWWinRatio);
			_labelJockeyWinningRate.text = JockeyWinningPoint;
		}
		else
		{
			string JockeyWinningPoint = string.Format("{0:0.0}", fWWinRatio);
			_labelJockeyWinningRate.text = JockeyWinningPoint;
		}
		
		if(_fMaxWWinRatio.Equals(0))
		{
			_fMaxWWinRatio = 100;
		}

		_spriteJockeyWinningRate.width = Convert.ToInt32 (spriteJockeyWinRateWidth * fWWinRatio / _fMaxWWinRatio);
	}
	
	
	/// <summary>
	/// A FrontRunner jockey gets up with None, FrontRunner or Stalker horses and down with Closer.
	/// Stalker and Closer jockeys get up with Stalker or Closer and down with None or FrontRunner.
	/// Anything else gives same.
	/// </summary>
	public void SetJockeySynastry(RUNNING_STYLE eJockeyStyle, RUNNING_STYLE eHorseStyle)
	{
		if(eJockeyStyle == RUNNING_STYLE.FrontRunner)
		{
			switch(eHorseStyle)
			{
			case RUNNING_STYLE.None:
				_spriteJockeyCondition.spriteName = "icon_condition_up";
				break;
			case RUNNING_STYLE.FrontRunner:
				_spriteJockeyCondition.spriteName = "icon_condition_up";
				break;
			case RUNNING_STYLE.Stalker:
				_spriteJockeyCondition.spriteName = "icon_condition_up";					
				break;
			case RUNNING_STYLE.Closer:
				_spriteJockeyCondition.spriteName = "icon_condition_down";
				break;
			default:
				_spriteJockeyCondition.spriteName = "icon_condition_same";
				break;
			}
		}
		else if(eJockeyStyle == RUNNING_STYLE.Stalker)
		{
			switch(eHorseStyle)
			{
			case RUNNING_STYLE.None:
				_spriteJockeyCondition.spriteName = "icon_condition_down";
				break;
			case RUNNING_STYLE.FrontRunner:
				_spriteJockeyCondition.spriteName = "icon_condition_down";
				break;
			case RUNNING_STYLE.Stalker:
				_spriteJockeyCondition.spriteName = "icon_condition_up";
				break;
			case RUNNING_STYLE.Closer:
				_spriteJockeyCondition.spriteName = "icon_condition_up";
				break;
			default:
				_spriteJockeyCondition.spriteName = "icon_condition_same";
				break;
			}						
		}
		else if(eJockeyStyle == RUNNING_STYLE.Closer)
		{
			switch(eHorseStyle)
			{
			case RUNNING_STYLE.None:
				_spriteJockeyCondition.spriteName = "icon_condition_down";
				break;
			case RUNNING_STYLE.FrontRunner:
				_spriteJockeyCondition.spriteName = "icon_condition_down";
				break;
			case RUNNING_STYLE.Stalker:
				_spriteJockeyCondition.spriteName = "icon_condition_up";
				break;
			case RUNNING_STYLE.Closer:
				_spriteJockeyCondition.spriteName = "icon_condition_up";
				break;
			default:
				_spriteJockeyCondition.spriteName = "icon_condition_same";
				break;
			}
		}
		else
		{
			_spriteJockeyCondition.spriteName = "icon_condition_same";
		}
		
		_spriteJockeyCondition.MakePixelPerfect();
	}			
}
