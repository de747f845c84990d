/*
 * Drives a gem mine plot on top of FarmBase, which keeps the state, level, gauge and pot number. A
 * tap plants, harvests or shows a tooltip, depending on the state. When the gauge runs out the
 * mine moves to done, and SetFarm switches the buttons, gauge, running animation and done mark for
 * each state. An upgrade reply from the server shows the gems gained, refreshes the farm data, and
 * plays the upgrade effect once the message box is confirmed. The player's gem count is updated
 * for every reply that matches this mine.
 */
using UnityEngine;

public class GemMine : FarmBase {

	[SerializeField]
	UIButton btnMine;
	[SerializeField]
	DoneMark MineDoneMark;
	[SerializeField]
	Animation aniMineDoing;
	[SerializeField]
	GameObject[] objEffect;
	[SerializeField]
	Animation aniOpenFarm;
	[SerializeField]
	Animation aniUpgradEffect;

	// Use this for initialization
	void Start () {
		// Wires the end of the gauge's countdown to MineDone; assigning replaces any earlier
		// handler.
		GetGageCtr().TimeupFunc = MineDone;
	}

	public void Cmd_HorseRace_Upgrade_FlowerPot_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_Upgrade_FlowerPot_Ans _response = (Cmd_HorseRace_Upgrade_FlowerPot_Ans)msg;
		if (IsMatchFarm(_response.FlowerPotInfo))
		{
			if (_response.nErrorCode == 0)
			{
				// Only replies whose pot type is 1 get the message box and the data refresh here.
				if (_response.FlowerPotInfo.nFlowerPotType == 1)
				{
					MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.MINE_FINISH);
					MsgBox msgBox = PopupManager.CreateMsgBox();
					msgBox.SetButtonType(0);
					msgBox.SetMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_GetSomthing"),
						Singleton<FarmGlobalData>.Inst.GetIconText("gem", _response.nIncreasedGemCount)));
					msgBox.InstantShow();
					
					msgBox.OKBtnDelegate += UpgradeEffect;
					
					SetFarmData(_response.FlowerPotInfo);
				}
			}

			// This also runs for failed replies, so the gem total follows the server whenever the
			// pot matches.
			Singleton<GlobalData>.Inst.SetGemCount(_response.nGem);
		}
	}

	public void OnClickMine()
	{
		if (MonoSingleton<Global>.Inst.IsCarrotFarmTutorial())
			return;

		// In Max state SetFarm disables the mine button and shows the start button, and taps are
		// ignored.
		if (_eFarmState == ENUM_FARM_STATE.Max)
			return;

		if (_eFarmState == ENUM_FARM_STATE.FARM_STATE_EMPTY) // Plant 
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Plant_Seed_Req(4, _llPotNo);
		}
		else if (_eFarmState == ENUM_FARM_STATE.FARM_STATE_DONE) // Harvest
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Harvest_Seed_Req(_llPotNo);
		}
		else if (_eFarmState == ENUM_FARM_STATE.FARM_STATE_ING) // ToolTip
		{
			ShowToolTip();
		}
	}

	void MineDone()
	{
		SetFarm(ENUM_FARM_STATE.FARM_STATE_DONE);
		Singleton<GlobalData>.Inst.SetCarrotFarmNewMark(true);
	}

	public override void SetFarm(ENUM_FARM_STATE eState)
	{
		if (eState == ENUM_FARM_STATE.Max)
		{
			btnMine.normalSprite = "btn_carrotfarm_mine00";
			btnMine.isEnabled = false;

			btnStartFarm.gameObject.SetActive(true);
			btnUpgradeSign.gameObject.SetActive(false);
			gageFarm.gameObject.SetActive(false);
			aniMineDoing.gameObject.SetActive(false);
		}
		else if (eState == ENUM_FARM_STATE.FARM_STATE_EMPTY)
		{
			btnMine.isEnabled = true;

			btnStartFarm.gameObject.SetActive(false);
			btnUpgradeSign.gameObject.SetActive(true);
			MineDoneMark.gameObject.SetActive(false);
			gageFarm.gameObject.SetActive(false);
			aniMineDoing.gameObject.SetActive(false);
		}
		else if (eState == ENUM_FARM_STATE.FARM_STATE_ING)
		{
			btnMine.isEnabled = true;

			btnStartFarm.gameObject.SetActive(false);
			btnUpgradeSign.gameObject.SetActive(true);
			MineDoneMark.gameObject.SetActive(false);
			gageFarm.gameObject.SetActive(true);
			aniMineDoing.gameObject.SetActive(true);
			if(aniMineDoing)
				aniMineDoing.Play();
		}
		else if (eState == ENUM_FARM_STATE.FARM_STATE_DONE)
		{
			btnMine.isEnabled = true;

			btnStartFarm.gameObject.SetActive(false);
			MineDoneMark.gameObject.SetActive(true);
			gageFarm.gameObject.SetActive(true);
			btnUpgradeSign.gameObject.SetActive(true);
			aniMineDoing.gameObject.SetActive(false);
			// Shows the done mark with the gain that the base stores in _nAddItemCount.
			MineDoneMark.ShowDone(1, _nAddItemCount);
		}
	}

	public override void SetFarmLevel(ENUM_FARM_LEVEL eLevel, bool bEffect = false)
	{
		if (eLevel == ENUM_FARM_LEVEL.FARM_LEVEL_5)
		{
			btnUpgradeSign.GetComponent<UpgradeSignCtrl>().SetMAX(true);
			objEffect[3].SetActive(true);
			objEffect[4].SetActive(true);
		}
		else
		{
			btnUpgradeSign.GetComponent<UpgradeSignCtrl>().SetMAX(false);
			objEffect[3].SetActive(false);
			objEffect[4].SetActive(false);
		}

		if (_eFarmState != ENUM_FARM_STATE.Max)
			btnMine.normalSprite = string.Format("btn_carrotfarm_mine0{0}", (int)_eFarmLevel);
	}

	public override void OpenFarmEffect()
	{
		aniOpenFarm.gameObject.SetActive(true);
		aniOpenFarm.Play();
	}

	public void UpgradeEffect()
	{
		// Below level 5 this plays the first upgrade sound and at level 5 the second, the same
		// split as FarmLevelEffect.
		if (_eFarmLevel < ENUM_FARM_LEVEL.FARM_LEVEL_5)
			MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.UPGRADE1);
		else
			MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.UPGRADE2);

		aniUpgradEffect.gameObject.SetActive(true);
		aniUpgradEffect.Play();
	}

	void OnDisable()
	{
		aniOpenFarm.gameObject.SetActive(false);
		aniUpgradEffect.gameObject.SetActive(false);
	}

	public override bool IsPlayHarvestEffect()
	{
		return MineDoneMark.IsPlayHarvestEffect();
	}

	public override void HarvestAnsError()
	{
		MineDoneMark.HarvestError();
	}
}
