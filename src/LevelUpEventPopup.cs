/*
 * Shows the player's level and experience gauge, and eight level-reward slots from which the
 * player claims the lowest claimable one. OnEnable sends the reward-info request and subscribes to
 * level changes. The info answer and each level update pass the claimed level to
 * SetStateLevelUpRewardItem, which marks each slot completed, claimable or normal and records the
 * first claimable slot. OnClickReward requests that slot's level. The reward answer shows the
 * reward popup, completes the slot, moves to the next slot if it is claimable and adds the reward
 * to the matching local count.
 */
using UnityEngine;
using XDR;

public class LevelUpEventPopup : PopupBase
{
	[SerializeField]
	UILabel lbMyLevel;

	[SerializeField]
	UILabel lbLevelGaugePercentage;

	[SerializeField]
	UISprite spLevelGaugeBar;

	[SerializeField]
	LevelUpEventItem levelUpItemPrefab;

	[SerializeField]
	GameObject objLevelUpItemparent;

	/// <summary>
	/// Eight slots in two rows of four. The array holds nulls until CreateLevelRewardItem runs, so
	/// Start and the info answer test the first slot for null to see whether the slots are built
	/// yet.
	/// </summary>
	LevelUpEventItem[] levelRewardItem = new LevelUpEventItem[8];

	[SerializeField]
	LevelUpEventRewardPopup rewardPopup;

	int _nMyLevel = 48;
	/// <summary>
	/// Indexed by slot, so slot i shows strRewardSpriteNames[i], and the reward popup later reuses
	/// the same entry.
	/// </summary>
	string[] strRewardSpriteNames = { "icon_shop_carrot01", "icon_shop_ticket03", "icon_shop_gem01", "icon_shop_carrot03",
										"icon_shop_ticket04", "icon_shop_gem02", "icon_shop_gem03", "icon_shop_gem05" };

	[SerializeField]
	UIButton btnReward;

	[SerializeField]
	UILabel lbRewardButtonText;

	/// <summary>
	/// Index of the first claimable slot, or -1 when there is none. It is only set while it is -1,
	/// so a later claimable slot never replaces it until a claim moves it on.
	/// </summary>
	int _nRewardIndex = -1;


	private int _nState;

	void Start()
	{
		DrawMyLevelGauage();
		if (null == levelRewardItem[0])
		{
			CreateLevelRewardItem();
		}
	}

	void DrawMyLevelGauage()
	{
		_nMyLevel = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nLevel;

		HorseRace_UserDetailInfo in_info = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo;

		float levelGagePercentage = Singleton<GlobalData>.Inst.GetLevelExpPercentage(in_info.nLevel, in_info.llExp);

		// °æÇèÄ¡
		lbMyLevel.text = Singleton<GlobalData>.Inst.GetMyLevelString();

		// Integer division by 100 keeps the whole-number part of the percentage. 37.5 gives
		// (int)3750 / 100 = 37, which is not 37.5, so the label reads "37.50%". 40 gives 40, so it
		// reads "40%".
		int nInt = (int)(levelGagePercentage * 100f) / 100;

		if (nInt == levelGagePercentage)
		{
			lbLevelGaugePercentage.text = string.Format("{0}%", levelGagePercentage);
		}
		else
		{
			lbLevelGaugePercentage.text = string.Format("{0:f2}%", levelGagePercentage);
		}

		// The bar is 182 units wide at 100 percent, so 50 percent gives a width of 91.
		spLevelGaugeBar.width = (int)((levelGagePercentage * 182) / 100.0f);
	}

