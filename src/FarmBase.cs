/*
 * Base behaviour for one farm or mine pot: it holds the pot's server state, handles open and
 * upgrade purchases through confirmation boxes, and applies the server's answers to open, plant,
 * harvest and instant-complete requests. SetFarmData(int, ENUM_POT_TYPE) must run first to give
 * the pot its position and type, because the packet overload and the answer handlers accept only
 * data whose position matches. Each accepted packet refreshes the fields and then calls the
 * virtual SetFarm and SetFarmLevel so subclasses redraw. The harvest answer runs a coroutine that
 * waits for the harvest effect before showing reward popups and updating the carrot and gem
 * totals.
 */
using UnityEngine;
using System.Collections;

public class FarmBase : MonoBehaviour {
	
	[SerializeField]
	protected LabelButtonPressCtrl		btnStartFarm;
	[SerializeField]
	protected GageCtrl					gageFarm;
	[SerializeField]
	protected UIButton					btnUpgradeSign;
	[SerializeField]
	protected FarmAddItemToolTip		addItemToopTip;
	[SerializeField]
	protected UILabel					lbOpenGemCount;

	// ¿Ü±¹¿¡¼­ ³»ºÎ·Î ¹Ù²ã¸¸³¢ ÀÌ¸§ ´Ù¸£°Ô ¾´°Í ÀåÀÌ... °¡µ¶¼º ¶³¾îÁÜ..
	private int							_nIndex;
	protected int						_nAddItemCount;	// ¿ÜºÎ¿¡¼­ ÀÎµ¦½º·Î Ã£¾Æ¼­ ¼ÂÆÃÇÏ±â ¹øÀâÀ¸´Ï Func Ã³¸®·Î..

	// PacketData
	protected long						_llPotNo;
	protected ENUM_FARM_STATE			_eFarmState;
	protected ENUM_SEED_TYPE			_eSeedType;
	protected ENUM_POT_TYPE				_ePotType;
	/// <summary>
	/// Starts at level 1, so the init overload draws level 1 until a packet arrives.
	/// </summary>
	protected ENUM_FARM_LEVEL			_eFarmLevel = ENUM_FARM_LEVEL.FARM_LEVEL_1;

	void Awake()
	{
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
	}

	// base functinon
	public virtual void SetFarm( ENUM_FARM_STATE eState ){}
	public virtual void SetFarmLevel( ENUM_FARM_LEVEL eLevel, bool bEffect = false){}

	public virtual void OpenFarmEffect() {}
	public virtual void FarmPlantEffect( int nSeedType ) {}

	/// <summary>
	/// Always false here, so DonePopup waits only if a subclass overrides this.
	/// </summary>
	public virtual bool IsPlayHarvestEffect()
	{
		return false;
	}

	public virtual void HarvestAnsError()
	{
	}

	public GageCtrl GetGageCtr()
	{
		return gageFarm;
	}

	public ENUM_FARM_STATE GetFarmState()
	{
		return _eFarmState;
	}

	public void SetFarmState( ENUM_FARM_STATE eState )
	{
		_eFarmState = eState;
	}

	public int GetFarmIndex()
	{
		return _nIndex;
	}

	// refresh farm data by packet data
	public bool SetFarmData( HorseRace_FlowerPot potInfo )
	{
		// Packet data is applied only when both position and pot type match this pot. Otherwise
		// nothing changes and false is returned.
		if( _nIndex == potInfo.nFlowerPotPos && (int)_ePotType == potInfo.nFlowerPotType )
		{
			lbOpenGemCount.text = Singleton<FarmGlobalData>.Inst._nOpenFarmCost[(int)_ePotType].ToString();
			_llPotNo = potInfo.llFlowerPotNo;
			_eFarmState = (ENUM_FARM_STATE)potInfo.nFlowerPotState;
			_eSeedType = (ENUM_SEED_TYPE)potInfo.nSeedType;
			_nAddItemCount = potInfo.nRewardCount;
			_eFarmLevel = (ENUM_FARM_LEVEL)potInfo.nFlowerPotGrade;

			// The gauge is set before SetFarm and SetFarmLevel run, so overrides see the new times
			// along with the new fields.
			gageFarm.SetGage( potInfo.nTotalReqTime, potInfo.nRemainTime );
			SetFarm( _eFarmState );
			SetFarmLevel( (ENUM_FARM_LEVEL)potInfo.nFlowerPotGrade );

			return true;
		}

		return false;
	}
	
