/*
 * Runs the lucky-draw screen. Picking one of two check boxes switches the board between the Normal
 * and Gold states and sets the start button's cost. OnStartBtnClicked checks the free tickets or
 * carrots, deducts them locally, sends the draw request and starts a fake spin. When the board
 * reports that rotating has finished, a reward request goes out. The draw answer starts the real
 * draw, and the reward answer puts the won item at the top of the history list. _bShouldReqReward
 * stays true from a successful draw answer until the reward answer, so OnDestroy can still send
 * the reward request.
 */
using UnityEngine;
using System.Collections;

public class LuckyDrawScene : MonoBehaviour 
{
	/// <summary>
	/// Seconds without a touch before the board's idle effect plays.
	/// </summary>
	private const float IDLE_TIME = 7.0f;
	[SerializeField] private LuckyDrawBoard _LuckyDrawBoard;
	[SerializeField] private LuckyDrawCheckBox _LuckyDrawCheckBox_Left;
	[SerializeField] private LuckyDrawCheckBox _LuckyDrawCheckBox_Right;
	[SerializeField] private LuckyDrawStartButton _LuckyDrawStartButton;
	[SerializeField] private DrawnItemListView _DrawnItemListView;
	[SerializeField] private NotEnoughGoodsPopup _NotEnoughGoodsPopup;
	[SerializeField] private GameObject _goSingleTutorial;

	private float fLastTouchTime;

	[SerializeField] private AudioSource _LuckyDrawBGM;

	[SerializeField] private LuckyDrawTutorial _LuckyDrawTutorial;

	[SerializeField] 
	public UIAtlas _LuckyDrawAtlas;

	/// <summary>
	/// The setter also passes the box's ticket type to the start button, so assigning the same box
	/// again refreshes the shown cost. Null only clears the selection.
	/// </summary>
	private LuckyDrawCheckBox _SelectedCheckBox { 
		get { 
			return __SelectedCheckBox;
		} 
		set { 
			__SelectedCheckBox = value;
			if(value != null)
			{
				_LuckyDrawStartButton.SetConsumptionItem(value.m_TicketType);
			}
		} 
	}
	private LuckyDrawCheckBox __SelectedCheckBox;

	/// <summary>
	/// Set by a successful draw answer and cleared by any reward answer. OnDestroy reads it to send
	/// a reward request that is still pending.
	/// </summary>
	private bool _bShouldReqReward = false;

    public void ShowSingleTutorialBtn(bool bShow)
    {
        _goSingleTutorial.SetActive(bShow);
    }

	

	private void Awake()
	{
		gameObject.AddComponent< EscapeSignalReceiver >();
		gameObject.GetComponent< EscapeSignalReceiver >().unremovable = true;
		
		// Subscribed here and removed in OnDestroy, so a network restore while this scene exists
		// switches to the carrot box scene.
		Global.Inst.onRestoreNetwork += OnRestoreNetwork;
	}
	
	/** Called on press ESC on the android device. */
	public void OnReceiveEscape()
	{
		Global.Inst.GoToPrevScene();
	}

	private void Update()
	{
		// While the board is busy, the idle timer is frozen rather than reset, so it later resumes
		// from its old value.
		if(_LuckyDrawBoard.IsDrawing() || _LuckyDrawBoard.IsStateChanging()
		   || _LuckyDrawBoard.IsFakeRotating())
		{
			return;
		}
		
		fLastTouchTime += Time.deltaTime;
		
		// Resetting after each effect repeats the effect every seven idle seconds, for example at
		// 7 s and again at 14 s.
		if(fLastTouchTime >= IDLE_TIME)
		{
			_LuckyDrawBoard.ShowIdleEffect();
			fLastTouchTime = 0;
		}
	}


	private void Start()
	{
		// Only the key's presence matters; the stored 0 is never read. This sends the entry log
		// once per device's saved preferences.
		if (!PlayerPrefs.HasKey("21_Luck_enter"))
		{
			MonoSingleton<Global>.Inst.SendInflowLog(2, 21, 
				"Luck_enter", string.Empty, 0);

			PlayerPrefs.SetInt("21_Luck_enter", 0);
		}

		_LuckyDrawTutorial.CheckTutorial();

		Global.Inst.Sound.Play(_LuckyDrawBGM, (int)BGM_EFFECT_LIST.STAGEMUSIC, 0);

		UpdateListView();

		UpdateCheckBox();

		// Attached in Start and detached in OnDestroy, which checks for a null board first.
		_LuckyDrawBoard.m_OnDrawingFinished += OnDrawingFinished;
		_LuckyDrawBoard.m_OnStateChangingFinished += OnBoardStateChangingFinished;
		_LuckyDrawBoard.m_OnRotatingFinished += OnRotatingFinished;
	}

