/*
 * Fills one race info row with a horse's last-five-race averages and its best record. SetInfo
 * colors the record labels and sets medal sprites from the ranks passed in, then hands the raw
 * values to SetHorseAverageRec, SetHorseBestRec, SetHorseIdx and SetHorseRunningStyle. It finishes
 * by picking the row background and the sort-column highlight. The public setters only write
 * labels and sprites, so each can refresh one part of the row on its own.
 */
using UnityEngine;
using Collection;
using XDR;

public class RaceLastRecordItem : MonoBehaviour
{
    [SerializeField]
	private UISprite[] _spriteHighlight;
    [SerializeField]
    private RACEINFO_SORTTYPE[] sortType;

    [SerializeField]
    private UISprite[] _spriteBG;
    private string strSpriteCell1 = "skin_raceinfo_pastcell_bg(3.3)(3.3)";
	private string strSpriteCell2 = "skin_raceinfo_pastcell2_bg(3.3)(3.3)";

	public UILabel _labelAverageRecG3F;
	public UILabel _labelAverageRecRecord;
	public UILabel _labelAverageRecS1F;

	public UILabel _labelBestRecRecord;
	public UILabel _labelBestRecWaterContain;

	[SerializeField]
	private UISprite _spriteHorseIdx;
	[SerializeField]
	private UISprite _spriteCollection;
	public UILabel _labelHorseRunningStyle;
	public UISprite _spriteAvgRecRank;
	public UISprite _spriteBestRecRank;