	void CreateLevelRewardItem()
	{
		// x : -392
		// y : 110
		// x : 259
		// y : 235

		float fStandardX = -392.0f;
		float fStandardY = 110.0f;

		float fGapX = 259.0f;
		float fGapY = 235.0f;

		int nIndex = 0;
		int nLine = 0;

		// Slot i goes to column i % 4 and row i / 4. For example, slot 5 is column 1 of row 1, at
		// x = -392 + 259 = -133 and y = 110 - 235 = -125.
		for (int i = 0; i < 8; i++)
		{
			nIndex = i % 4;
			nLine = i / 4;

			levelRewardItem[i] = GameObject.Instantiate(levelUpItemPrefab) as LevelUpEventItem;

			levelRewardItem[i].transform.parent = objLevelUpItemparent.transform;
			levelRewardItem[i].transform.name = string.Format("LevelUpItem({0})", i + 1);

			levelRewardItem[i].transform.localPosition = new Vector3(fStandardX + (nIndex * fGapX), fStandardY - (fGapY * nLine), 0.0f);
			levelRewardItem[i].transform.localScale = Vector3.one;

			// Level, type and value are read from the event master data at the same index, so each
			// of those lists needs at least eight entries.
			levelRewardItem[i].SetLevelUpRewardInfo(
				i,
				Singleton<EventMasterManager>.Inst._MasterLevelRewardEvent.vecRewardLevels[i],
				Singleton<EventMasterManager>.Inst._MasterLevelRewardEvent.vecRewardTypes[i],
				Singleton<EventMasterManager>.Inst._MasterLevelRewardEvent.vecRewardValues[i],
				strRewardSpriteNames[i]
				);
		}
	}