	private void OnDestroy()
	{
		if(_LuckyDrawBoard != null)
		{
			_LuckyDrawBoard.m_OnDrawingFinished -= OnDrawingFinished;
			_LuckyDrawBoard.m_OnStateChangingFinished -= OnBoardStateChangingFinished;
			_LuckyDrawBoard.m_OnRotatingFinished -= OnRotatingFinished;
		}

		// If a draw succeeded but no reward answer has arrived, the reward request is sent before
		// the end-of-draw request.
		if(SendPacketProcessing.GetInstance() != null)
		{
			if(_bShouldReqReward)
			{
				SendPacketProcessing.Inst.Cmd_HorseRace_LuckyDraw_Reward_Req();
			}
			SendPacketProcessing.Inst.Cmd_HorseRace_End_LuckyDraw_Req();
		}
		else
		{
			Debug.LogError("SendPacketProcessing is null!");
		}

		if(Global.GetInstance() != null)
		{
			Global.Inst.onRestoreNetwork -= OnRestoreNetwork;
		}
	}

	private void OnRestoreNetwork()
	{
		Global.Inst.SceneControl.GoToScene(SCENE.CarrotBoxScene);
	}

	private void OnDisconnection()
	{
		Global.Inst.RestartGame();
	}

	private void UpdateListView()
	{
		// Without the user's lucky-draw info, the list keeps its current contents.
		if(!Singleton<GlobalData>.Inst.IsReceiveUserLuckyDrawInfo())
		{
			Debug.LogWarning("Have not received LuckyDrawInfo!, Can't Update ListView!");
			return;
		}

		// Types and values are paired by index, so unequal lengths abort here instead of reading
		// past the end of the shorter list.
		if(Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemTypeList.Count != 
		   Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemValueList.Count)
		{
			Debug.LogWarning("Counts of vecItemTypeList and vecItemValueList are different!, Can't Update ListView!");
			Debug.LogWarning("vecItemTypeList.Count : " + Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemTypeList.Count);
			Debug.LogWarning("vecItemValueList.Count : " + Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemValueList.Count);
			return;
		}


		// One entry per index: for example, types [3, 5] and values [100, 2] give item 3 with
		// count 100 and item 5 with count 2.
		ArrayList listDrawnItems = new ArrayList();
		for(int i = 0; i < Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemTypeList.Count; i++)
		{
			DrawnItemBehavior.Data dummy = new DrawnItemBehavior.Data();
			dummy.m_Item = (LuckyDraw.Item)(Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemTypeList[i]);
			dummy.m_nCount = Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.vecItemValueList[i];
			listDrawnItems.Add(dummy);
		}

		_DrawnItemListView.SetData(listDrawnItems);
	}

	private void UpdateCheckBox()
	{
		// The left box offers the free ticket while at least one remains and otherwise the first
		// carrot cost. The right box always uses the second carrot cost.
		if(Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.nFreeLuckyTicket > 0)
			_LuckyDrawCheckBox_Left.SetConsumptionItem(LuckyDraw.TicketType.FreeTicket);
		else
			_LuckyDrawCheckBox_Left.SetConsumptionItem(LuckyDraw.TicketType.LuckeyDraw_Carrot1);

		_LuckyDrawCheckBox_Right.SetConsumptionItem(LuckyDraw.TicketType.LuckeyDraw_Carrot2);

		// Self-assignment runs the property setter again, so the start button re-reads the
		// selected box's ticket type after the boxes change.
		_SelectedCheckBox = _SelectedCheckBox;
	}

