/*
 * Runs one roulette session screen. The player places chips on board zones and each bet is paid at
 * once from a local copy of the carrot or G balance. Bets form a fixed-size stack in betDatas,
 * topped by lastBetIndex: cancel-last pops and refunds one entry, and cancel-all resets every used
 * zone and reloads balances from the user info. Confirming sends all stacked bets. The spin answer
 * starts the wheel, then the outcome, and the outcome's end shows the win and clears the bets.
 * OnDestroy sends a reward request only while a successful spin is still pending, then always an
 * end request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XDR;

public class RouletteGameScene : MonoBehaviour
{
	/// <summary>
	/// One entry of the bet stack: the chip and currency paid, the zone bet on, that zone's running
	/// prize total after this bet, and the zone's preBetData read before betting, so cancel-last
	/// can hand it back.
	/// </summary>
	public struct BettingData
	{
		public RouletteGame.CHIP_TYPE ChipType;
		public RouletteGame.GOODS_TYPE GoodsType;
		public RouletteBoardZone Zone;
		public int AccrueMoney;
		public RouletteBoardZone.BetData PreBetData;
	}

	public RouletteNotice notice;

	public RouletteBoard board;

	public GameObject resultBG;

	public RouletteWheel wheel;

	public RouletteOutcome outcome;

	public UIButton btnCancelAll;

	public UILabelChange labelSetCancelAll;

	public UIButton btnCancelLast;

	public UILabelChange labelSetCancelLast;

	public GameObject betOKActive;

	public GameObject betOKDisable;

	/// <summary>
	/// Only indices 0..lastBetIndex hold live bets; the array length is the bet limit.
	/// </summary>
	private RouletteGameScene.BettingData[] betDatas;

	/// <summary>
	/// Top of the bet stack, -1 when empty. Example: after three bets it is 2, and with a limit of
	/// 10 RemainBetCount gives 7.
	/// </summary>
	private int lastBetIndex;

	[HideInInspector]
	public int remainCarrot;

	[HideInInspector]
	public long remainG;

	[SerializeField]
	private RoulettePopup roulettePopup;

	[SerializeField]
	private GameObject _goSingleTutorial;

	[SerializeField]
	private RouletteGameTutorial _RouletteGameTutorial;

	/// <summary>
	/// Set when a spin answer succeeds and cleared by ResultEnd; if still set at destroy, the
	/// reward request is sent before the end request.
	/// </summary>
	private bool _bShouldReqReward;

	/// <summary>
	/// Latest spin answer; its llWinMoney feeds the outcome and the notice. OutcomeFinished falls
	/// back to testGainGValue while it is null.
	/// </summary>
	private Cmd_HorseRace_Spin_Roulette_Ans rouletteAns;

	public RouletteGame.BET_TYPE testBetNumber;

	public int testGainGValue;

	public bool testOutcome;

	[SerializeField]
	private AudioSource audioBGM;

	[SerializeField]
	public UIAtlas _RouletteGameNewAtlas;

	private void Awake()
	{
		base.gameObject.AddComponent<EscapeSignalReceiver>();
		base.gameObject.GetComponent<EscapeSignalReceiver>().unremovable = true;
		// Removed again in OnDestroy; a restored network sends the player to the carrot box scene.
		MonoSingleton<Global>.Inst.onRestoreNetwork += new Action(this.OnRestoreNetwork);
	}

	private void Start()
	{
		this.betDatas = new RouletteGameScene.BettingData[MonoSingleton<RouletteGame.Roulette>.Inst.BetLimit];
		this.lastBetIndex = -1;
		this._bShouldReqReward = false;
		// The board gets this scene before BetDataReset, which calls board.SetCountData.
		this.board.Init(this);
		this.BetDataReset();
		this.wheel.gameObject.SetActive(false);
		this.outcome.gameObject.SetActive(false);
		this.resultBG.gameObject.SetActive(false);
		this.notice.Init();
		// Applies the server settings and picks chip and goods; it runs after BetDataReset so
		// SelectEnableGoods sees the loaded balances.
		this.SetRouletteInfoData();
		// Sized again now that SetRouletteInfoData has applied the server's bet limit.
		this.betDatas = new RouletteGameScene.BettingData[MonoSingleton<RouletteGame.Roulette>.Inst.BetLimit];
		this._RouletteGameTutorial.CheckTutorial();
		MonoSingleton<Global>.Inst.Sound.Play(this.audioBGM, 2, 0f);
	}

	public void OnReceiveEscape()
	{
		MonoSingleton<Global>.Inst.GoToPrevScene();
	}

	/// <summary>
	/// Copies the start-roulette settings into the Roulette singleton, switching on nValueType: 1
	/// maps chip key llSettingValue1 to value llSettingValue2; 2 sets ExchangeG for key 2 and
	/// ExchangeCarrot for key 4; 3 sets BetLimit; 4 sets BigWin for key 1 and MegaWin for key 2.
	/// Other types and keys are skipped. Without the info the singleton's values stay as they are
	/// and the bronze chip is selected.
	/// </summary>
	private void SetRouletteInfoData()
	{
		Cmd_HorseRace_Start_Roulette_Ans mUserRouletteInfo = Singleton<GlobalData>.Inst.m_UserRouletteInfo;
		if (mUserRouletteInfo == null)
		{
			this.board.SelectChip(RouletteGame.CHIP_TYPE.BRONZE);
			this.SelectEnableGoods();
			return;
		}
		for (int i = 0; i < Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo.Count; i++)
		{
			if (Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].nValueType == 1)
			{
				for (int j = 0; j < Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo.Count; j++)
				{
					MonoSingleton<RouletteGame.Roulette>.Inst.Chip[Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[j].llSettingValue1] = (int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[j].llSettingValue2;
				}
			}
			else if (Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].nValueType == 2)
			{
				for (int k = 0; k < Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo.Count; k++)
				{
					if ((int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[k].llSettingValue1 == 2)
					{
						MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG = (int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[k].llSettingValue2;
					}
					else if ((int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[k].llSettingValue1 == 4)
					{
						MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot = (int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[k].llSettingValue2;
					}
				}
			}
			else if (Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].nValueType == 3)
			{
				// Only the first value entry is read, and its llSettingValue1 is the limit.
				MonoSingleton<RouletteGame.Roulette>.Inst.BetLimit = (int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[0].llSettingValue1;
			}
			else if (Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].nValueType == 4)
			{
				for (int l = 0; l < Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo.Count; l++)
				{
					if ((int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[l].llSettingValue1 == 1)
					{
						MonoSingleton<RouletteGame.Roulette>.Inst.BigWin = (int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[l].llSettingValue2;
					}
					else if ((int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[l].llSettingValue1 == 2)
					{
						MonoSingleton<RouletteGame.Roulette>.Inst.MegaWin = (int)Singleton<GlobalData>.Inst.m_UserRouletteInfo.vecSettingInfo[i].vecSettingValueInfo[l].llSettingValue2;
					}
				}
			}
		}
		// Restores the chip used last time, then picks affordable goods for it and fills the
		// last-10 strip.
		this.board.SelectChip((RouletteGame.CHIP_TYPE)mUserRouletteInfo.nLastChipType);
		this.SelectEnableGoods();
		this.notice.SetLast10Result(mUserRouletteInfo.vecLast10Record);
	}

	/// <summary>
	/// Picks a currency that can pay for one chip of the current type. The current preference goes
	/// first (G when G is selected, otherwise carrot), then the other one, and END when neither is
	/// affordable. Example: G selected, remainG 50, one chip costs 100 G, carrot affordable, so
	/// Carrot is selected.
	/// </summary>
	public void SelectEnableGoods()
	{
		if (this.board.SelectedGoodsType == RouletteGame.GOODS_TYPE.G)
		{
			if (this.IsEnableG())
			{
				this.board.SelectGoods(RouletteGame.GOODS_TYPE.G);
			}
			else if (this.IsEnableCarrot())
			{
				this.board.SelectGoods(RouletteGame.GOODS_TYPE.Carrot);
			}
			else
			{
				this.board.SelectGoods(RouletteGame.GOODS_TYPE.END);
			}
		}
		else if (this.IsEnableCarrot())
		{
			this.board.SelectGoods(RouletteGame.GOODS_TYPE.Carrot);
		}
		else if (this.IsEnableG())
		{
			this.board.SelectGoods(RouletteGame.GOODS_TYPE.G);
		}
		else
		{
			this.board.SelectGoods(RouletteGame.GOODS_TYPE.END);
		}
	}

	public bool IsEnableCarrot()
	{
		// Cost of one chip is ExchangeCarrot times the chip value, multiplied as int before
		// widening. Example: 2 × 5 = 10 is affordable with remainCarrot 10.
		return (long)(MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.board.ChipType)) <= (long)this.remainCarrot;
	}

	public bool IsEnableG()
	{
		return (long)(MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.board.ChipType)) <= this.remainG;
	}

	private void OnDestroy()
	{
		// Each singleton is checked with GetInstance first, so nothing is sent or unsubscribed
		// when it is absent.
		if (MonoSingleton<SendPacketProcessing>.GetInstance() != null)
		{
			if (this._bShouldReqReward)
			{
				MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Reward_Roulette_Req();
			}
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_End_Roulette_Req();
		}
		if (MonoSingleton<Global>.GetInstance() != null)
		{
			MonoSingleton<Global>.Inst.onRestoreNetwork -= new Action(this.OnRestoreNetwork);
		}
	}

	private void OnRestoreNetwork()
	{
		MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.CarrotBoxScene);
	}

	private void OnDisconnection()
	{
		MonoSingleton<Global>.Inst.RestartGame();
	}

	/// <summary>
	/// Undoes the unsent bets: balances are reloaded from the user info (kept if it is null), every
	/// used zone is reset, the stack is emptied, and the buttons, notice and counts are refreshed.
	/// </summary>
	private void BetDataReset()
	{
		if (Singleton<GlobalData>.Inst._myInfo != null)
		{
			this.remainCarrot = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nCarrot;
			this.remainG = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.llMoney;
		}
		// A zone bet on several times appears several times and gets reset once per entry.
		for (int i = 0; i <= this.lastBetIndex; i++)
		{
			this.betDatas[i].Zone.Reset();
		}
		this.lastBetIndex = -1;
		this.SetBettingInfo(false);
		this.board.SetCountData();
	}

	public int RemainBetCount()
	{
		// Free slots. Example: length 10 and lastBetIndex 3 give 6.
		return this.betDatas.Length - (this.lastBetIndex + 1);
	}

	/// <summary>
	/// Places one chip on zone. A full stack (lastBetIndex equal to length-1) shows the BetLimit
	/// popup. Otherwise one chip's cost comes off the selected currency's balance; with END goods
	/// or too little balance nothing is paid and the NotEnoughGoods popup opens. On payment a new
	/// entry is pushed, with preBetData read before ExecuteBetting. The chip sound is chosen by
	/// tier, and goods are reselected because the balance dropped.
	/// </summary>
	public void TryBetting(RouletteBoardZone zone)
	{
		if (this.betDatas.Length - 1 <= this.lastBetIndex)
		{
			this.roulettePopup.SetPopupType(RoulettePopup.TYPE.BetLimit);
			this.roulettePopup.InstantShow();
			MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.POPUP);
			return;
		}
		bool bPaid = false;
		if (this.board.GoodsType == RouletteGame.GOODS_TYPE.Carrot)
		{
			if ((long)(MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.board.ChipType)) <= (long)this.remainCarrot)
			{
				this.remainCarrot -= MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.board.ChipType);
				bPaid = true;
			}
		}
		else if (this.board.GoodsType == RouletteGame.GOODS_TYPE.G && (long)(MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.board.ChipType)) <= this.remainG)
		{
			this.remainG -= MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.board.ChipType);
			bPaid = true;
		}
		if (bPaid)
		{
			if (0 <= this.lastBetIndex)
			{
				// Focus moves from the previous top zone to the new one.
				this.betDatas[this.lastBetIndex].Zone.focus = false;
			}
			this.lastBetIndex++;
			this.betDatas[this.lastBetIndex].ChipType = this.board.ChipType;
			this.betDatas[this.lastBetIndex].GoodsType = this.board.GoodsType;
			this.betDatas[this.lastBetIndex].Zone = zone;
			this.betDatas[this.lastBetIndex].PreBetData = zone.preBetData;
			zone.ExecuteBetting();
			this.board.SetCountData();
			this.SetBettingInfo(true);
			if (this.board.ChipType == RouletteGame.CHIP_TYPE.GOLD)
			{
				MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CHIP_3);
			}
			else if (this.board.ChipType == RouletteGame.CHIP_TYPE.SILVER)
			{
				MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CHIP_2);
			}
			else
			{
				MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CHIP_1);
			}
			this.SelectEnableGoods();
		}
		else
		{
			// Any non-G goods, END included, points the popup at the carrot shop.
			if (this.board.GoodsType == RouletteGame.GOODS_TYPE.G)
			{
				this.roulettePopup.ShopType = SHOPTYPE.GCoin;
			}
			else
			{
				this.roulettePopup.ShopType = SHOPTYPE.Carrot;
			}
			this.roulettePopup.SetPopupType(RoulettePopup.TYPE.NotEnoughGoods);
			this.roulettePopup.InstantShow();
			MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.POPUP);
		}
	}

	/// <summary>
	/// Refreshes the buttons and bet text from the stack top. Empty: buttons off, labels in state
	/// 1, and the zone at index 0 has its total cleared. Otherwise one chip's prize comes from the
	/// top zone's number count and chip type. bAdd true adds it to the zone total and stores that
	/// in the entry; false copies the entry's stored total back to the zone. Example: prize 36
	/// twice on one zone gives 36 then 72, and cancel-last sets it back to 36.
	/// </summary>
	public void SetBettingInfo(bool bAdd)
	{
		if (this.lastBetIndex < 0)
		{
			this.btnCancelAll.isEnabled = false;
			this.btnCancelLast.isEnabled = false;
			this.labelSetCancelAll.SetData(1);
			this.labelSetCancelLast.SetData(1);
			this.betOKActive.SetActive(false);
			this.betOKDisable.SetActive(true);
			// Freshly allocated entries have no zone, as during Start.
			if (this.betDatas != null && this.betDatas[0].Zone != null)
			{
				this.betDatas[0].Zone.accrueMoney = 0;
			}
			this.notice.SetBetMessageZone(null, RouletteGame.CHIP_TYPE.NONE, 0, 0);
		}
		else
		{
			this.btnCancelAll.isEnabled = true;
			this.btnCancelLast.isEnabled = true;
			this.labelSetCancelAll.SetData(0);
			this.labelSetCancelLast.SetData(0);
			this.betOKActive.SetActive(true);
			this.betOKDisable.SetActive(false);
			int prizeMoeny = MonoSingleton<RouletteGame.Roulette>.Inst.GetPrizeMoneyWithNumberCount(this.betDatas[this.lastBetIndex].Zone.numberCells.Count, this.betDatas[this.lastBetIndex].ChipType);
			if (bAdd)
			{
				this.betDatas[this.lastBetIndex].Zone.accrueMoney += prizeMoeny;
				this.betDatas[this.lastBetIndex].AccrueMoney = this.betDatas[this.lastBetIndex].Zone.accrueMoney;
			}
			else
			{
				this.betDatas[this.lastBetIndex].Zone.accrueMoney = this.betDatas[this.lastBetIndex].AccrueMoney;
			}
			this.notice.SetBetMessageZone(this.betDatas[this.lastBetIndex].Zone, this.betDatas[this.lastBetIndex].ChipType, prizeMoeny, this.betDatas[this.lastBetIndex].Zone.accrueMoney);
		}
	}

	/// <summary>
	/// Sends every stacked bet with the current chip type, and shows the wheel before the answer
	/// arrives. Position code: bet types 201 and up are sent as their value, a 6-cell zone as 5,
	/// any other zone as its cell count, so 2 cells give 2. Numbers come from allCells. With no
	/// bets nothing is sent.
	/// </summary>
	public void OnButtonBetOKClick()
	{
		MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.BETOK);
		List<HorseRace_RouletteBetInfo> list = new List<HorseRace_RouletteBetInfo>();
		for (int i = 0; i <= this.lastBetIndex; i++)
		{
			HorseRace_RouletteBetInfo horseRace_RouletteBetInfo = new HorseRace_RouletteBetInfo();
			if (201 <= (int)this.betDatas[i].Zone.betType)
			{
				horseRace_RouletteBetInfo.nBetPosition = (int)this.betDatas[i].Zone.betType;
			}
			else if (this.betDatas[i].Zone.allCells.Count == 6)
			{
				horseRace_RouletteBetInfo.nBetPosition = 5;
			}
			else
			{
				horseRace_RouletteBetInfo.nBetPosition = this.betDatas[i].Zone.allCells.Count;
			}
			horseRace_RouletteBetInfo.nBetAssetType = (int)this.betDatas[i].GoodsType;
			horseRace_RouletteBetInfo.nBetChipType = (int)this.betDatas[i].ChipType;
			for (int j = 0; j < this.betDatas[i].Zone.allCells.Count; j++)
			{
				horseRace_RouletteBetInfo.vecNumList.Add((int)this.betDatas[i].Zone.allCells[j].numberType);
			}
			list.Add(horseRace_RouletteBetInfo);
		}
		if (list.Count != 0)
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Spin_Roulette_Req((int)this.board.ChipType, list);
			this.resultBG.gameObject.SetActive(true);
			this.wheel.gameObject.SetActive(true);
			this.wheel.Show();
		}
	}

	/// <summary>
	/// Pops the top bet. The refund uses the entry's own currency and chip type, not the current
	/// selection. The zone takes back its PreBetData, focus returns to the new top, and
	/// SetBettingInfo(false) restores that zone's stored total.
	/// </summary>
	public void OnButtonBetCancelLastClick()
	{
		if (this.lastBetIndex <= -1)
		{
			return;
		}
		if (this.betDatas[this.lastBetIndex].GoodsType == RouletteGame.GOODS_TYPE.Carrot)
		{
			this.remainCarrot += MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeCarrot * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.betDatas[this.lastBetIndex].ChipType);
		}
		else if (this.betDatas[this.lastBetIndex].GoodsType == RouletteGame.GOODS_TYPE.G)
		{
			this.remainG += MonoSingleton<RouletteGame.Roulette>.Inst.ExchangeG * MonoSingleton<RouletteGame.Roulette>.Inst.GetChipValue(this.betDatas[this.lastBetIndex].ChipType);
		}
		this.betDatas[this.lastBetIndex].Zone.CancelLastBet(this.betDatas[this.lastBetIndex].PreBetData);
		this.lastBetIndex--;
		if (0 <= this.lastBetIndex)
		{
			this.betDatas[this.lastBetIndex].Zone.focus = true;
		}
		this.board.SetCountData();
		this.SetBettingInfo(false);
		this.SelectEnableGoods();
		MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CANCEL_1);
	}

	public void OnButtonBetCancelAllClick()
	{
		// Goods are reselected after the balances are reloaded.
		this.BetDataReset();
		this.SelectEnableGoods();
		MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.CANCEL_ALL);
	}

	/// <summary>
	/// Called when the wheel animation ends. The win money is narrowed from long to int, and the
	/// number is the one the spin answer stored in the wheel.
	/// </summary>
	public void WheelResultFinished()
	{
		this.wheel.Hide();
		this.outcome.Show((int)this.rouletteAns.llWinMoney, MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToString(this.wheel.ResultNumber), MonoSingleton<RouletteGame.Roulette>.Inst.ConvertNumberTypeToColor(this.wheel.ResultNumber));
	}

	/// <summary>
	/// Ends a round: hides the result background, shows the win text, and clears the bets, which
	/// reloads balances from the user info.
	/// </summary>
	public void OutcomeFinished()
	{
		this.resultBG.gameObject.SetActive(false);
		if (this.rouletteAns != null)
		{
			this.notice.ShowResult((int)this.rouletteAns.llWinMoney);
		}
		else
		{
			this.notice.ShowResult(this.testGainGValue);
		}
		this.BetDataReset();
	}

	/// <summary>
	/// On success the winning number goes into the wheel, the wheel plays, and a reward becomes
	/// pending. On an error, ResultEnd tears the round down first, then a popup shows the error
	/// code.
	/// </summary>
	private void Cmd_HorseRace_Spin_Roulette_Ans(IMessage message)
	{
		this.rouletteAns = (Cmd_HorseRace_Spin_Roulette_Ans)message;
		if (this.rouletteAns.nErrorCode == 0)
		{
			this.wheel.ResultNumber = (RouletteGame.BET_TYPE)this.rouletteAns.nWinNumber;
			this.wheel.Play();
			this._bShouldReqReward = true;
		}
		else
		{
			this.ResultEnd();
			this.roulettePopup.nValue = this.rouletteAns.nErrorCode;
			this.roulettePopup.SetPopupType(RoulettePopup.TYPE.Error);
			this.roulettePopup.InstantShow();
			MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.POPUP);
		}
	}

	/// <summary>
	/// Error code 2 adds the OverMoney popup. In every case the last-10 strip is refreshed and
	/// ResultEnd clears the pending-reward flag, so OnDestroy will not ask again.
	/// </summary>
	private void Cmd_HorseRace_Reward_Roulette_Ans(IMessage message)
	{
		Cmd_HorseRace_Reward_Roulette_Ans cmd_HorseRace_Reward_Roulette_Ans = (Cmd_HorseRace_Reward_Roulette_Ans)message;
		if (cmd_HorseRace_Reward_Roulette_Ans.nErrorCode == 2)
		{
			this.roulettePopup.SetPopupType(RoulettePopup.TYPE.OverMoney);
			this.roulettePopup.InstantShow();
			MonoSingleton<SoundManager>.Inst.PlayEffect(ROULETTE_EFFECT_LIST.POPUP);
		}
		this.notice.SetLast10Result(cmd_HorseRace_Reward_Roulette_Ans.vecLast10Record);
		this.ResultEnd();
	}

	private void Cmd_HorseRace_PurchaseInGameItem_Ans(IMessage message)
	{
		Cmd_HorseRace_PurchaseInGameItem_Ans cmd_HorseRace_PurchaseInGameItem_Ans = (Cmd_HorseRace_PurchaseInGameItem_Ans)message;
		if (cmd_HorseRace_PurchaseInGameItem_Ans.nResult == 0)
		{
			// A successful purchase (nResult 0) discards the bets so the balances reload from the
			// user info.
			this.OnButtonBetCancelAllClick();
		}
	}

	/// <summary>
	/// Shared teardown: hides wheel and outcome, runs OutcomeFinished, reselects goods only when
	/// none was affordable, and clears the pending reward.
	/// </summary>
	public void ResultEnd()
	{
		this.wheel.Hide();
		this.outcome.Hide();
		this.OutcomeFinished();
		if (this.board.GoodsType == RouletteGame.GOODS_TYPE.END)
		{
			this.SelectEnableGoods();
		}
		this._bShouldReqReward = false;
	}
}