    [SerializeField]
	protected UISprite _spriteWeather;
	
	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType, HorseRace_SIM_HorseInfo horseInfo, HorseRace_SIM_JockeyInfo jockeyInfo
		, HorseRace_SIM_RaceBestRecord bestRecordInfo, int nBestRecRank, int nAverageRecRank)
	{
		// Resetting to white first means a rank outside 1 to 3, or a zero average, leaves the
		// label white rather than keeping a color set by an earlier call.
		_labelAverageRecS1F.color = new Color(255f/255f, 255f/255f, 255f/255f);
		_labelAverageRecG3F.color = new Color(255f/255f, 255f/255f, 255f/255f);
		_labelAverageRecRecord.color = new Color(255f/255f, 255f/255f, 255f/255f);
		_spriteAvgRecRank.gameObject.SetActive(false);

		float fAverageRec = horseInfo.fLast5GameAveRecord;
		// Ranks 1, 2 and 3 get gold, blue and red, but only for a nonzero average, so a horse with
		// no record never gets a podium color.
		if (nAverageRecRank == 1 && fAverageRec != 0)
		{
			_labelAverageRecRecord.color = new Color(245f/255f, 166f/255f, 66f/255f);
		}
		else if (nAverageRecRank == 2 && fAverageRec != 0)
		{
			_labelAverageRecRecord.color = new Color(59f/255f, 149f/255f, 253f/255f);
		}
		else if (nAverageRecRank == 3 && fAverageRec != 0)
		{
			_labelAverageRecRecord.color = new Color(253f/255f, 94f/255f, 95f/255f);
		}
		_spriteAvgRecRank.spriteName = Global.Inst.GetMedalNum(nAverageRecRank);
		_spriteAvgRecRank.gameObject.SetActive(true);

		_spriteAvgRecRank.MakePixelPerfect();
		
		_labelBestRecRecord.color = new Color(255f/255f, 255f/255f, 255f/255f);
		_spriteBestRecRank.gameObject.SetActive(false);

		float fBestRec = bestRecordInfo.fRecord;
		if (nBestRecRank == 1 && fBestRec != 0)
		{
			_labelBestRecRecord.color = new Color(245f/255f, 166f/255f, 66f/255f);
		}
		else if (nBestRecRank == 2 && fBestRec != 0)
		{
			_labelBestRecRecord.color = new Color(59f/255f, 149f/255f, 253f/255f);
		}
		else if (nBestRecRank == 3 && fBestRec != 0)
		{
			_labelBestRecRecord.color = new Color(253f/255f, 94f/255f, 95f/255f);
		}
		_spriteBestRecRank.spriteName = Global.Inst.GetMedalNum(nBestRecRank);
		_spriteBestRecRank.gameObject.SetActive(true);
		
		_spriteBestRecRank.MakePixelPerfect();

		// Seconds are scaled to whole milliseconds and the cast truncates, so 83.47 becomes 83470
		// and is shown as 01:23.4.
		SetHorseAverageRec(horseInfo.fS1FLast5GameAveRecord, horseInfo.fG1FLast5GameAveRecord, horseInfo.fG3FLast5GameAveRecord, (long)(horseInfo.fLast5GameAveRecord * 1000));
		// The water content ratio is truncated to an int, so 12.8 is shown as 12%.
		SetHorseBestRec(Global.DateTimeFromUnixTimestampSeconds(bestRecordInfo.llDate), bestRecordInfo.nRaceOrder, bestRecordInfo.nWeather, (int)bestRecordInfo.fWaterContentRatio, (long)(bestRecordInfo.fRecord * 1000), bestRecordInfo.fG3F);
		SetHorseIdx(horseInfo.nLaneNumber, horseInfo.nHorseSeq);
		SetHorseRunningStyle(horseInfo.nStyle);

		for (int i = 0; i < _spriteBG.Length; i++)
		{
			// Even idx picks the plain cell sprite and odd idx the "2" variant, so rows alternate.
			// An item type other than past, live or next leaves the sprite unchanged.
			bool isOddNumber = (idx % 2 == 0) ? true : false;
			if (raceItemType == RACEINFO_ITEMTYPE.TYPE_PAST)
			{
				_spriteBG[i].spriteName = isOddNumber ? strSpriteCell1 : strSpriteCell2;
			}
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
			{
				_spriteBG[i].spriteName = isOddNumber ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)";
			}
			else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
			{
				_spriteBG[i].spriteName = isOddNumber ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)";
			}
		}

		for (int i=0 ; i<sortType.Length ; ++i)
		{
			_spriteHighlight[i].gameObject.SetActive( GlobalData.Inst.raceInfoSortType == sortType[i] );
		}
	}
	
	public void SetHorseAverageRec(float fS1f, float fG1F, float fG3F, long llRecordTm)
	{
		if (fS1f == 0)
		{
			_labelAverageRecS1F.text = "-";
		}
		else
		{
			_labelAverageRecS1F.text = string.Format("{0:0.0}", fS1f);
		}

		if (fG3F == 0)
		{
			_labelAverageRecG3F.text = "-";
		}
		else
		{
			_labelAverageRecG3F.text = string.Format("{0:0.0}", fG3F);
		}

		if (llRecordTm == 0)
		{
			_labelAverageRecRecord.text = "-";
		}
		else
		{
			// llRecordTm is in milliseconds: 83470 gives 1 minute, 23 seconds and tenth digit 4
			// (834 % 10), so the label reads 01:23.4. Hundredths and thousandths are dropped.
			int iMinute = (int)(llRecordTm / 1000) / 60;
			int iSec	= (int)(llRecordTm / 1000)%60;
			int iMSec	= (int)((llRecordTm/100)%10);

			string strText = string.Format("{0:00}:{1:00}.{2:0}", iMinute, iSec, iMSec);
			_labelAverageRecRecord.text = strText; 
		}
	}

	public void SetHorseBestRec(System.DateTime dateTime, int nOrder, int nWeather, int nWaterContain, long llRecordTm, float fG3F)
	{
		// A zero best time dashes both labels and hides the weather icon, so no stale weather
		// sprite is left showing.
		if (llRecordTm == 0)
		{
			_labelBestRecRecord.text = "-";
			_labelBestRecWaterContain.text = "-";
			_spriteWeather.gameObject.SetActive(false);
		}
		else
		{
			_labelBestRecWaterContain.text = nWaterContain.ToString() + "%";
			int iMinute = (int)(llRecordTm / 1000) / 60;
			int iSec	= (int)(llRecordTm / 1000)%60;
			int iMSec	= (int)((llRecordTm/100)%10);

			string strText = string.Format("{0:00}:{1:00}.{2:0}", iMinute, iSec, iMSec);
			_labelBestRecRecord.text = strText; 
            SetWeather(nWeather);
			_spriteWeather.gameObject.SetActive(true);
		}
	}

	public void SetHorseIdx(int nLaneIdx, int nHorseSeq)
	{
		_spriteHorseIdx.spriteName = Global.Inst.GetSkinBettingNum(nLaneIdx);
		// The collection marker is shown only when the horse's sequence number is a collection
		// item.
		_spriteCollection.gameObject.SetActive(CollectionItemManager.Inst.IsCollectionItem(nHorseSeq));
	}
	
	public void SetHorseRunningStyle(int nRunningType)
	{
		// The style number is appended to a localization key, so style 2 looks up RunningStyle_2.
		string strRunning = Global.Inst.GetLocalizationValue("RunningStyle_" + nRunningType);
		_labelHorseRunningStyle.text = strRunning;
	}

    void SetWeather(int nWeather)
    {
        // Values 0 to 3 select an icon; any other value keeps the sprite name from the previous
        // call.
        if (0 == nWeather)
        {
            _spriteWeather.spriteName = "icon_w_sun";
        }
        else if (1 == nWeather)
        {
            _spriteWeather.spriteName = "icon_w_cloud";  //구름
        }
        else if (2 == nWeather)
        {
            _spriteWeather.spriteName = "icon_w_rain";  //비
        }
        else if (3 == nWeather)
        {
            _spriteWeather.spriteName = "icon_w_rain2"; //폭우
        }
        _spriteWeather.MakePixelPerfect();
    }
}