	public void OnStartBtnClicked()
	{
		// Any press resets the idle timer, even one that is ignored below.
		fLastTouchTime = 0;

		if(_LuckyDrawBoard.IsDrawing() || _LuckyDrawBoard.IsStateChanging()
		   || _LuckyDrawBoard.IsFakeRotating())
		{
			return;
		}

		// Each ticket type checks the balance, sends the draw request and deducts the cost locally
		// before the answer arrives. A shortage opens the carrot shop popup and returns before the
		// spin.
		if(_LuckyDrawStartButton.m_TicketType == LuckyDraw.TicketType.FreeTicket)
		{
			if(Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.nFreeLuckyTicket > 0)
			{
				SendPacketProcessing.Inst.Cmd_HorseRace_LuckyDraw_Draw_Req((int)_LuckyDrawStartButton.m_TicketType);
				// Deducting now lets UpdateCheckBox, when the answer arrives, switch the left box
				// to carrots once the last free ticket is used.
				Singleton<GlobalData>.Inst.m_UserLuckyDrawInfo.nFreeLuckyTicket -= 1;
			}
			else
			{
				_NotEnoughGoodsPopup.ShopType = SHOPTYPE.Carrot;
				_NotEnoughGoodsPopup.Show();
				return;
			}
		}
		else if(_LuckyDrawStartButton.m_TicketType == LuckyDraw.TicketType.LuckeyDraw_Carrot1)
		{
			int nNeedCarrotCount = Singleton<GlobalData>.Inst.GetLuckyDrawCarrot1Count();
			if(Singleton<GlobalData>.Inst.GetMyCarrotCount() >= nNeedCarrotCount)
			{
				SendPacketProcessing.Inst.Cmd_HorseRace_LuckyDraw_Draw_Req((int)_LuckyDrawStartButton.m_TicketType);
				// For example, 50 carrots and a cost of 30 leave a local count of 20.
				Singleton<GlobalData>.Inst.SetCarrotCount(Singleton<GlobalData>.Inst.GetMyCarrotCount() - nNeedCarrotCount);
			}
			else
			{
				_NotEnoughGoodsPopup.ShopType = SHOPTYPE.Carrot;
				_NotEnoughGoodsPopup.Show();
				
				return;
			}
		}
		else if(_LuckyDrawStartButton.m_TicketType == LuckyDraw.TicketType.LuckeyDraw_Carrot2)
		{
			int nNeedCarrotCount = Singleton<GlobalData>.Inst.GetLuckyDrawCarrot2Count();
			if(Singleton<GlobalData>.Inst.GetMyCarrotCount() >= nNeedCarrotCount)
			{
				SendPacketProcessing.Inst.Cmd_HorseRace_LuckyDraw_Draw_Req((int)_LuckyDrawStartButton.m_TicketType);
				Singleton<GlobalData>.Inst.SetCarrotCount(Singleton<GlobalData>.Inst.GetMyCarrotCount() - nNeedCarrotCount);
			}
			else
			{
				_NotEnoughGoodsPopup.ShopType = SHOPTYPE.Carrot;
				_NotEnoughGoodsPopup.Show();
				
				return;
			}
		}

		if (!PlayerPrefs.HasKey("22_Luck_run1"))
		{
			MonoSingleton<Global>.Inst.SendInflowLog(2, 22, 
				"Luck_run1", string.Empty, 0);
			
			PlayerPrefs.SetInt("22_Luck_run1", 0);
		}

		MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.START);

		// The boxes stay locked until OnDrawingFinished unlocks them.
		_LuckyDrawCheckBox_Left.SetTouchEnable(false);
		_LuckyDrawCheckBox_Right.SetTouchEnable(false);

