/*
 * Fills one row of a race record table. SetInfo takes a horse entry, a jockey entry, a best-record
 * entry and the row's finishing rank, and passes each value to a small setter that writes text,
 * picks a sprite name or sets a colour on the NGUI widgets assigned in the inspector. Times arrive
 * as float seconds and are scaled to whole milliseconds before the setters split them into
 * minutes, seconds and tenths. Names and running styles are looked up through the Global
 * singleton's localization calls. The setters are public and do not depend on each other, so a
 * caller can also use one alone to change a single field of a row that is already filled.
 */
using UnityEngine;
using System;
using Collection;
using XDR;

public class RaceRecordItem : MonoBehaviour {
	
	/// <summary>
	/// Background sprites of the row; SetInfo gives all of them the same alternating skin.
	/// </summary>
	[SerializeField] private UISprite[] _spriteBG;
	
	public UISprite _spriteRank;
	public UISprite _spriteWorld;
	public UILabel _labelHorseName;
	public UILabel _labelHorseRunningStyle;
	public UILabel _labelJockeyName;
	
	/// <summary>
	/// Labels for the total time, the G3F time and the distance text, filled by the three setters
	/// below.
	/// </summary>
	public UILabel _labelResultRecord;
	public UILabel _labelG3FRecord;
	public UILabel _labelResultDiff;

	[SerializeField] protected UISprite _spriteHorseIdxNum;
	[SerializeField] protected UISprite _spriteHorseCollec;

	[SerializeField] private UILabel _labelImpost;

	[SerializeField]
	private UISprite _spriteJockeyCondition;

