/*
 * Shows one horse row of the betting-odds list: medal rank, lane number with collection marker,
 * weight, running style, localized name and country flag, plus the bet-type fields that
 * RaceBettingRatio fills afterwards. SetInfo fills the horse fields and resets every bet-type
 * field to blank or hidden, so it must run before those fields are filled for a bet type.
 */
using UnityEngine;
using XDR;

public class RaceBettingRatioItem : MonoBehaviour
{
    [SerializeField]
    UISprite[]      _spriteBG;

    public UISprite _spriteWorld;
    public UISprite _spriteRank;
    public UILabel  _labelHorseName;
    public UILabel  _labelHorseRunningStyle;
    public UILabel  _labelImpost;

    public UISprite _spriteExotic;
    public UILabel  _labelExotic;

    /// <summary>
    /// Five horse-number slots with matching collection markers; this class and RaceBettingRatio
    /// index 0 to 4, so each array needs at least five entries.
    /// </summary>
    public UISprite[] _spriteHorseShowNum;
    public UISprite[] _spriteHorseShowCollec;

    public UILabel  _labelOddsTitle;
    public UILabel  _labelOddsNum;

    public UILabel  _labelOdds2Num;
    public UILabel  _labelOdds4Num;

    // 마필번호
    public UISprite _horseIdxNum;
    public UISprite _horseCollec;

    public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo, int nRank)
    {
        _spriteRank.spriteName = MonoSingleton<Global>.Inst.GetMedalNum(nRank);
        // MakePixelPerfect resizes the widget to the native size of the sprite just assigned.
        _spriteRank.MakePixelPerfect();

        SetHorseIdx(horseInfo.nLaneNumber, horseInfo.nHorseSeq);
        SetImpost(horseInfo.fImpost, horseInfo.fDiffImpost);
        SetHorseRunningStyle(horseInfo.nStyle);

        // The name is a localization lookup keyed by the horse sequence number as text; for
        // example, sequence 1024 looks up "1024".
        _labelHorseName.text = MonoSingleton<Global>.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());
        SetHorseCountry(horseInfo.strCountryCode);

        _labelExotic.text = string.Empty;

        _labelOddsTitle.text = string.Empty;
        _labelOddsNum.text = string.Empty;
        _labelOdds2Num.text = string.Empty;
        _labelOdds4Num.text = string.Empty;
        for(int i=0;i<5;++i)
        {
            _spriteHorseShowNum[i].gameObject.SetActive(false);
        }
        _spriteExotic.gameObject.SetActive(false);

        for (int i = 0; i < _spriteBG.Length; ++i)
        {
            // Every background gets the same name: even rows get the plain cell sprite and odd
            // rows the "2" variant, and item types other than the three below leave the
            // backgrounds unchanged.
            bool bColorEven = idx % 2 == 0 ? true : false;
            if (raceItemType == RACEINFO_ITEMTYPE.TYPE_OLDRESULT)
            {
                _spriteBG[i].spriteName = bColorEven ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
            }
            else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
            {
                _spriteBG[i].spriteName = bColorEven ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)";
            }
            else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
            {
                _spriteBG[i].spriteName = bColorEven ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)";
            }
        }    
    }

    public void SetHorseName(string strHorseName)
    {
        _labelHorseName.text = strHorseName;
    }

    public void SetHorseCountry(string strCountry)
    {
        // The country code is appended to the prefix, so code "KR" gives "icon_world_KR".
        _spriteWorld.spriteName = "icon_world_" + strCountry;;
    }

    public void SetImpost(float fImpost, float fChangeImpost)
    {
        string strImpost;

        // 농은
        if (fChangeImpost > 0.0f)
        {
            // Positive changes get an explicit sign and every change is rounded to a whole number:
            // weight 54 with change 2 shows "54(+2)", with change -1 "54(-1)", and with 0 "54(0)".
            strImpost = string.Format("{0}({1:+0})", fImpost, fChangeImpost);
        }
        else
        {
            strImpost = string.Format("{0}({1:0})", fImpost, fChangeImpost);
        }
        _labelImpost.text = strImpost;
    }

    public void SetHorseIdx(int nLaneIdx, int nHorseSeq)
    {
        _horseIdxNum.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nLaneIdx);
        _horseCollec.gameObject.SetActive(Singleton<Collection.CollectionItemManager>.Inst.IsCollectionItem(nHorseSeq));
    }

    public void SetHorseRunningStyle(int nRunningType)
    {
        // The key is built from the style number, so style 2 looks up "RunningStyle_2".
        string strHorseRunningStyle = MonoSingleton<Global>.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
        _labelHorseRunningStyle.text = strHorseRunningStyle;
    }
}
