using UnityEngine;

public class CarrotFarm : FarmBase
{
	[SerializeField]
	private UIButton btnFarm;
	[SerializeField]
	private UISprite spriteFarm;			// Farm의 상태를 알려주는 Sprite
	[SerializeField]
	private PlantSeedPanel SelectSeedsPanel;
	[SerializeField]
	private UIButton btnFinishNowSign;			// 즉시 완료 버튼
	[SerializeField]
	private DoneMark FarmDoneMark;
	[SerializeField]
	private PlantEffect plantEffect;
	[SerializeField]
	private FarmLevelEffect farmLevelEffect;

	void Start()
	{
		// The gauge drives growth: each quarter swaps the sprite and reaching the end moves the
		// plot to done.
		GetGageCtr().TimeupFunc = FarmDone;		// FarmGage에서 Time을 다 쓰면 FarmDone을 호출
		GetGageCtr().QuarterFunc = FarmQuarter;
	}

	public void Cmd_HorseRace_Upgrade_FlowerPot_Ans(XDR.IMessage msg)
	{
		Cmd_HorseRace_Upgrade_FlowerPot_Ans pAns = (Cmd_HorseRace_Upgrade_FlowerPot_Ans)msg;

		// The answer goes to every farm, so only the plot it names reacts.
		if(IsMatchFarm(pAns.FlowerPotInfo))
		{
			if(pAns.nErrorCode == 0)
			{
				// Only pot type 0 updates the level here; gems are synced even when an error code
				// comes back.
				if(pAns.FlowerPotInfo.nFlowerPotType == 0)
				{
					SetFarmLevel((ENUM_FARM_LEVEL)pAns.FlowerPotInfo.nFlowerPotGrade, true);
				}
			}
			else
			{
				Global.Inst.ErrorMsgBox("Cmd_HorseRace_Upgrade_FlowerPot_Ans", pAns.nErrorCode);
			}

			GlobalData.Inst.SetGemCount(pAns.nGem);
		}
	}