	/// <summary>
	/// The result label is coloured only when nRank is 1 to 3 and the best record is nonzero. Any
	/// other case leaves it white. The row index picks the background stripe: even rows get the
	/// first skin name of each pair.
	/// </summary>
	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo, int nRank)
	{
		//순위기록
		_labelResultRecord.color = new Color(1, 1, 1);
		// Both labels go back to white first, so a row that is filled again does not keep the
		// colour of its earlier rank.
		_labelG3FRecord.color = new Color(1, 1, 1);

		if(nRank == 1 && bestRecordInfo.fRecord != 0)
		{
			_labelResultRecord.color = new Color(0.96f, 0.77f, 0.24f);
		}
		else if(nRank == 2 && bestRecordInfo.fRecord != 0)
		{
			_labelResultRecord.color = new Color(0.23f, 0.58f, 0.99f);
		}
		else if(nRank == 3 && bestRecordInfo.fRecord != 0)
		{
			_labelResultRecord.color = new Color(0.99f, 0.37f, 0.37f);
		}

		//부담중량
		SetImpost(horseInfo.fImpost, horseInfo.fDiffImpost);

		//result rank
		string ranknum = MonoSingleton<Global>.Inst.GetMedalNum(nRank);
		_spriteRank.spriteName = ranknum;
				
		//기록
		SetResultRecord((long)(horseInfo.fRecord * 1000));
		
		//3F
		SetG3FRecord((long)(horseInfo.fG3F * 1000));
		
		//착순차
		SetResultDiff(horseInfo.fDiffDist);
		
		_spriteRank.spriteName = MonoSingleton<Global>.Inst.GetMedalNum(nRank);
		// Resizes the NGUI widget to the pixel size of the sprite that was just chosen.
		_spriteRank.MakePixelPerfect();
		
		//말번호
		SetHorseIdx(horseInfo.nLaneNumber, horseInfo.nHorseSeq);
		
		//기수 승
		SetJockeySynastry((RUNNING_STYLE)jockeyInfo.nStyle, (RUNNING_STYLE)horseInfo.nStyle);
		
		//자키명
		_labelJockeyName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(jockeyInfo.nJockeySeq.ToString());
		
		//말이름
		_labelHorseName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());
		SetHorseRunningStyle (horseInfo.nStyle);				// 말 뛰는방식
		SetHorseCountry(horseInfo.strCountryCode);
		
		// Every background sprite gets the stripe for this row, and item types other than the
		// three listed leave the names unchanged. Example: idx 3 with TYPE_LIVE is odd, so the
		// second live skin name is used.
		for(int i = 0; i < _spriteBG.Length; i++)
		{
			bool even = idx % 2 == 0 ? true : false;
			if((int)raceItemType == (int)RACEINFO_ITEMTYPE.TYPE_RESULT)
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
	}
	
	public void SetHorseName(string strHorseName)
	{
		_labelHorseName.text = strHorseName;
	}
	
	public void SetHorseCountry(string strCountry)
	{
		// The code is appended to a fixed prefix, so KR selects icon_world_KR. A null code gives
		// the bare prefix.
		_spriteWorld.spriteName = "icon_world_" + strCountry;
	}
	
	/// <summary>
	/// Expects whole milliseconds and truncates to tenths of a second. Example: 83456 is 83 whole
	/// seconds, which gives 01 minute and 23 seconds, and 83456 / 100 % 10 gives 4 tenths, shown as
	/// 01:23.4.
	/// </summary>
	public void SetResultRecord(long llRecord)
	{
		long nowRecord = llRecord;

		int nMin = (int)(nowRecord / 1000) / 60;
		int nSec = (int)(nowRecord / 1000) % 60;
		int nDot = (int)(nowRecord / 100 % 10);
		
		string strText = string.Format("{0:00}:{1:00}.{2:0}",nMin, nSec, nDot);
		_labelResultRecord.text = strText;
	}
	
	/// <summary>
	/// Shows only seconds and tenths, because % 60 drops whole minutes. Example: 36789 shows 36.7,
	/// and 65200 shows 05.2.
	/// </summary>
	public void SetG3FRecord(long llRecord)
	{
		long nowRecord = llRecord;
		
		int nSec = (int)(nowRecord / 1000) % 60;
		int nSecDot = (int)(nowRecord / 100 % 10);
		
		string strText = string.Format("{0:00}.{1:0}", nSec, nSecDot);
		_labelG3FRecord.text = strText;
	}
	
	/// <summary>
	/// Divides the distance by 2.4 and splits the result into a whole count and the thousandths of
	/// its remainder, which together choose the text. With a zero count, the remainder picks a
	/// localized term or a fraction. Otherwise the count is shown with a quarter fraction, or
	/// rounded when the remainder is close to a whole number. The label is made visible whatever
	/// the result.
	/// </summary>
	public void SetResultDiff(float diff)
	{
		//착순차
		float fDiff = (float)(diff / 2.4f);
		
		// Both casts truncate. Example: a diff of 6.0 gives about 2.5, which is a count of 2 and a
		// remainder near 500.
		int nHeadCnt = (int)fDiff;
		int nHeadRemain = (int)(fDiff * 1000) % 1000;
		
		string strDiff = string.Empty;
		if(nHeadCnt == 0)
		{
			// Example: a diff of 0.36 gives about 0.15, a remainder near 150, and the Result_Neck
			// text. A diff of 1.2 gives 0.5 and shows 1/2.
			if(nHeadRemain == 0)
			{
				strDiff = "-";
			}
			else if(nHeadRemain > 0 && nHeadRemain < 100)
			{
				strDiff = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_Nose");
			}
			else if(nHeadRemain >= 100 && nHeadRemain < 218)
			{
				strDiff = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_Neck");
			}
			else if(nHeadRemain >= 218 && nHeadRemain < 400)
			{
				strDiff = MonoSingleton<Global>.Inst.GetLocalizationValue("Result_Head");
			}
			else if(nHeadRemain >= 400 && nHeadRemain < 625)
			{
				strDiff = "1/2";
			}
			else if(nHeadRemain >= 625 && nHeadRemain < 875)
			{
				strDiff = "3/4";
			}
			else if(nHeadRemain >= 875)
			{
				strDiff = "1";
			}		
		}
		else//착순차가 정수일경우 정상적으로 표시
		{
			//125 <= 착순차 <= 875
			if(nHeadRemain >= 125 && nHeadRemain <= 875)
			{
				string strDigit = System.Convert.ToString(nHeadCnt);				
				string strFraction = string.Empty;
				if(nHeadRemain >= 125 && nHeadRemain < 375)
				{
					strFraction = "1/4";
				}
				else if(nHeadRemain >= 375 && nHeadRemain < 625)
				{
					strFraction = "1/2";
				}
				else if(nHeadRemain >= 625 && nHeadRemain < 875)
				{
					strFraction = "3/4";
				}				
				
				strDiff = string.Format("{0} {1}",strDigit, strFraction);
			}
			//125 미만과 875 초과일 경우 반올림
			else
			{
				int roundNum = nHeadCnt;
				// Here the remainder is either below 125 or above 875, so this test adds one only
				// in the second case. Example: a diff of 7.0 gives 2.916 and a remainder of 916,
				// shown as 3. A diff of 5.0 gives a remainder of 83, shown as 2.
				if(nHeadRemain > 750)
					roundNum += 1;

				strDiff = System.Convert.ToString(roundNum);
			}
		}
		
		_labelResultDiff.text = strDiff;
		_labelResultDiff.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The lane number picks the number sprite. The collection marker is shown only when
	/// CollectionItemManager reports the horse's sequence number as a collection item.
	/// </summary>
	public void SetHorseIdx(int nLaneIdx, int nHorseSeq)
	{
		_spriteHorseIdxNum.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nLaneIdx);
		_spriteHorseCollec.gameObject.SetActive(CollectionItemManager.Inst.IsCollectionItem(nHorseSeq));
    }
	
	public void SetJockeyName(string strJockeyName)
	{
		_labelJockeyName.text = strJockeyName;
	}
		
	/// <summary>
	/// The style number is appended to a localization key, so style 2 looks up RunningStyle_2.
	/// </summary>
	public void SetHorseRunningStyle(int nRunningType)
	{
		string str = MonoSingleton<Global>.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
		_labelHorseRunningStyle.text = str;
	}
	
	
	/// <summary>
	/// A positive change is printed with a leading plus by the +0 format, and a zero or negative
	/// change with the plain 0 format, both as whole numbers. The weight uses default float text.
	/// Example: 55.5 and 2 give 55.5(+2), and 55 and -1 give 55(-1).
	/// </summary>
	public void SetImpost(float fImpost, float fChangeImpost)
	{
		string strChangeText;
						
		if(fChangeImpost > 0)
		{				
			strChangeText = string.Format("{0}({1:+0})", fImpost, fChangeImpost);
		}
		else
		{
			strChangeText = string.Format("{0}({1:0})", fImpost, fChangeImpost);
		}
					
		_labelImpost.text = strChangeText;
	}
	
	/// <summary>
	/// A FrontRunner jockey gets up with a None, FrontRunner or Stalker horse and down with a
	/// Closer. A Stalker or Closer jockey gets down with None or FrontRunner and up with Stalker or
	/// Closer. Any other jockey style, or a horse style outside these four, gives same.
	/// </summary>
	public void SetJockeySynastry(RUNNING_STYLE eJockeyStyle, RUNNING_STYLE eHorseStyle)
	{																		//기수 승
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
		
		// Resizes the widget to the pixel size of the chosen icon.
		_spriteJockeyCondition.MakePixelPerfect();
	}			
}