		_LuckyDrawBoard.FakeRotate();
	}

	



	public void OnCheckBoxClicked(LuckyDrawCheckBox checkBox)
	{
		_SelectedCheckBox = checkBox;

		fLastTouchTime = 0;

		// Index 1 selects the Normal board and index 2 the Gold board. Both lock the boxes until
		// the state-change finished event unlocks them. Any other index only changes the
		// selection.
		if(checkBox.m_nIndex == 1)
		{
			_LuckyDrawCheckBox_Left.SetTouchEnable(false);
			_LuckyDrawCheckBox_Right.SetTouchEnable(false);

			_LuckyDrawBoard.SetStateWithAnimation(global::LuckyDraw.State.Normal);
		}
		else if(checkBox.m_nIndex == 2)
		{
			_LuckyDrawCheckBox_Left.SetTouchEnable(false);
			_LuckyDrawCheckBox_Right.SetTouchEnable(false);

			_LuckyDrawBoard.SetStateWithAnimation(LuckyDraw.State.Gold);
		}
	}
	
	
	private void OnDrawingFinished()
	{
		_LuckyDrawCheckBox_Left.SetTouchEnable(true);
		_LuckyDrawCheckBox_Right.SetTouchEnable(true);

		Global.Inst.UpdateDelegate(UPDATE_TYPE.NewMemo);
        Singleton<RookieMissionManager>.Inst.ShowCompletePopup(ENUM_DELAY_MISSION_INDEX.LUCKY_DRAW);
	}

	private void OnRotatingFinished()
	{
		// The end of the spin is what sends the reward request.
		SendPacketProcessing.Inst.Cmd_HorseRace_LuckyDraw_Reward_Req();
	}

	private void OnBoardStateChangingFinished()
	{
		_LuckyDrawCheckBox_Left.SetTouchEnable(true);
		_LuckyDrawCheckBox_Right.SetTouchEnable(true);
	}



	



	private void Cmd_HorseRace_LuckyDraw_Draw_Ans(XDR.IMessage message)
	{
		Cmd_HorseRace_LuckyDraw_Draw_Ans PacketReceived = (Cmd_HorseRace_LuckyDraw_Draw_Ans)message;

		if(PacketReceived.nErrorCode == (int)ERROR_CODE.ERROR_CODE_INVALID_GOODS)
		{
			Global.Inst.ErrorMsgBox(PacketReceived.GetName(), PacketReceived.nErrorCode);
		}
		else if(PacketReceived.nErrorCode != (int)ERROR_CODE.ERROR_CODE_SUCCESS)
		{
			Debug.LogWarning("Cmd_HorseRace_LuckyDraw_Draw_Ans error!, nErrorCode : " + PacketReceived.nErrorCode);

			MsgBox msgBox = PopupManager.CreateMsgBox();
			msgBox.SetButtonType(0);
			msgBox.SetTitleText(Global.Inst.GetLocalizationValue("LuckyDraw_Error_Goto_CarrotBoxScene_Title"));
			msgBox.SetMsg(Global.Inst.GetLocalizationValue("LuckyDraw_Error_Goto_CarrotBoxScene_Content") + "\nError Code : " + PacketReceived.nErrorCode);
			msgBox.InstantShow();
			msgBox.OKBtnDelegate += OnReceiveEscape;

			return;
		}

		// Refreshes the boxes with the locally reduced free-ticket count.
		UpdateCheckBox();

		_LuckyDrawBoard.StartDraw((LuckyDraw.Item)(PacketReceived.nItemType), PacketReceived.nItemValue);

		// Stays true until the reward answer clears it, so leaving the scene before then still
		// claims the reward.
		_bShouldReqReward = true;
	}

	private void Cmd_HorseRace_LuckyDraw_Reward_Ans(XDR.IMessage message)
	{
		Cmd_HorseRace_LuckyDraw_Reward_Ans PacketReceived = (Cmd_HorseRace_LuckyDraw_Reward_Ans)message;

		// Cleared before the error checks, so even a failed reward answer stops OnDestroy from
		// asking again.
		_bShouldReqReward = false;

		if(PacketReceived.nErrorCode == (int)ERROR_CODE.ERROR_CODE_SUCCESS)
		{
			DrawnItemBehavior.Data item = new DrawnItemBehavior.Data();
			item.m_Item = (LuckyDraw.Item)(PacketReceived.nItemType);
			item.m_nCount = PacketReceived.nItemValue;
			// The newest reward goes to the top of the history list.
			_DrawnItemListView.InsertDataIntoTop(item);
		}
		else if(PacketReceived.nErrorCode == (int)ERROR_CODE.ERROR_CODE_INVALID_GOODS)
		{
			MsgBox msgBox = PopupManager.CreateMsgBox();
			msgBox.SetButtonType(0);
			msgBox.SetTitleText(Global.Inst.GetLocalizationValue("LuckyDraw_Error_Goto_CarrotBoxScene_Title"));
			msgBox.SetMsg(Global.Inst.GetLocalizationErrorValue("Cmd_HorseRace_LuckyDraw_Draw_Ans_Err2"));
			msgBox.InstantShow();

			return;
		}
		else
		{
			MsgBox msgBox = PopupManager.CreateMsgBox();
			msgBox.SetButtonType(0);
			msgBox.SetTitleText(Global.Inst.GetLocalizationValue("LuckyDraw_Error_Goto_CarrotBoxScene_Title"));
			msgBox.SetMsg(Global.Inst.GetLocalizationValue("LuckyDraw_Error_Goto_CarrotBoxScene_Content") + "\nError Code : " + PacketReceived.nErrorCode);
			msgBox.InstantShow();
			msgBox.OKBtnDelegate += OnReceiveEscape;
		}
	}
}
