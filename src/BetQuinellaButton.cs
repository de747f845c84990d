/*
 * Configures a bet button for a two-horse quinella pair. Awake fills the inherited odds font,
 * colour and sprite settings. SetInit shows the pair and passes both numbers to the base setup,
 * and SetIsMine also flags both horses as bet on.
 */
using UnityEngine;

public class BetQuinellaButton : BetButton
{
	[SerializeField] private UILabel labelHorseNumber;
	
	void Awake()
	{
		_betOddsFontNormal.nFontSize = 24;// 배당률 크기.
		_betOddsFontNormal.colBetOddsColor = new Color(147.0f / 255.0f, 174.0f / 255.0f, 226.0f / 255.0f);	// 배당률 색깔.
		_betOddsFontNormal.vPosition = new Vector3(61.0f, 0.0f, 0.0f);	// 위치.

		_betOddsFontIsMyBet.nFontSize = 22;
		_betOddsFontIsMyBet.colBetOddsColor = new Color(255.0f / 255.0f, 249.0f / 255.0f, 166.0f / 255.0f);
		_betOddsFontIsMyBet.vPosition = new Vector3(61.0f, 14.0f, 0.0f);

		_colEffectFont = new Color(7.0f / 255.0f, 60.0f / 255.0f, 166.0f / 255.0f);			// 이펙트 폰트 색상.
		_colLowestOddsNormal = new Color(205.0f / 255.0f, 112.0f / 255.0f, 158.0f / 255.0f);	// 일반 최하위 배당율.
		_colLowestOddsIsMyBet = new Color(255.0f / 255.0f, 159.0f / 255.0f, 206.0f / 255.0f);	// 내 배팅 최하위 배당율.
		_colLowestOddsEffect = new Color(72.0f / 255.0f, 0.0f / 255.0f, 96.0f / 255.0f);		// 최하위 배당율 이펙트.
		
		_strSpriteName = "btn_quine_nor";
		_strIsMyBetSpriteName = "btn_quine_sel";
	}
	
	public void SetInit(BettingMain betMain, int nHorseNumber1, int nHorseNumber2)
	{
		spHorseNumber[0].spriteName = string.Format("skin_quine_num_{0}", nHorseNumber1);
		
		// Horses 1 and 2 get a dark label colour, and every other first-horse number gets white.
		if (nHorseNumber1 == 1 || nHorseNumber1 == 2)
		{
			labelHorseNumber.color = new Color(16.0f / 255.0f, 38.0f / 255.0f, 70.0f / 255.0f);
		}
		else
		{
			labelHorseNumber.color = new Color(1.0f, 1.0f, 1.0f);
		}
		// Shows the pair as, for example, "3-7" for horses 3 and 7.
		labelHorseNumber.text = string.Format("{0}-{1}", nHorseNumber1, nHorseNumber2);
		
		SetInit(betMain, ENUM_BETTING_TYPE.BT_QUINELLA, nHorseNumber1, nHorseNumber2);
		
	}
	
	public override void SetIsMine(int nBetCount)
	{
		// After the base handling, both horses of the pair are marked in the shared global flags,
		// indexed directly by horse number rather than by number minus one.
		base.SetIsMine(nBetCount);
		
		// 일치되는 배팅 표시 색 변경.
		MonoSingleton<Global>.Inst._bIsMyBettingHorseNo[_nHorseNumber1] = true;
		MonoSingleton<Global>.Inst._bIsMyBettingHorseNo[_nHorseNumber2] = true;
	}
}