	// /서버용
	/// <summary>
	/// Farm 버튼 클릭에 대한 함수
	/// </summary>
	public void OnClickFarm()
	{
		if(GetFarmState() == ENUM_FARM_STATE.FARM_STATE_NONE)
		{
			return;
		}
		if(GetFarmState() == ENUM_FARM_STATE.FARM_STATE_EMPTY)
		{
			// 농장이 비어 있을 경우 심을 수 있는 SelectPanel 열기
			// 어느 쪽에 있는 farm을 클릭했는지 판단 후에 왼쪽에서 나타나거나 오른쪽에서 나타나게
			// 0,1은 왼쪽 2,3은 오른쪽
			if(GetFarmIndex() == 0 || GetFarmIndex() == 1)
			{
				SelectSeedsPanel.SetSpeechBubbleLeft(true);
			}
			else
			{
				SelectSeedsPanel.SetSpeechBubbleLeft(false);
			}

			// The panel position table is indexed by farm index, so it needs an entry for each
			// plot.
			SelectSeedsPanel.gameObject.transform.localPosition = FarmGlobalData.Inst._vPlantSeedPanelPos[GetFarmIndex()];
			SelectSeedsPanel.gameObject.SetActive(true);
			SelectSeedsPanel.ClickFunc = PlantSeedFunc;		// PlantSeedPanel의 ClickFunc에 서버요청 함수를 연결
	
			if(Global.Inst.IsCarrotFarmTutorial() == true)
			{
				Global.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);			// 클릭을 감지해서 탭튜토리얼이 뜨니 다음 스텝으로 가게끔 지정
			}
		}
		else if(GetFarmState() == ENUM_FARM_STATE.FARM_STATE_DONE)
		{
		}
		else if(GetFarmState() == ENUM_FARM_STATE.FARM_STATE_ING)
		{
			ShowToolTip();
		}
	}

	private void PlantSeedFunc(ENUM_SEED_TYPE eSeedType)
	{
		// The panel closes right away; the plot state only changes when the server answers.
		SendPacketProcessing.Inst.Cmd_HorseRace_Plant_Seed_Req((int)eSeedType, _llPotNo);
		SelectSeedsPanel.gameObject.SetActive(false);
	}

	/// <summary>
	/// The index counts quarters passed, 1 to 3, each with its own growth sprite; any other value
	/// changes nothing.
	/// </summary>
	private void FarmQuarter(int nIndex)
	{
		if(nIndex == 1)
		{
			spriteFarm.spriteName = "btn_carrotfarm_farm03";
			plantEffect.gameObject.SetActive(false);
		}
		else if(nIndex == 2)
		{
			spriteFarm.spriteName = "btn_carrotfarm_farm04";
			plantEffect.gameObject.SetActive(false);
		}
		else if(nIndex == 3)
		{
			spriteFarm.spriteName = "btn_carrotfarm_farm05";
			plantEffect.gameObject.SetActive(false);
		}
	}

	private void FarmDone()
	{
		SetFarm(ENUM_FARM_STATE.FARM_STATE_DONE);
		// Flags the farm as new so that elsewhere it can show a ready harvest.
		GlobalData.Inst.SetCarrotFarmNewMark(true);		// 당근농장 New 표시
	}

	//==================================================================
	// /서버용
	/// <summary>
	/// Farm의 상태에 따른 Farm의 Action 등록
	/// </summary>
	public override void SetFarm(ENUM_FARM_STATE eState)
	{
		// Each state sets every button and mark itself, so state changes don't depend on what came
		// before.
		if(eState == ENUM_FARM_STATE.FARM_STATE_NONE)
		{
			// 2차 오픈 후 농장 지우기
			spriteFarm.spriteName = "btn_carrotfarm_farm00";
			btnFarm.isEnabled = false;

			// farm Button BTN 들
			btnStartFarm.gameObject.SetActive(true);				// 2차 오픈 후 심기 버튼 보이기
			btnUpgradeSign.gameObject.SetActive(false);
			btnFinishNowSign.gameObject.SetActive(false);		// 즉시 완료 버튼 비활성화
			FarmDoneMark.gameObject.SetActive(false);			// FarmDone 표시 off
			gageFarm.gameObject.SetActive(false);				// Gage 비활성화
			farmLevelEffect.gameObject.SetActive(false);
		}
		else if(eState == ENUM_FARM_STATE.FARM_STATE_EMPTY)
		{
			// Empty 상태 일 때 설정
			// farm button 모양 바뀌고 plant 가능
			spriteFarm.spriteName = "btn_carrotfarm_farm01";
			btnFarm.isEnabled = true;

			// farm Button BTN 들
			btnStartFarm.gameObject.SetActive(false);		// 2차 오픈 후 심기 버튼 비활성화
			btnFinishNowSign.gameObject.SetActive(false);		// 즉시 완료 버튼 비활성화
			btnUpgradeSign.gameObject.SetActive(true);
			FarmDoneMark.gameObject.SetActive(false);			// FarmDone 표시 off
			gageFarm.gameObject.SetActive(false);				// Gage 비활성화
		}
		else if(eState == ENUM_FARM_STATE.FARM_STATE_ING)
		{
			// Plant 한 뒤
			// 색상 바뀌고 tooltip 가능
			spriteFarm.spriteName = "btn_carrotfarm_farm02";
			btnFarm.isEnabled = true;
			plantEffect.SetFarmSprite((int)_eSeedType, false);

			// farm Button BTN 들
			btnStartFarm.gameObject.SetActive(false);		// 2차 오픈 후 심기 버튼 비활성화
			btnFinishNowSign.gameObject.SetActive(true);		// 즉시 완료 버튼 
			btnUpgradeSign.gameObject.SetActive(false);
			FarmDoneMark.gameObject.SetActive(false);			// FarmDone 표시 off
			gageFarm.gameObject.SetActive(true);				// Gage 활성화
		}
		else if(eState == ENUM_FARM_STATE.FARM_STATE_DONE)
		{
			// 일정 시간 지나서 마무리 되었을 때
			// tooltip 뜨고 클릭 가능
			spriteFarm.spriteName = "btn_carrotfarm_farm05";
			btnFarm.isEnabled = false;
			plantEffect.gameObject.SetActive(false);

			// farm Button BTN 들
			btnStartFarm.gameObject.SetActive(false);		// 2차 오픈 후 심기 버튼 비활성화
			btnFinishNowSign.gameObject.SetActive(false);		// 즉시 완료 버튼 비활성화
			btnUpgradeSign.gameObject.SetActive(false);

			// Legendary seeds give no extra items, so a separate mark index 2 with count 0 is
			// used.
			if(_eSeedType == ENUM_SEED_TYPE.SEED_TYPE_LEGENDARY)
			{
				FarmDoneMark.ShowDone(2, 0);					// 전설 당근일 경우에는 additem이 없으므로 index = 2
			}
			else
			{
				FarmDoneMark.ShowDone(0, _nAddItemCount);		// FarmDonemark Show			
			}
			FarmDoneMark.gameObject.SetActive(true);			// FarmDone 표시 on
			gageFarm.gameObject.SetActive(false);				// Gage 비활성화
		}
		else
		{
			// An unknown state leaves the stored state unchanged.
			return;
		}
		// The state is stored only after the visuals for it are set.
		SetFarmState(eState);
	}

	public override void SetFarmLevel(ENUM_FARM_LEVEL eLevel, bool bEffect = false)
	{
		_eFarmLevel = eLevel;
		
		// Level 5 is the top level, so the upgrade sign shows as maxed.
		if(eLevel == ENUM_FARM_LEVEL.FARM_LEVEL_5)
		{
			btnUpgradeSign.GetComponent<UpgradeSignCtrl>().SetMAX(true);
		}
		else
		{
			btnUpgradeSign.GetComponent<UpgradeSignCtrl>().SetMAX(false);
		}

		// With the effect on, the fence change animates, as after an upgrade; otherwise the level
		// is set directly, as on load.
		if(bEffect)
		{
			farmLevelEffect.SetFenceEffect((int)eLevel);
		}
		else
		{
			farmLevelEffect.SetLevel((int)eLevel);
		}
	}
	
	public override void FarmPlantEffect(int nSeedType)
	{
		plantEffect.SetFarmSprite(nSeedType, true);	
	}

	// 즉시완료 버튼 클릭
	public void OnClickFinishNow()
	{
		// Finish-now only works while growing; in the tutorial it skips the cost check and
		// confirmation.
		if(GetFarmState() == ENUM_FARM_STATE.FARM_STATE_ING)
		{
			// 당근농장 튜토리얼 중
			if(Global.Inst.IsCarrotFarmTutorial())
			{
				FinishNowSend();
				Global.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
			}
			else
			{
				// 재화 확인 후 확인창에서 즉시 완료 요청
				IsPossibleFinishNow();
			}
		}
	}

	private bool IsPossibleFinishNow()
	{
		// The cost and its currency both come from tables indexed by seed type and the gauge's
		// current cost step.
		int nCostIndex = gageFarm.GetFinishNowCostIndex(_eSeedType);
		int nCost = FarmGlobalData.Inst._nFinishNowCost[(int)_eSeedType, nCostIndex];
		bool IsPossible = false;
		string itemType = string.Empty;

		ENUM_REWARD_TYPE eType = FarmGlobalData.Inst._eFinishNowItem[(int)_eSeedType, nCostIndex];
		if(eType == ENUM_REWARD_TYPE.REWARD_TYPE_GEM)
		{
			if(GlobalData.Inst.GetMyGemCount() >= nCost)
			{
				IsPossible = true;
			}
			itemType = "gem";
		}
		else if(eType == ENUM_REWARD_TYPE.REWARD_TYPE_MONEY)
		{
			if(GlobalData.Inst.GetMyGCoinCount() >= nCost)
			{
				IsPossible = true;
			}
			itemType = "gold";
		}

		// The request is only sent when the player confirms; if they lack funds, a not-enough
		// message shows instead.
		if(IsPossible)
		{
			MsgBox MsgBoxCarrotFarm = PopupManager.CreateMsgBox();
			MsgBoxCarrotFarm.SetButtonType(1);
			MsgBoxCarrotFarm.SetYESButtonText(Global.Inst.GetLocalizationValue("BtnMsg_OK"));
			MsgBoxCarrotFarm.SetNOButtonText(Global.Inst.GetLocalizationValue("BtnMsg_Cancel"));
			MsgBoxCarrotFarm.SetMsg(string.Format(Global.Inst.GetLocalizationValue("CarrotFarm_FinishNow_msg"), FarmGlobalData.Inst.GetIconText(itemType, nCost)));
			MsgBoxCarrotFarm.InstantShow();
			MsgBoxCarrotFarm.YESBtnDelegate += FinishNowSend;		// 확인을 누르면 FinishNow 요청
		}
		else
		{
			FarmGlobalData.Inst.MsgBoxNotEnough(string.Format(Global.Inst.GetLocalizationValue("CarrotFarm_SomethingNotenough"), FarmGlobalData.Inst.GetIconText(itemType, 0)));
		}

		return IsPossible;
	}

	// 즉시 완료 보내기
	private void FinishNowSend()
	{
		if(Global.Inst.IsCarrotFarmTutorial())
		{
			// The first argument is 1 during the carrot-farm tutorial and 0 otherwise.
			SendPacketProcessing.Inst.Cmd_HorseRace_FlowerPot_InstantComplete_Req(1, _llPotNo);
		}
		else
		{
			SendPacketProcessing.Inst.Cmd_HorseRace_FlowerPot_InstantComplete_Req(0, _llPotNo);
		}
	}

	public override void OpenFarmEffect()
	{
		farmLevelEffect.gameObject.SetActive(true);
		farmLevelEffect.OpenEffect();
	}

	public override bool IsPlayHarvestEffect()
	{
		return FarmDoneMark.IsPlayHarvestEffect();
	}

	public override void HarvestAnsError()
	{
		FarmDoneMark.HarvestError();
	}
}