	// refresh farm data by initialize data
	public void SetFarmData( int nIndex, ENUM_POT_TYPE ePotType )
	{
		_nIndex = nIndex;
		_ePotType = ePotType;

		// A newly placed pot starts disabled until a packet says otherwise.
		SetFarm( ENUM_FARM_STATE.FARM_STATE_DISABLE );
		SetFarmLevel( _eFarmLevel );
	}

	//------------------------------------------------------
	// 2014-02-26 open farm protocol packet
	public void OnClickBuyFarm()
	{
		// second Check ¾Æ¸¶?
		if( ENUM_FARM_STATE.FARM_STATE_DISABLE == _eFarmState )
		{
			// Opening is blocked during the tutorial, and it is offered only for a disabled pot.
			if(MonoSingleton<Global>.Inst.IsCarrotFarmTutorial()) {
				return;
			}

			int nCost = Singleton<FarmGlobalData>.Inst._nOpenFarmCost[(int)_ePotType];

			// With enough gems a confirm box appears, and only its YES button sends the open
			// request. Otherwise a not-enough box shows and nothing is sent.
			if( Singleton<GlobalData>.Inst.GetMyGemCount() >= nCost )
			{
				MsgBox msgBox = PopupManager.CreateMsgBox();
				msgBox.SetMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_Open_msg"),
				                             Singleton<FarmGlobalData>.Inst.GetIconText("gem", nCost) ));
				msgBox.SetButtonType(1);
				msgBox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("BtnMsg_OK"));
                msgBox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("BtnMsg_Cancel"));
				msgBox.InstantShow();
				msgBox.YESBtnDelegate += OnOpenFarmSend;
			}
			else
			{
				string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_SomethingNotenough"),
				                              Singleton<FarmGlobalData>.Inst.GetIconText("gem", 0));
				Singleton<FarmGlobalData>.Inst.MsgBoxNotEnough( strMsg );
			}
		}
		else
		{
		}
	}

	public void OnOpenFarmSend()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Open_FlowerPot_Req( 0, (int)_ePotType, _nIndex );
	}

	//------------------------------------------------------
	// 2014-02-26 upgrade protocol packet
	public void OnClickUpgrade()
	{
		if(MonoSingleton<Global>.Inst.IsCarrotFarmTutorial()) {
			return;
		}

		// second Check ¾Æ¸¶?
		if( _eFarmLevel == ENUM_FARM_LEVEL.FARM_LEVEL_5 ) {
			// Level 5 is the last level checked here, so no upgrade is offered past it.
			return;
		}

		// The cost table is indexed by pot type and by level minus one, so a level 2 farm reads
		// column 1.
		int nCost = Singleton<FarmGlobalData>.Inst._nUpgradeCost[(int)_ePotType, (int)(_eFarmLevel) -1];
		
		if( Singleton<GlobalData>.Inst.GetMyGemCount() >= nCost )
		{
			MsgBox msgBox = PopupManager.CreateMsgBox();
			msgBox.SetMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_Upgrade_msg"),
			                            Singleton<FarmGlobalData>.Inst.GetIconText("gem", nCost) ));

			// Farm pots describe the time saved, read at level minus one. Mine pots show the extra
			// gems, read from _nAddGemMine at the level value itself.
			if( (int)ENUM_POT_TYPE.POT_TYPE_FARM == (int)_ePotType )
			{
				msgBox.GetComponent<CarrotFarmMsgBox>().SetSubMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_Upgrade_farm_msg"),
				                                                                Singleton<FarmGlobalData>.Inst._nUpgradeTimeSave[(int)_eFarmLevel-1] ));
			}
			else
			{
				// Text localize Ã³¸®
				string strOurputGemValue = Singleton<FarmGlobalData>.Inst.GetIconText("gem", Singleton<FarmGlobalData>.Inst._nAddGemMine[(int)_eFarmLevel] );
				msgBox.GetComponent<CarrotFarmMsgBox>().SetSubMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_Upgrade_mine1_msg") );
				msgBox.GetComponent<CarrotFarmMsgBox>().SetSubIconText( string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_Upgrade_mine2_msg"),
                                                                                     strOurputGemValue) );
			}
			msgBox.SetButtonType(1);
			msgBox.SetYESButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("BtnMsg_OK"));
            msgBox.SetNOButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("BtnMsg_Cancel"));
			msgBox.InstantShow();
			msgBox.YESBtnDelegate += OnUpgradeSend;
		}
		else
		{
			// The not-enough text gets two gem icon strings, and the second one carries the cost.
			string strMsg = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_UpgradeNotenough"),
			                              Singleton<FarmGlobalData>.Inst.GetIconText("gem", 0),
			                              Singleton<FarmGlobalData>.Inst.GetIconText("gem", nCost));
			Singleton<FarmGlobalData>.Inst.MsgBoxNotEnough( strMsg );
			return;
		}
	}

	void OnUpgradeSend()
	{
		// upgrade packet
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Upgrade_FlowerPot_Req( _llPotNo );
	}

	///////////////////////////////
	// Packet Answer ó¸®±â
	public void Cmd_HorseRace_Open_FlowerPot_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Open_FlowerPot_Ans data = ( Cmd_HorseRace_Open_FlowerPot_Ans )msg;

		// Opening matches on position and pot type rather than IsMatchFarm, because _llPotNo is
		// assigned only from packet data by SetFarmData.
		if( _nIndex == data.FlowerPotInfo.nFlowerPotPos && (int)_ePotType == data.FlowerPotInfo.nFlowerPotType ) {
			// Codes 0 and 2 both open the pot, and code 2 also shows an error box after the open
			// effect. Any other code only shows an error box.
			if( 0 == data.nErrorCode || 2 == data.nErrorCode ) {
				// refresh data
				SetFarmData(data.FlowerPotInfo);

				MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.FARM_OPEN);
				OpenFarmEffect();

				if (data.nErrorCode == 2) {
					MonoSingleton<Global>.Inst.ErrorMsgBox(data.GetName(), data.nErrorCode);
				}
			} else {
				MonoSingleton<Global>.Inst.ErrorMsgBox("Cmd_HorseRace_Open_FlowerPot_Ans", data.nErrorCode);
			}

			// refresh gem
			Singleton<GlobalData>.Inst.SetGemCount(data.nGem);
		}
	}

	void Cmd_HorseRace_Plant_Seed_Ans( XDR.IMessage msg )
	{
		// ½Ã¼¿¡¼­ check
		Cmd_HorseRace_Plant_Seed_Ans data = ( Cmd_HorseRace_Plant_Seed_Ans )msg;
		
		if( IsMatchFarm(data.FlowerPotInfo) )
		{
			// Only code 0 is handled; other codes change nothing and show no message here.
			if( 0 == data.nErrorCode )
			{
				// The plant log is sent only for pot type 0.
				if( 0 == data.FlowerPotInfo.nFlowerPotType )
				{
					SendLog(2, 19, ENUM_LOG.FARM_PLANT_LOG);
				}

				if(3 == data.FlowerPotInfo.nSeedType) // legendary seed
				{
					MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.FARM_PLANT2);
				}
				else
				{
					MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.FARM_PLANT1);
				}
				
				// refresh seed data
				Singleton<FarmGlobalData>.Inst.SetSeedCount(0,  data.nNormalSeedCount  );
				// All four seed counts (indices 0 to 3) are overwritten with the server's totals
				// rather than adjusted locally.
				Singleton<FarmGlobalData>.Inst.SetSeedCount(1,  data.nOrganicSeedCount );
				Singleton<FarmGlobalData>.Inst.SetSeedCount(2,  data.nRareSeedCount    );
				Singleton<FarmGlobalData>.Inst.SetSeedCount(3,  data.nLegendSeedCount  );

				Singleton<FarmGlobalData>.Inst.SetNormalSeedRemainTime(data.llNormalSeedRemainTime);

				// planteffect
				FarmPlantEffect(data.FlowerPotInfo.nSeedType);
				// The plant effect runs before the new state is applied.
				SetFarmData(data.FlowerPotInfo);
			}
		}
	}

	void Cmd_HorseRace_Harvest_Seed_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_Harvest_Seed_Ans data = ( Cmd_HorseRace_Harvest_Seed_Ans )msg;

		if( IsMatchFarm(data.FlowerPotInfo) )
		{
			// Popups and counts are handled in a coroutine so they can wait for the harvest effect
			// to finish.
			StartCoroutine( DonePopup(data) );
		}
	}

	IEnumerator DonePopup(Cmd_HorseRace_Harvest_Seed_Ans ans)
	{
		// Polls every 0.1 seconds while IsPlayHarvestEffect reports true.
		while( IsPlayHarvestEffect() )
		{
			yield return new WaitForSeconds(0.1f);
		}

		// Codes 0 and 2 both count as a successful harvest.
		if( 0 == ans.nErrorCode || 2 == ans.nErrorCode )
		{
			if( 0 == ans.FlowerPotInfo.nFlowerPotType )
			{
				SendLog(2, 20, ENUM_LOG.FARM_HARVEST_LOG);
			}

			// In the tutorial only the carrot total is set. After one second the pot is refreshed
			// and the tutorial advances.
			if(MonoSingleton<Global>.Inst.IsCarrotFarmTutorial())
			{
				// carrot update
				Singleton<GlobalData>.Inst.SetCarrotCount(ans.nCarrot);
				yield return new WaitForSeconds(1.0f);

				// refresh data
				SetFarmData(ans.FlowerPotInfo);
				MonoSingleton<Global>.Inst.UpdateDelegate( UPDATE_TYPE.TutorialNextStep );
				yield return null;
			}
			else
			{
				// Reward popups appear only in the farm scene with no shop or quick menu open, but
				// the totals below are updated either way.
				if( false == MonoSingleton<Global>.Inst.IsShopOrQuickMenu() &&
				   SCENE.CarrotFarmScene == MonoSingleton<Global>.Inst.SceneControl.m_CurScene )
				{
					// refresh data
					if(0 != ans.nIncreasedCarrot && 0 != ans.nIncreasedGem)
					{
						// A gain of both carrots and gems uses the two-item message. Otherwise the
						// branches below show carrots or gems alone, and nothing shows when both
						// gains are 0.
						MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.FARM_FINISH2);

						MsgBox msgBox = PopupManager.CreateMsgBox();
						msgBox.SetMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_GetSomthing2Type"),
						                            Singleton<FarmGlobalData>.Inst.GetIconText("carrot", ans.nIncreasedCarrot),
						                            Singleton<FarmGlobalData>.Inst.GetIconText("gem", ans.nIncreasedGem) ));
						msgBox.GetComponent<CarrotFarmMsgBox>().SetComplete(true);
						msgBox.SetButtonType(0);
						msgBox.InstantShow();
						
						if( 2 == ans.nErrorCode )
						{						
							// Delegates run in the order they were added, so with code 2 the
							// exceeded-reward box comes before the rookie mission popup.
							msgBox.OKBtnDelegate += exceededItemMsgPopup;
						}

						msgBox.OKBtnDelegate += RookieMissionPopup;
					}
					else if(0 != ans.nIncreasedCarrot)
					{
						MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.FARM_FINISH1);
						
						MsgBox msgBox = PopupManager.CreateMsgBox();
						msgBox.SetMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_GetSomthing"),
						                            Singleton<FarmGlobalData>.Inst.GetIconText("carrot", ans.nIncreasedCarrot) ));
						msgBox.GetComponent<CarrotFarmMsgBox>().SetComplete(true);
						msgBox.SetButtonType(0);
						msgBox.InstantShow();

						if( 2 == ans.nErrorCode )
						{						
							msgBox.OKBtnDelegate += exceededItemMsgPopup;
						}
						
						msgBox.OKBtnDelegate += RookieMissionPopup;
					}
					else if(0 != ans.nIncreasedGem)
					{
						MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.MINE_FINISH);

						MsgBox msgBox = PopupManager.CreateMsgBox();
						msgBox.SetMsg(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CarrotFarm_GetSomthing"),
						                            Singleton<FarmGlobalData>.Inst.GetIconText("gem", ans.nIncreasedGem) ));
						msgBox.GetComponent<CarrotFarmMsgBox>().SetComplete(true);
						msgBox.SetButtonType(0);
						msgBox.InstantShow();
						
						if( 2 == ans.nErrorCode )
						{						
							msgBox.OKBtnDelegate += exceededItemMsgPopup;
						}
						
						msgBox.OKBtnDelegate += RookieMissionPopup;
					}
				}

				// carrot update
				Singleton<GlobalData>.Inst.SetCarrotCount(ans.nCarrot);
				Singleton<GlobalData>.Inst.SetGemCount(ans.nGem);

				// After a one-second pause the pot is redrawn, and the new mark is cleared once
				// the scene reports no harvest left.
				if(SCENE.CarrotFarmScene == MonoSingleton<Global>.Inst.SceneControl.m_CurScene)
				{
					yield return new WaitForSeconds(1.0f);
					
					SetFarmData(ans.FlowerPotInfo);

					CarrotFarmScene carrotFarmScene = GameObject.FindObjectOfType<CarrotFarmScene>();
					
					if(carrotFarmScene.IsExsitHarvest() == false)
					{
						Singleton<GlobalData>.Inst.SetCarrotFarmNewMark(false);
					}
				}
			}

			yield return null;
		}
		else
		{
			// In the tutorial a failed harvest is sent again after one second. Outside it, the
			// subclass is told through HarvestAnsError and an error box shows.
			if( MonoSingleton<Global>.Inst.IsCarrotFarmTutorial() )
			{
				yield return new WaitForSeconds(1.0f);
				SendHarvestSeedReq();
			}
			else
			{
				HarvestAnsError();
				MonoSingleton<Global>.Inst.ErrorMsgBox(ans.GetName(), ans.nErrorCode);
			}
		}
	}

	public void RookieMissionPopup()
	{
		Singleton<RookieMissionManager>.Inst.ShowCompletePopup(ENUM_DELAY_MISSION_INDEX.FARM_CARROT);
	}

	public void exceededItemMsgPopup()
	{
		MsgBox msgBox = PopupManager.CreateMsgBox();
		msgBox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionRewardOver"));
		msgBox.SetButtonType(0);
		msgBox.InstantShow();
	}

	public void Cmd_HorseRace_FlowerPot_InstantComplete_Ans( XDR.IMessage msg )
	{
		Cmd_HorseRace_FlowerPot_InstantComplete_Ans data = ( Cmd_HorseRace_FlowerPot_InstantComplete_Ans )msg;

		if( IsMatchFarm(data.FlowerPotInfo) )
		{
			if( 0 == data.nErrorCode )
			{
				// ·¹¾î°¡ ÇØ´çÃµÀÏ¶§ °°ÀÌ Æ÷ÀÎÆ®´Â È¹µæÇÏ´Âµ¥ ºÃ°ÃÀÌ µ¤ÇôÀÖÁö ¾ÊÀ¸¹Ç·Î farm¸¸ óÀÌ,
				if( 0 == data.FlowerPotInfo.nFlowerPotType )
				{
					// Only farm pots (type 0) are redrawn here.
					SetFarmData(data.FlowerPotInfo);
				}

				// A successful instant completion sets the new mark.
				Singleton<GlobalData>.Inst.SetCarrotFarmNewMark(true);
			}
			else
			{
				MonoSingleton<Global>.Inst.ErrorMsgBox("Cmd_HorseRace_FlowerPot_InstantComplete_Ans", data.nErrorCode);
			}

			// refresh gem
			Singleton<GlobalData>.Inst.SetGemCount(data.nGem);
			// Gems and money are taken from the answer whether or not it succeeded.
			Singleton<GlobalData>.Inst.SetGCoin(data.llMoney);
		}
	}

	// packet check function
	protected bool IsMatchFarm( HorseRace_FlowerPot potInfo )
	{
		// Plant, harvest and instant-complete answers are matched on pot number and position.
		if( _llPotNo == potInfo.llFlowerPotNo && _nIndex == potInfo.nFlowerPotPos )
		{
			return true;
		}

		return false;
	}

	public void ShowToolTip()
	{
		// While the tooltip is visible, further taps are ignored, so its hide timer is not
		// restarted.
		if( addItemToopTip.IsShowToolTip() )
			return;
	
		MonoSingleton<SoundManager>.Inst.PlayEffect(CARROTFARM_EFFECT_LIST.SHOWTOOLTIP);
		addItemToopTip.SetAddItemToolTipData( _eFarmLevel, _ePotType, _nAddItemCount );
	}

	public void SendHarvestSeedReq()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_Harvest_Seed_Req( _llPotNo );
	}

	void SendLog( int nType, int nIndex, ENUM_LOG eLogIndex )
	{
		// No inflow log is sent during the tutorial, and the key is read from _strLogkey at the
		// enum's value.
		if( MonoSingleton<Global>.Inst.IsCarrotFarmTutorial() ) {
			return;
		}

		int nLogIndex = (int)eLogIndex;
		MonoSingleton<Global>.Inst.SendInflowLog_ForFirstRun( nType, nIndex, Singleton<FarmGlobalData>.Inst._strLogkey[nLogIndex], string.Empty, 0d );
	}
}
