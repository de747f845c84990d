using UnityEngine;
using XDR;

/// <summary>
/// One row of the race-info record tab: the horse's lane, name and its win and top-two rates
/// (percent of its starts), each with a bar scaled against the best rate in the race. The top
/// three rates are coloured gold, blue and red.
/// </summary>
public class RaceTotalRecordItem : MonoBehaviour
{
	[SerializeField]
	private UISprite[] _spriteBG;
	[SerializeField]
	private UISprite _spriteHorseIdx;
	[SerializeField]
	private UISprite _spriteCollection;
	[SerializeField]
	private UILabel _labelHorseName;
	[SerializeField]
	private UILabel _labelWWinRatio;
	[SerializeField]
	private UILabel _labelQWinRatio;
	[SerializeField]
	private UISprite _spriteWWin;
	[SerializeField]
	private UISprite _spriteQWin;

	/// <summary>
	/// Full bar width in pixels; a rate equal to the race's best fills it.
	/// </summary>
	private float spritePowerWidth = 97f;

	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo, HorseRace_SIM_RaceBestRecord bestRecordInfo,
						int nRankWWinRatio, int nRankQWinRatio, float fMaxWWinRatio, float fMaxQWinRatio)
	{
		_spriteHorseIdx.spriteName = Global.Inst.GetSkinBettingNum(horseInfo.nLaneNumber);
		_spriteCollection.gameObject.SetActive(Singleton<Collection.CollectionItemManager>.Inst.IsCollectionItem(horseInfo.nHorseSeq));
		_labelHorseName.text = Global.Inst.GetLocalizationDataName(horseInfo.nHorseSeq.ToString());

		_labelWWinRatio.color = GetRankColor(nRankWWinRatio);
		_labelQWinRatio.color = GetRankColor(nRankQWinRatio);

		// A horse with no starts has no rates and an empty bar.
		float fWWinRatio = 0f;
		float fQWinRatio = 0f;
		if (horseInfo.nRaceApplyCount != 0)
		{
			fWWinRatio = horseInfo.nRank1Count * 100f / horseInfo.nRaceApplyCount;
			fQWinRatio = (horseInfo.nRank1Count + horseInfo.nRank2Count) * 100f / horseInfo.nRaceApplyCount;
		}
		SetRatio(_labelWWinRatio, _spriteWWin, fWWinRatio, fMaxWWinRatio);
		SetRatio(_labelQWinRatio, _spriteQWin, fQWinRatio, fMaxQWinRatio);

		// Rows alternate between two backgrounds per item type.
		bool isEvenIdx = (idx % 2 == 0);
		for (int i = 0; i < _spriteBG.Length; i++)
		{
			if (raceItemType == RACEINFO_ITEMTYPE.TYPE_PAST)
				_spriteBG[i].spriteName = isEvenIdx ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
				_spriteBG[i].spriteName = isEvenIdx ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)";
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
				_spriteBG[i].spriteName = isEvenIdx ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)";
		}
	}

	private Color GetRankColor(int nRank)
	{
		if (nRank == 1) return new Color(0.96f, 0.65f, 0.26f);
		if (nRank == 2) return new Color(0.23f, 0.58f, 0.99f);
		if (nRank == 3) return new Color(0.99f, 0.37f, 0.37f);
		return new Color(1f, 1f, 1f);
	}

	private void SetRatio(UILabel label, UISprite bar, float fRatio, float fMaxRatio)
	{
		// 100 is shown without a decimal to keep the label short.
		if (fRatio == 100f)
			label.text = string.Format("{0}", (int)fRatio);
		else
			label.text = string.Format("{0:0.0}", fRatio);

		// With no best rate in the race the bar is scaled against 100.
		if (fMaxRatio == 0f)
			fMaxRatio = 100f;

		bar.width = System.Convert.ToInt32(spritePowerWidth * fRatio / fMaxRatio);
	}
}