	public void OnEnable()
	{
		// The info request is sent on every enable. The level subscription is added only when
		// logged in, while OnDisable removes it whenever the Global instance exists.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_LevelRewardEventInfo_Req();

		if (true == MonoSingleton<Global>.Inst.IsLogined())
		{
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.Level, UpdateLevel);
		}
	}

	public void OnDisable()
	{
		if (MonoSingleton<Global>.GetInstance())
		{
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.Level, UpdateLevel);
		}
	}

	void UpdateLevel()
	{
		DrawMyLevelGauage();

		// Reuses the claimed level cached in EventMasterManager, so a level-up re-sorts the slots
		// without a new request.
		SetStateLevelUpRewardItem(Singleton<EventMasterManager>.Inst.GetReceivedLevel());
	}

	public void Cmd_HorseRace_LevelRewardEventInfo_Ans(IMessage msg)
	{
		// The answer to the request sent in OnEnable can arrive before Start has built the items.
		// Reading the player's level and building them here lets the state loop index all eight.
		if (null == levelRewardItem[0])
		{
			DrawMyLevelGauage();
			CreateLevelRewardItem();
		}

		Cmd_HorseRace_LevelRewardEventInfo_Ans recvmsg = (Cmd_HorseRace_LevelRewardEventInfo_Ans)msg;

		// Logic
		int nCompleteLevel = 0;

		// The last entry of the received list is taken as the claimed level. An empty list leaves
		// it at 0, meaning nothing has been claimed.
		if (recvmsg.vecReceivedLevels.Count != 0)
		{
			nCompleteLevel = recvmsg.vecReceivedLevels[recvmsg.vecReceivedLevels.Count - 1];
		}

		Singleton<EventMasterManager>.Inst.SetReceivedLevel(nCompleteLevel);      // status¿¡ µû¶óÀ¸·Î¹Ù²Ü ¼ö ÀÖ´Ù.

		for (int i = 0; i < recvmsg.vecReceivedLevels.Count; ++i)
		{
		}

		SetStateLevelUpRewardItem(nCompleteLevel);
		// °æÇèÄ¡¸¦ °¡Á®¿À¼­ ±×·áÇÎÇØÁà¾ßÇÔ
	}

	/// <summary>
	/// Example: with claimed level 10 and player level 25, a level-10 slot is completed, a level-20
	/// slot is claimable and a level-30 slot is normal. The button is enabled if any slot is
	/// claimable.
	/// </summary>
	void SetStateLevelUpRewardItem(int nCompleteLevel)
	{
		bool bReward = false;

		for (int i = 0; i < 8; ++i)
		{
			if (levelRewardItem[i].GetLevel() <= nCompleteLevel)
			{
				levelRewardItem[i].SetComplete();
			}
			else if (levelRewardItem[i].GetLevel() <= _nMyLevel)
			{
				levelRewardItem[i].SetRewardIng();

				if (-1 == _nRewardIndex)
				{
					_nRewardIndex = i;
				}

				bReward = true;
			}
			else
			{
				levelRewardItem[i].SetNormal();
			}
		}

		SetEnableRewardButton(bReward);
	}

	void SetEnableRewardButton(bool bEnable)
	{
		btnReward.isEnabled = bEnable;

		if (bEnable)
		{
			lbRewardButtonText.applyGradient = true;
			lbRewardButtonText.color = new Color(1f, 1f, 1f);
			lbRewardButtonText.gradientBottom = new Color(255.0f / 255.0f, 216.0f / 255.0f, 0.0f);
			lbRewardButtonText.effectColor = new Color(0.0f, 10f / 255.0f, 54f / 255.0f, 120.0f / 255.0f);
		}
		else
		{
			lbRewardButtonText.color = new Color(19f / 255f, 19f / 255f, 19f / 255f);
			lbRewardButtonText.effectColor = new Color(10.0f + 1.0f / 255.0f, 1.0f, 1.0f, 6f / 255f);
		}
	}

	public void OnClickReward()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_LevelRewardEvent_Reward_Req(levelRewardItem[_nRewardIndex].GetLevel());
	}

	public void Cmd_HorseRace_LevelRewardEvent_Reward_Ans(IMessage msg)
	{
		Cmd_HorseRace_LevelRewardEvent_Reward_Ans recvmsg = (Cmd_HorseRace_LevelRewardEvent_Reward_Ans)msg;

		bool bEnableReward = true;

		// Error code 2 shows an error box and returns before any state changes, so the slot and
		// the button stay as they were.
		if (recvmsg.nErrorCode == 2)
		{
			MonoSingleton<Global>.Inst.ErrorMsgBox(recvmsg.GetName(), recvmsg.nErrorCode);

			return;
		}

		// Any other code falls through and is also handed to the reward popup along with the
		// slot's reward data.
		Singleton<EventMasterManager>.Inst.SetReceivedLevel(recvmsg.nRewardedLevel);

		rewardPopup.SetRewardItem(_nRewardIndex, levelRewardItem[_nRewardIndex].GetLevel(),
							strRewardSpriteNames[_nRewardIndex], levelRewardItem[_nRewardIndex].GetRewardCount(),
							recvmsg.nErrorCode, levelRewardItem[_nRewardIndex].GetReward());

		rewardPopup.gameObject.SetActive(true);

		levelRewardItem[_nRewardIndex].SetComplete();

		// Logic
		_nRewardIndex++;

		// The next slot becomes the claim target only if it exists and is in the REWARD state.
		// Otherwise the index goes back to -1 and the button is disabled until the next state
		// refresh.
		if (_nRewardIndex >= levelRewardItem.Length)
		{
			_nRewardIndex = -1;
			bEnableReward = false;

		}
		else if (ENUM_LEVELUPITEM_STATE.REWARD != levelRewardItem[_nRewardIndex].GetState())
		{
			_nRewardIndex = -1;
			bEnableReward = false;
		}

		// Only reward types 1, 3 and 4 change a local count, adding the value to tickets, gems and
		// carrots respectively. Any other type leaves local counts as they are.
		if (recvmsg.nRewardType == 1)
		{
			Singleton<GlobalData>.Inst.SetHorseTicket(Singleton<GlobalData>.Inst.GetMyTicketCount() + recvmsg.nRewardValue);
		}
		else if (recvmsg.nRewardType == 3)
		{
			Singleton<GlobalData>.Inst.SetGemCount(Singleton<GlobalData>.Inst.GetMyGemCount() + recvmsg.nRewardValue);
		}
		else if (recvmsg.nRewardType == 4)
		{
			Singleton<GlobalData>.Inst.SetCarrotCount(Singleton<GlobalData>.Inst.GetMyCarrotCount() + recvmsg.nRewardValue);
		}

		SetEnableRewardButton(bEnableReward);
	}
}
