/*
 * Drives the roulette betting panel. Three chip toggles choose the bet size, and two goods toggles
 * choose whether a bet is paid in carrots or G. Init must run first, because every refresh reads
 * remainCarrot and remainG from the scene it stores. Chip and goods changes update ChipType,
 * recompute the labels in SetCountData, let the scene update which goods can be chosen, and redraw
 * the goods highlight in SetGoodsGraphicData. Rates and chip values come from the Roulette
 * singleton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RouletteBoard : MonoBehaviour 
{
	/// <summary>
	/// The active count label is visible only while its chip is selected, and the deactive label
	/// otherwise; both carry the same number.
	/// </summary>
	[System.Serializable]
	private struct BettingChip
	{
		public UIToggle 			toggle;
		public UILabel 				activeCount;
		public UILabel              deactiveCount;
		public GameObject			selectActive;
		public TweenColor			btnTweenColor;
	}
	
	// 단위 선택..
	[System.Serializable]
	private struct BettingGoods
	{
		public UIToggle 			toggle;
		public TweenAlpha			iconTweenAlpha;
		/// <summary>
		/// exchange shows the goods cost of one chip and count shows how many chips the balance
		/// covers. The Att components get 0 when this goods is highlighted and 1 otherwise.
		/// </summary>
		public UILabel 				exchange;
		public UILabelChange        exchangeAtt;
		public UILabel				count;
		public UILabelChange        countAtt;
	}

	[SerializeField] private BettingChip bettingChipBronze;		// 베짱이
	[SerializeField] private BettingChip bettingChipSilver;		// 시르비
	[SerializeField] private BettingChip bettingChipGold;		// 골드

	[SerializeField] private BettingGoods bettingSelectCarrot;	// 당근 선택.
	[SerializeField] private BettingGoods bettingSelectG;		// G 선택.

	private RouletteGameScene	RouletteGameScene;

	// 선택된 Chip.
	public RouletteGame.CHIP_TYPE ChipType { get; private set;}

	// 선택된 Goods 
	public RouletteGame.GOODS_TYPE GoodsType { get; private set; }

	/// <summary>
	/// The last goods the scene accepted in OnSelectedGoods. GoodsType instead mirrors the toggles,
	/// so the two differ when a toggle is on for goods the scene rejects.
	/// </summary>
	public RouletteGame.GOODS_TYPE SelectedGoodsType { get; private set; }

	/// <summary>
	/// Stays false until one frame after Start, so toggle callbacks during startup play no check
	/// sound.
	/// </summary>
	private bool bSoundStart;

	public void Init(RouletteGameScene rouletteGame)
	{
		RouletteGameScene = rouletteGame;
		
		// Carrot counts as accepted until the player picks another goods.
		SelectedGoodsType = RouletteGame.GOODS_TYPE.Carrot;
	}
	// 시작시 사운드 오류로 밑의 함수 수정
	private void Start()
	{
		bSoundStart = false;
		StartCoroutine(SoundStart());
	}
	
	private IEnumerator SoundStart()
	{
		yield return null;
		bSoundStart = true;
	}
	
	// 게임 중간에 보유하고 있을 만한 금액의 type만 받아옴.
	public void SetCountData()
	{
		// Returns while ChipType is still its default zero. That value would make GetChipValue
		// return Roulette.Chip[0], which is 0, and the divisions below would divide by it.
		if(0 >= ChipType)
			return;
	
		bettingChipBronze.activeCount.text = MonoSingleton<RouletteGame.Roulette>.Inst.Chip[(int)RouletteGame.CHIP_TYPE.BRONZE].ToString();
		bettingChipBronze.deactiveCount.text = MonoSingleton<RouletteGame.Roulette>.Inst.Chip[(int)RouletteGame.CHIP_TYPE.BRONZE].ToString();
		bettingChipSilver.activeCount.text = MonoSingleton<RouletteGame.Roulette>.Inst.Chip[(int)RouletteGame.CHIP_TYPE.SILVER].ToString();
		bettingChipSilver.deactiveCount.text = MonoSingleton<RouletteGame.Roulette>.Inst.Chip[(int)RouletteGame.CHIP_TYPE.SILVER].ToString();
		bettingChipGold.activeCount.text = MonoSingleton<RouletteGame.Roulette>.Inst.Chip[(int)RouletteGame.CHIP_TYPE.GOLD].ToString();
		bettingChipGold.deactiveCount.text = MonoSingleton<RouletteGame.Roulette>.Inst.Chip[(int)RouletteGame.CHIP_TYPE.GOLD].ToString();

		// The cost of one chip is the exchange rate times the chip value: at chip value 10,
		// carrots at 2 show +20 and G at 1000 shows +10,000.
		bettingSelectCarrot.exchange.text = string.Format("+{0:#,##0}",MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(ChipType));
		bettingSelectG.exchange.text = string.Format("+{0:#,##0}",MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(ChipType));
		
		// 가지고 있는 갯수를 표시.
		if( 0 == RouletteGameScene.remainCarrot )
			bettingSelectCarrot.count.text = "0";
		else
		    bettingSelectCarrot.count.text = string.Format("{0:#,##0}", (RouletteGameScene.remainCarrot / MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot / MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(ChipType)));

		// The affordable count is the balance divided by the rate and then by the chip value, so
		// 50,000 G at 1000 with chip value 10 gives 5. A zero balance is written as 0 directly.
		if( 0 == RouletteGameScene.remainG )
			bettingSelectG.count.text = "0";
		else
			bettingSelectG.count.text = string.Format("{0:#,##0}", (RouletteGameScene.remainG / MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG / MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(ChipType)));
	}

	/// <summary>
	/// Any type other than GOLD or SILVER falls back to BRONZE; the toggle is set before ChipType
	/// is stored and the counts are refreshed.
	/// </summary>
	public void SelectChip(RouletteGame.CHIP_TYPE chipType)
	{
		if( RouletteGame.CHIP_TYPE.GOLD == chipType )
		{
			bettingChipGold.toggle.Set(true, true);
			ChipType = RouletteGame.CHIP_TYPE.GOLD;
		}
		else if( RouletteGame.CHIP_TYPE.SILVER == chipType )
		{
			bettingChipSilver.toggle.Set(true, true);
			ChipType = RouletteGame.CHIP_TYPE.SILVER;
		}
		else
		{
			bettingChipBronze.toggle.Set(true, true);
			ChipType = RouletteGame.CHIP_TYPE.BRONZE;
		}

		SetCountData();
	}

	/// <summary>
	/// GoodsType is assigned here, but SetGoodsGraphicData sets it again from the toggle states, so
	/// the final value follows the toggles. Values other than Carrot and G clear both toggles and
	/// end as END.
	/// </summary>
	public void SelectGoods(RouletteGame.GOODS_TYPE goodsType)
	{
		if( RouletteGame.GOODS_TYPE.Carrot == goodsType )
		{
			bettingSelectCarrot.toggle.Set(true, true);
		}
		else if( RouletteGame.GOODS_TYPE.G == goodsType )
		{
			bettingSelectG.toggle.Set(true, true);
		}
		else
		{
			bettingSelectCarrot.toggle.Set(false, true);
			bettingSelectG.toggle.Set(false, true);
		}

		GoodsType = goodsType;

		SetGoodsGraphicData();
	}

	// 버튼 선택 시 가지고 있는 금액.
	public void OnSelectedChip()
	{
		// First gives every chip the unselected look: highlight off, color tween stopped and
		// rewound to its start, inactive count shown. Only the chip picked below is then marked.
		bettingChipBronze.selectActive.SetActive(false);
		bettingChipSilver.selectActive.SetActive(false);
		bettingChipGold.selectActive.SetActive(false);
		
		bettingChipBronze.btnTweenColor.enabled = false;
		bettingChipSilver.btnTweenColor.enabled = false;
		bettingChipGold.btnTweenColor.enabled = false;
		
		bettingChipBronze.btnTweenColor.value = bettingChipBronze.btnTweenColor.from;
		bettingChipSilver.btnTweenColor.value = bettingChipSilver.btnTweenColor.from;
		bettingChipGold.btnTweenColor.value = bettingChipGold.btnTweenColor.from;

		bettingChipBronze.activeCount.gameObject.SetActive(false);
		bettingChipBronze.deactiveCount.gameObject.SetActive(true);
		bettingChipSilver.activeCount.gameObject.SetActive(false);
		bettingChipSilver.deactiveCount.gameObject.SetActive(true);
		bettingChipGold.activeCount.gameObject.SetActive(false);
		bettingChipGold.deactiveCount.gameObject.SetActive(true);

		// Checks bronze, then silver, then gold, and takes the first toggle that is on. If none is
		// on, ChipType keeps its previous value.
		if(bettingChipBronze.toggle.value)
		{
			ChipType = RouletteGame.CHIP_TYPE.BRONZE;
			bettingChipBronze.selectActive.SetActive(true);
			
			bettingChipBronze.btnTweenColor.PlayForward();

			bettingChipBronze.deactiveCount.gameObject.SetActive(false);
			bettingChipBronze.activeCount.gameObject.SetActive(true);
		}
		else if(bettingChipSilver.toggle.value)
		{
			ChipType = RouletteGame.CHIP_TYPE.SILVER;
			bettingChipSilver.selectActive.SetActive(true);
			
			bettingChipSilver.btnTweenColor.PlayForward();

			bettingChipSilver.deactiveCount.gameObject.SetActive(false);
			bettingChipSilver.activeCount.gameObject.SetActive(true);
		}
		else if(bettingChipGold.toggle.value)
		{
			ChipType = RouletteGame.CHIP_TYPE.GOLD;
			bettingChipGold.selectActive.SetActive(true);
			
			bettingChipGold.btnTweenColor.PlayForward();

			bettingChipGold.deactiveCount.gameObject.SetActive(false);
			bettingChipGold.activeCount.gameObject.SetActive(true);
		}

		SetCountData();

		RouletteGameScene.SelectEnableGoods();
		SetGoodsGraphicData();

		// Silent during the first frame after Start.
		if( bSoundStart )
			MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CHECK);
	}
	
	// 버튼 선택 시 가진 당근 또는 확률 셋팅.
	public void OnSelectedGoods()
	{
		// A goods toggle becomes the accepted goods only if the scene reports it enabled;
		// otherwise SelectedGoodsType keeps its earlier value while the graphics still follow the
		// toggle.
		if(bettingSelectCarrot.toggle.value ) 
		{
			if( RouletteGameScene.IsEnableCarrot() ) {
				SelectedGoodsType = RouletteGame.GOODS_TYPE.Carrot;
				
				if(bSoundStart)
					MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CHECK);
			}
		}
		else if( bettingSelectG.toggle.value ) {
			
			if(RouletteGameScene.IsEnableG()) {
				SelectedGoodsType = RouletteGame.GOODS_TYPE.G;
				if(bSoundStart)
					MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CHECK);
			}
		}
		RouletteGameScene.SelectEnableGoods();
		SetGoodsGraphicData();
	}

	// 아이콘 및 그래프에 애니메이션 효과 및 데이터.
	private void SetGoodsGraphicData()
	{
		// The highlighted goods plays its icon fade forward and gets 0 on both Att components; the
		// other is rewound to its fade start and gets 1. With neither toggle on, GoodsType becomes
		// END and all four get 1.
		if( bettingSelectCarrot.toggle.value )
		{
			GoodsType = RouletteGame.GOODS_TYPE.Carrot;

			bettingSelectCarrot.iconTweenAlpha.PlayForward();
			bettingSelectG.iconTweenAlpha.value = bettingSelectG.iconTweenAlpha.from;

			bettingSelectCarrot.exchangeAtt.SetData(0);
			bettingSelectG.exchangeAtt.SetData(1);

			bettingSelectCarrot.countAtt.SetData(0);
			bettingSelectG.countAtt.SetData(1);
		}
		else if( bettingSelectG.toggle.value )
		{
			GoodsType = RouletteGame.GOODS_TYPE.G;

			bettingSelectG.iconTweenAlpha.PlayForward();
			bettingSelectCarrot.iconTweenAlpha.value = bettingSelectCarrot.iconTweenAlpha.from;

			bettingSelectG.exchangeAtt.SetData(0);
			bettingSelectCarrot.exchangeAtt.SetData(1);
			
			bettingSelectG.countAtt.SetData(0);
			bettingSelectCarrot.countAtt.SetData(1);
		}
		else
		{
			GoodsType = RouletteGame.GOODS_TYPE.END;

			bettingSelectG.iconTweenAlpha.value = bettingSelectCarrot.iconTweenAlpha.from;
			bettingSelectCarrot.iconTweenAlpha.value = bettingSelectCarrot.iconTweenAlpha.from;

			bettingSelectCarrot.exchangeAtt.SetData(1);
			bettingSelectG.exchangeAtt.SetData(1);
			
			bettingSelectCarrot.countAtt.SetData(1);
			bettingSelectG.countAtt.SetData(1);
		}
	}
}
