/*
 * Shows one row of a user's jackpot history: the winnings, the race date and order, and the
 * winning number range. SetInfo fills a row and restores full opacity, while SetEmptyBar blanks
 * the texts and dims the bar to half alpha.
 */
using UnityEngine;

public class RaceMyJackpotInfoItem : MonoBehaviour
{
	[SerializeField]
	private UISprite[] _spriteBG;
	public UILabel _labelJackpotWinMoney;
	public UILabel _labelJackpotRaceDateOrder;
	public UILabel _labelJackpotWinNum;
	public GameObject _goJackpotWinMark;
	public UISprite _spriteBar;

	public void SetEmptyBar()
	{
		_labelJackpotWinMoney.text		= string.Empty;
		_labelJackpotRaceDateOrder.text = string.Empty;
		_labelJackpotWinNum.text		= string.Empty;
		_spriteBar.alpha				= 0.5f;
		_goJackpotWinMark.SetActive(false);
	}


	public void SetInfo(int idx, RACEINFO_ITEMTYPE raceItemType ,HorseRace_JackpotUserInfo jackpotInfo)
	{
		_spriteBar.alpha = 1.0f;

		SetJackpotWinMoney(jackpotInfo.llWinningMoney);
		SetJackpotRaceDateOrder(jackpotInfo.llRaceDate, jackpotInfo.nRaceOrder);
		SetJackpotWinNum(jackpotInfo.nLuckeyMinNumber, jackpotInfo.nLuckeyMaxNumber);

		// The win mark appears only for a positive payout; a zero or negative payout hides it.
		if (jackpotInfo.llWinningMoney > 0)
		{
			_goJackpotWinMark.SetActive(true);
		}
		else
		{
			_goJackpotWinMark.SetActive(false);
		}

		for (int i = 0; i < _spriteBG.Length; i++)
		{
			// Even idx picks the plain cell sprite and odd idx the "2" variant, so rows alternate.
			bool isOddNumber = (idx % 2 == 0) ? true : false;
			if (raceItemType == RACEINFO_ITEMTYPE.TYPE_PAST)
			{
				_spriteBG[i].spriteName = isOddNumber ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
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
	}
	
	public void SetJackpotWinMoney(long llMoney)
	{
		// Adds thousands separators and a G suffix, so 1234567 becomes 1,234,567G.
		string strMoney = string.Format("{0:#,##0}G", llMoney);
		_labelJackpotWinMoney.text = strMoney;
	}

	public void SetJackpotRaceDateOrder(long llDate, int nRaceOrder)
	{
		System.DateTime timeData = Global.DateTimeFromUnixTimestampSeconds(llDate);
		// Month and day are shown without leading zeros, followed by the race order with a Korean
		// race suffix.
		string strDateOrder = string.Format("{0}/{1}, {2}경기", timeData.Month, timeData.Day, nRaceOrder);
		_labelJackpotRaceDateOrder.text = strDateOrder;
	}

	public void SetJackpotWinNum(int nMinNum, int nMaxNum)
	{
		// Equal bounds show a single number; otherwise the label shows a range such as 3~7.
		if (nMinNum == nMaxNum)
		{
			_labelJackpotWinNum.text = nMinNum.ToString();
		}
		else
		{
			_labelJackpotWinNum.text = string.Format("{0}~{1}",  nMinNum, nMaxNum);
		}
	}
}
