using UnityEngine;

public class BetWinShowButton : BetButton
{
	[SerializeField] private GameObject objLight;		// 마우스 반사.
	
	void Awake()
	{
		// 현재 배당률 폰트 정보.
		_betOddsFontNormal.nFontSize = 34;
		_betOddsFontNormal.colBetOddsColor = new Color(147.0f / 255.0f, 174.0f / 255.0f, 226.0f / 255.0f, 1.0f);	
		_betOddsFontNormal.vPosition = new Vector3(64.0f, -10.0f, 0.0f);
		// 배팅중일때 배당률 폰트 정보.
		_betOddsFontIsMyBet.nFontSize = 28;
		_betOddsFontIsMyBet.colBetOddsColor = new Color(255.0f / 255.0f, 249.0f / 255.0f, 166.0f / 255.0f, 1.0f);
		_betOddsFontIsMyBet.vPosition = new Vector3(71.7f, 22.0f, 0.0f);
		
		_colEffectFont = new Color(7.0f / 255.0f, 60.0f / 255.0f, 166.0f / 255.0f, 1.0f);			// 이펙트 폰트 색상.
		
		_colLowestOddsNormal = new Color(205.0f / 255.0f, 112.0f / 255.0f, 158.0f / 255.0f);	// 일반 최하위 배당율.
		_colLowestOddsIsMyBet = new Color(255.0f / 255.0f, 159.0f / 255.0f, 206.0f / 255.0f);	// 내 배팅 최하위 배당율.
		_colLowestOddsEffect = new Color(72.0f / 255.0f, 0.0f / 255.0f, 96.0f / 255.0f);		// 최하위 배당율 이펙트.
		
		_strSpriteName = "btn_betting_nor(30.30)(30.30)";
		_strIsMyBetSpriteName = "btn_betting_sel(42.36)(42.62)";
	}
	
	// 승식, 연식 버튼 세팅.
	public void SetInit(BettingMain betMain, ENUM_BETTING_TYPE eBetType, int nHorseNumber)
	{
		// Win and show bets cover a single horse, so only the first number sprite is used.
		spHorseNumber[0].spriteName = string.Format("skin_betting_num_{0}", nHorseNumber);
		
		objLight.SetActive(true);
		
		// The second horse number is 0 because this bet names only one horse.
		SetInit(betMain, eBetType, nHorseNumber, 0);
	}
	
	// 컬렉션 체크.
	public override void OnReset()
	{
	    // _bCollection is zero-based, so horse N is read at index N - 1.
	    spCollection[0].gameObject.SetActive(MonoSingleton<Global>.Inst.RaceInfo._bCollection[_nHorseNumber1 - 1]);
	}
	
	public override void SetIsMine(int nBetCount)
	{
		// 내 배팅이 1개 이상이면 선택으로 판단을.
		MonoSingleton<Global>.Inst._bIsMyBettingHorseNo[_nHorseNumber1] = true;
		
		// The light is hidden while the button shows my bet.
		objLight.SetActive(false);
		
		base.SetIsMine(nBetCount);
	}
}
