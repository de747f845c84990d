/*
 * Shows a single popup where the player sets up a reserved betting run: the bet type, tickets per
 * bet, the number of reserved races and a selection condition, which can be tied to a collection
 * horse. Create instantiates the one instance, and Destroy or OnDestroy clears the static
 * reference. A caller then passes server data to SetReserveBettingData, which either restores the
 * saved choices or resets the form. Toggle and dropdown handlers update the private selection
 * fields and re-enable the submit button, and OnClickBookingBetting validates them and sends them
 * in one request. In tutorial mode most controls are locked and progress goes through Global's
 * update delegates.
 */
#define CAssert

using UnityEngine;
using System.Collections;

public class BookingBettingPopup : PopupBase
{
	#region Property
	// ===============================================================================
	// Static Property
	// ===============================================================================

	// Instace
	protected static BookingBettingPopup s_instance = null;

	/// <summary>
	/// Returns null when no popup exists or after Destroy, so callers must check before use.
	/// </summary>
	public static BookingBettingPopup Inst
	{
		get { return s_instance; }
	}
	#endregion
	
	#region Serialize Value
	[SerializeField] private UILabel		labelBookedCount = null;		// 예약 베팅수
	[SerializeField] private UILabel		labelMyTicketCount = null;		// 내 티켓수	
	[SerializeField] private UILabel		labelMyGoldCount = null;		// 내 골드
	
	[SerializeField] private UIButton		btnBooking = null;				// 예약하기
	[SerializeField] private UILabel		labelFinishButtonText = null;	// 예약하기 버튼 텍스트
	
	[SerializeField] private UILabel		labelDogamName = null;			// 도감 마필 이름
	[SerializeField] private UILabel		objConditonDogamText = null;	// 조건 - 도감선택
	
	[SerializeField] private UIToggle[] toggleBetCount = null;		// 티켓수 선택
	[SerializeField] private UIToggle[] toggleBookingCount = null;	// 예약 베팅수 선택
	[SerializeField] private UIToggle[] toggleCondition = null;		// 조건 선택
	
	[SerializeField] private UIBettingPopupList	PopupListBetType = null;
	[SerializeField] private BetSideMenu		betSideButtons = null;	// 마권 클릭버튼
	#endregion
	
	#region Private Field
	private ENUM_BETTING_TYPE	_eBetType		= ENUM_BETTING_TYPE.BT_NONE;	// 승부식 종류
	private int					_nDogamNumber	= 0;		// 도감선택 마번
	
	private int _nTicketCount		= -1;		// 티켓수
	private int _nBookingCount		= -1;		// 예약베팅수
	private int _nCondition			= -1;		// 조건식

	private int[] nTicketCounts = new int[5]	{3, 10, 50, 100, 1000};
	private int[] nBookingCounts = new int[4]	{5, 10, 20, 30};

	private bool _bSetBetTypevalue				= false;
	private bool _bBetTypeStartDelegate			= false;

	private bool _bFromHorseCollection			 = false;
	#endregion

	#region Override Method
	// Create
	public static BookingBettingPopup Create()
	{
		// A second Create while an instance exists does not instantiate again; it runs
		// CAssert.Test(false) and returns the existing instance.
		if (null == s_instance) {
			s_instance = MibeRel.Instantiate_UIRoot<BookingBettingPopup>("Prefabs/Popups/BookingBettingPopup");
		}
		else {
			// 이미 생성된 것이 있으면 assert
			CAssert.Test(false);
		}
		
		return s_instance;
	}
	
	public static void Destroy()
	{
		// Clearing the reference here lets Create build a fresh popup straight away; OnDestroy
		// clears it as well when the object is destroyed some other way.
		if (null != s_instance) {
			Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		
		// The reference is cleared only if this object is the registered instance, so destroying
		// any other copy leaves the live one reachable.
		if (this == s_instance) {
			s_instance = null;
		}
	}
	
	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}

	// Use this for initialization
	void Start()
	{
		// 승부식 종류
		PopupListBetType.items.Clear();
		// The dropdown holds localized names in the same order as _strBetTypeNames, and SetBetType
		// and OnChangeBetType rely on that order to map indices 0-4 to bet types.
		for(int nIndex = 0; nIndex < Singleton<GlobalData>.Inst._strBetTypeNames.Length; ++nIndex)
			PopupListBetType.items.Add(MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNames[nIndex]));
	}

	protected override void OnEnable()
	{
		// The ticket and gold labels refresh now and again on every HorseTicket update; OnDisable
		// removes the same delegate.
		if(MonoSingleton<Global>.Inst.IsLogined()) {
			MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.HorseTicket,			new Global.CallFunc(UpdateUserHorseTicket));
			UpdateUserHorseTicket();
		}

		// 튜토리얼에 필요한 변경
		if(MonoSingleton<Global>.Inst.IsTutorial()) {
			// 베팅수 토글
			for(int i = 0; i < toggleBetCount.Length; i++) {
				// In the tutorial, each toggle's button, highlight sprite and toggle component are
				// switched off. The OnClickTutorialNextStep methods later turn back on only the
				// first ticket toggle, the first booking toggle and the second condition toggle.
				toggleBetCount[i].GetComponent<UIButton>().enabled = false;
				toggleBetCount[i].activeSprite.gameObject.SetActive(false);
				toggleBetCount[i].enabled = false;
			}

			// 예약 베팅 토글
			for(int i = 0; i < toggleBookingCount.Length; i++) {
				toggleBookingCount[i].GetComponent<UIButton>().enabled = false;
				toggleBookingCount[i].activeSprite.gameObject.SetActive(false);
				toggleBookingCount[i].enabled = false;
			}

			// 조건 토글
			for(int i = 0; i < toggleCondition.Length; i++) {
				toggleCondition[i].GetComponent<UIButton>().enabled = false;
				toggleCondition[i].activeSprite.gameObject.SetActive(false);
				toggleCondition[i].enabled = false;
			}
		}
	}

	protected override void OnDisable()
	{
		// The delegate is removed only while the Global singleton still exists.
		if(MonoSingleton<Global>.GetInstance()){
			MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.HorseTicket,			new Global.CallFunc(UpdateUserHorseTicket));
		}
		// Closing this popup also closes open message boxes and the collection-list popup opened
		// for condition 4.
		PopupManager.RemoveAllMsgBoxes();
		BettingCollectionListPopup.Destroy();
	}
	#endregion

	#region User Method
	void UpdateUserHorseTicket()
	{
		// Both counts get thousands separators, and then the last three characters of the gold
		// text are recolored with an NGUI color tag. For example, 12345 becomes "12,345", with
		// "12," plain and "345" in [8799e0]...[-]. A text of three characters or fewer, such as
		// 500, is colored whole. Both branches replace the gold text set just below.
		int nMyTicketCount = (int)Singleton<GlobalData>.Inst.GetMyTicketCount();
		labelMyTicketCount.text = string.Format("{0:n0}", nMyTicketCount);
		labelMyGoldCount.text = string.Format("{0:n0}", Singleton<GlobalData>.Inst.GetMyGCoinCount());

		//이천원단위로 색깔 변경
		string strMyGCoinCount = string.Format("{0:n0}", Singleton<GlobalData>.Inst.GetMyGCoinCount());
		if(strMyGCoinCount.Length <= 3)
		{
			labelMyGoldCount.text = string.Format("[8799e0]{0}[-]", strMyGCoinCount);
			return;
		}

		string strMyGCoinCountRemained	= strMyGCoinCount.Substring(strMyGCoinCount.Length - 3);
		string strMyGCoinCountTrimmed	= strMyGCoinCount.Substring(0, strMyGCoinCount.Length - 3);

		labelMyGoldCount.text = string.Format("{0}[8799e0]{1}[-]", strMyGCoinCountTrimmed, strMyGCoinCountRemained);
	}
	
	
	// 예약배팅 정보 셋팅
	public void SetReserveBettingData(bool bHorseCollection, Cmd_HorseRace_ReserveBettingInfo_Ans ansBookingInfo, int nHorseNumber)
	{
		// The flag is stored first because ResetBookingBettingPopup reads it to pick the default
		// bet type.
		_bFromHorseCollection = bHorseCollection;

		// When a saved reservation exists it is restored into the form; otherwise the form is
		// reset. Coming from the horse collection with a nonzero horse number also preselects
		// condition 4 for that horse.
		if (ansBookingInfo.bExistInfo) {
			// 게임 기록 클릭 버튼 보이지 않게...
			betSideButtons.ShowShop(false);
			_eBetType = (ENUM_BETTING_TYPE)ansBookingInfo.nBettingType;
			SetBetType(_eBetType);
		
			// 나의 티켓수 셋팅
			UpdateUserHorseTicket();
			
			// 예약할 베팅 횟수 셋팅
			if(10 > ansBookingInfo.nReservedCount) {
				// Shows used and reserved race counts. From 10 reserved races up, the used count
				// is zero-padded: 3 of 20 shows " (03/20)", while 3 of 5 shows " (3/5)".
				labelBookedCount.text = string.Format(" ({0}/{1})", ansBookingInfo.nUsedBetCount, ansBookingInfo.nReservedCount);
			}
			else {
				labelBookedCount.text = string.Format(" ({0:d2}/{1})", ansBookingInfo.nUsedBetCount, ansBookingInfo.nReservedCount);
			}
			
			// 베팅할 티켓수 셋팅
			for(int i=0; i<nTicketCounts.Length; ++i) {
				// The saved ticket count must equal one of 3, 10, 50, 100 or 1000 to select a
				// toggle; otherwise _nTicketCount keeps its prior value. Index i is reused on
				// toggleBetCount, so the toggles must follow the table's order.
				if ((int)ansBookingInfo.llBetCount == nTicketCounts[i]) {
					if (toggleBetCount[i]) {
						toggleBetCount[i].value = true;
						_nTicketCount = (int)ansBookingInfo.llBetCount;
					}
					break;
				}
			}
		
			// 예약 베팅 횟수 셋팅
			for(int i=0; i<nBookingCounts.Length; ++i) {
				if (ansBookingInfo.nReservedCount == nBookingCounts[i]) {
					if (toggleBookingCount[i]) {
						toggleBookingCount[i].value = true;
						_nBookingCount = ansBookingInfo.nReservedCount;
					}
					break;
				}
			}
		
			// 조건 셋팅
			if ((bool)toggleCondition[ansBookingInfo.nBettingCondition-1]) {
				// nBettingCondition is 1-based (1 to 4) and selects toggle index condition - 1.
				toggleCondition[ansBookingInfo.nBettingCondition-1].value = true;
				if (ansBookingInfo.nBettingCondition == 4) {
					// Condition 4 is the collection-horse condition: the condition label moves up
					// to y 17.1 to make room for the horse name. Other conditions put it back at y
					// 0 and clear the horse number.
					objConditonDogamText.transform.localPosition = new Vector3(0.5f, 17.1f, 0.0f);
					_nDogamNumber = ansBookingInfo.nDogamNo;
					// DB에서 받아옴,,,
					Collection.CollectionItem collectionItem = Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItem(_nDogamNumber);
					if (collectionItem != null) {
						labelDogamName.text = collectionItem.GetHorseName();
					}
				}
				else {
					_nDogamNumber = 0;
					objConditonDogamText.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
				}
				_nCondition = ansBookingInfo.nBettingCondition;
			}

			// An existing reservation shows the edit caption with the button disabled; any later
			// change of a toggle or bet type enables it again through EnableButton(true).
			labelFinishButtonText.text = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_EditFinish");		// 변경하기
			EnableButton(false);
		}
		else {
			// 예약 배팅 데이터가 없으면 초기화
			ResetBookingBettingPopup();

			if (_bFromHorseCollection) {
				_nDogamNumber = nHorseNumber;
				if (_nDogamNumber != 0) {
					_nCondition = 4;
					toggleCondition[3].value = true;
					objConditonDogamText.transform.localPosition = new Vector3(0.5f, 17.1f, 0.0f);
					// DB에서 받아옴,,,
					Collection.CollectionItem collectionItem = Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItem(_nDogamNumber);
					if (collectionItem != null) {
						labelDogamName.text = collectionItem.GetHorseName();
					}
				}
			}
		}

	}
	
	
	/// <summary>
	/// Sets interactivity and label colors together: enabled means dark brown text with a yellow
	/// effect color, disabled means gray text with a light gray effect color.
	/// </summary>
	private void EnableButton(bool bEnable)
	{
		// Enable Button
		btnBooking.isEnabled = bEnable;
		
		// change Color
		if (bEnable) {
			labelFinishButtonText.color			= new Color(75f / 255f, 44f / 255f, 10f / 255f);
			labelFinishButtonText.effectColor	= new Color(246f / 255f, 221f / 255f, 102f / 255f);
		}
		else {
			labelFinishButtonText.color			= new Color(56f / 255f, 56f / 255f, 56f / 255f);
			labelFinishButtonText.effectColor	= new Color(191f / 255f, 191f / 255f, 191f / 255f);
		}
	}
	
	
	// 승부식 셋팅
	private void SetBetType(ENUM_BETTING_TYPE eBetType)
	{
		// Maps the enum to dropdown index 0-4 in _strBetTypeNames order. Any other type falls back
		// to index 0, while _eBetType still keeps the value passed in.
		int nSelectedIndex = 0;

		_eBetType = eBetType;
		if(eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN)
			nSelectedIndex = 0;
		else if(eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
			nSelectedIndex = 1;
		else if(eBetType == ENUM_BETTING_TYPE.BT_WIN)
			nSelectedIndex = 2;
		else if(eBetType == ENUM_BETTING_TYPE.BT_SHOW)
			nSelectedIndex = 3;
		else if(eBetType == ENUM_BETTING_TYPE.BT_QUINELLA)
			nSelectedIndex = 4;

		// This flag tells OnChangeBetType that the next dropdown change comes from code, so that
		// change is skipped rather than treated as a user pick.
		_bSetBetTypevalue = true;
		PopupListBetType.value = MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNames[nSelectedIndex]);
	}
	
	// 예약배팅팝업 초기화
	private void ResetBookingBettingPopup()
	{
		// 게임 기록 클릭 버튼 보이지 않게...
		betSideButtons.ShowShop(false);
		
		// 베이팅 종류 셋팅
		labelBookedCount.text = string.Empty;

		// The default type is win when opened from the horse collection, otherwise odd/even.
		if (_bFromHorseCollection) {
			// 마권 뷰어에서 왔다면 단승식으로 승부식 셋팅
			_eBetType = ENUM_BETTING_TYPE.BT_WIN;
		}
		else {
			// 아니면 홀짝으로 셋팅
			_eBetType = ENUM_BETTING_TYPE.BT_ODDEVEN;
		}
		// -1 marks a selection as not yet chosen, and OnClickBookingBetting refuses to submit
		// while any of these is -1.
		_nTicketCount = -1;
		_nBookingCount = -1;
		_nCondition = -1;
		_nDogamNumber = 0;

		// 나의 티켓수 셋팅
		UpdateUserHorseTicket();


		SetBetType(_eBetType);


		for(int i=0; i<toggleBetCount.Length; ++i) {
			toggleBetCount[i].Set(false, true);
		}
		
		
		for(int i=0; i<toggleBookingCount.Length; ++i) {
			toggleBookingCount[i].Set(false, true);
		}
		
		
		for(int i=0; i<toggleCondition.Length; ++i) {
			toggleCondition[i].Set(false, true);
		}
		
		objConditonDogamText.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
	}
	
	
	#region Toggle Delegate Method
	// 티켓수 선택
	public void OnClickBetTicketCount(UILabel labelBetTicketCount)
	{
		// 튜토리얼 중이면 베팅수 변경하지 못하도록 함. 무조건 3 고정
		if(MonoSingleton<Global>.Inst.IsTutorial() && _eBetType != ENUM_BETTING_TYPE.BT_SHOW) {
			// During the tutorial, until the show type is chosen, a click is undone by clearing
			// toggles 0-4, which assumes five ticket toggles.
			toggleBetCount[0].value = false;
			toggleBetCount[1].value = false;
			toggleBetCount[2].value = false;
			toggleBetCount[3].value = false;
			toggleBetCount[4].value = false;

			return;
		}

		int nIndex = -1;
		for(int i=0; i<nTicketCounts.Length; ++i) {
			// The label text must equal the number's plain digits, such as "1000"; a label that
			// matches nothing leaves the selection unchanged and the button as it was.
			if (labelBetTicketCount.text == nTicketCounts[i].ToString()) {
				nIndex = i;
				break;
			}
		}

		if (-1 != nIndex) {
			// Clicking the count that is already selected changes nothing and does not enable the
			// button.
			if (_nTicketCount == nTicketCounts[nIndex]) {}
			else {
				_nTicketCount = nTicketCounts[nIndex];
				EnableButton(true);
			}
		}
		else {
		}
	}
	
	
	// 예약배팅 횟수 선택
	public void OnClickBookingCount(UILabel labelBookingCount)
	{
		// 튜토리얼 중이면 예약베팅수 변경하지 못하도록 함. 무조건 5 고정
		if(MonoSingleton<Global>.Inst.IsTutorial() && _eBetType != ENUM_BETTING_TYPE.BT_SHOW) {
			// Same tutorial lock as for tickets, clearing booking toggles 0-3.
			toggleBookingCount[0].value = false;
			toggleBookingCount[1].value = false;
			toggleBookingCount[2].value = false;
			toggleBookingCount[3].value = false;
			return;
		}

		int nIndex = -1;
		for(int i=0; i<nBookingCounts.Length; ++i) {
			// The label is matched against 5, 10, 20 or 30; clicking the current value again does
			// not enable the button.
			if (labelBookingCount.text == nBookingCounts[i].ToString()) {
				nIndex = i;
				break;
			}
		}
		
		if (-1 != nIndex) {
			if (_nBookingCount == nBookingCounts[nIndex]) {}
			else {
				_nBookingCount = nBookingCounts[nIndex];
				EnableButton(true);
			}
		}
		else {
		}
	}
	
	
	//조건 선택
	public void OnClickConditionCount(UILabel labelCondition)
	{
		// 튜토리얼 중이면 조건식을 '도감'으로 하도록 함.
		if(MonoSingleton<Global>.Inst.IsTutorial() && _eBetType != ENUM_BETTING_TYPE.BT_SHOW) {
			toggleCondition[0].value = false;
			toggleCondition[1].value = false;
			toggleCondition[2].value = false;
			toggleCondition[3].value = false;
			return;
		}

		
		// The labels are compared with localized condition names to give a 1-based condition of 1
		// to 4; a label that matches none sets _nCondition to -1.
		string[] strCondition = new string[4] {MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Condition_TopPerference"),
												MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Condition_TopLastRec"),
												MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Condition_TopAvgRec"),
												MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Condition_TopCollection") };
		
		int nIndex = -1;
		for(int i=0; i<strCondition.Length; ++i) {
			if (labelCondition.text == strCondition[i].ToString()) {
				nIndex = i + 1;
				break;
			}
		}

		// 다이얼로그 열었음.
		_nCondition = nIndex;
		if (_nCondition == 4) {
			// Condition 4 opens the collection-list popup and passes it the current horse number
			// and this GameObject.
			BettingCollectionListPopup.Create();
			BettingCollectionListPopup.Inst.SetHorseNumber(_nDogamNumber, gameObject);
			BettingCollectionListPopup.Inst.InstantShow();
			objConditonDogamText.transform.localPosition = new Vector3(0.5f, 17.1f, 0.0f);
		}
		else {
			objConditonDogamText.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
			_nDogamNumber = 0;
		}
		
		// The button is enabled here even when the label matched no condition.
		EnableButton(true);
	}
	#endregion
	
	
	#region Popup Delegate Method
	// 승부식 종류 클릭하면 리스트 떨어지도록...
	public void OnClickBetType()
	{
		// During the tutorial, opening the bet-type list only advances the tutorial step.
		if(MonoSingleton<Global>.Inst.IsTutorial()) {
			MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStepBetType);
			return;
		}
	}	
	
	// 승부식 종류 선택
	public void OnChangeBetType()
	{
		// The first change raised by code is skipped through _bSetBetTypevalue. The first change
		// that follows it is also ignored through _bBetTypeStartDelegate. Only later changes count
		// as user choices.
		if (_bSetBetTypevalue == true) {
			_bSetBetTypevalue = false; 
		}
		else {
			if (_bBetTypeStartDelegate == false) {
				_bBetTypeStartDelegate = true;
			}
			else {
				// 승부식 종류
				int nSelectedIndex = 0;
				// The shown localized text is matched back to its index; with no match the index
				// stays 0, which means odd/even.
				for(int i = 0; i < Singleton<GlobalData>.Inst._strBetTypeNames.Length; i++)
				{
					string strhorseType = MonoSingleton<Global>.Inst.GetLocalizationValue(Singleton<GlobalData>.Inst._strBetTypeNames[i]);
					if(PopupListBetType.value == strhorseType)
					{
						nSelectedIndex = i;
						break;
					}
				}

				if(nSelectedIndex == 0)
				{
					_eBetType = ENUM_BETTING_TYPE.BT_ODDEVEN;
				}
				else if(nSelectedIndex == 1)
				{
					_eBetType = ENUM_BETTING_TYPE.BT_HIGHLOW;
				}
				else if(nSelectedIndex == 2)
				{
					_eBetType = ENUM_BETTING_TYPE.BT_WIN;
				}
				else if(nSelectedIndex == 3)
				{
					_eBetType = ENUM_BETTING_TYPE.BT_SHOW;

					if(MonoSingleton<Global>.Inst.IsTutorial()) {
						MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
					}
				}
				else if(nSelectedIndex == 4)
				{
					_eBetType = ENUM_BETTING_TYPE.BT_QUINELLA;
				}

				EnableButton(true);
				
				// Condition 4 needs the win type, so any other pick shows an alert and
				// SetWinBetType switches the type back.
				if (_nCondition == 4) {
					// 도감 마필로 예약 베팅을 완료하려면, 베팅 방식을 단승식으로 선택하셔야 합니다.
					MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
					PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_DogamHorserSelect1"));
					StartCoroutine(SetWinBetType());
				}
			}
		}
	}
	
	IEnumerator SetWinBetType()
	{
		// SetBetType runs 0.1 seconds later, after this change callback has returned. It sets
		// _bSetBetTypevalue, so the dropdown change it causes is skipped.
		yield return new WaitForSeconds(0.1f);
		_eBetType = ENUM_BETTING_TYPE.BT_WIN;
		SetBetType(ENUM_BETTING_TYPE.BT_WIN);
	}
	
	// 예약 베팅 하기...
	public void OnClickBookingBetting()
	{
		// In the tutorial, booking proceeds only with the show type: it advances the step and
		// closes without sending a request.
		if(MonoSingleton<Global>.Inst.IsTutorial()) {
			// 튜토리얼 중이면 단승식으로 예약배팅하기를 클릭하면, 바로 경주 시작하도록 함.
			if(_eBetType == ENUM_BETTING_TYPE.BT_SHOW)
			{
				MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
				Destroy();	// 예약팝업 닫기...
			}

			return;
		}


		// 확인사살!!!
		if (_eBetType == ENUM_BETTING_TYPE.BT_NONE || _nBookingCount == -1 || _nTicketCount == -1 || _nCondition == -1) {
			
			// Only one missing item is named, checked in order: condition, then booking count,
			// then ticket count, then bet type.
			string strLastNotSelectItem = string.Empty;
			if (_nCondition == -1) {
				strLastNotSelectItem = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Condition"); // "예약조건" 
			}
			else if (_nBookingCount == -1) {
				strLastNotSelectItem = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BookingRace"); //"예약경주"
			}
			else if (_nTicketCount == -1) {
				strLastNotSelectItem = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Ticket"); //"티켓"
			}
			else if (_eBetType == ENUM_BETTING_TYPE.BT_NONE) {
				strLastNotSelectItem = MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_BetType"); //"승부식 종류"
			}

			MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);

			// "항목을 선택하지 않았습니다."
			PopupManager.CreateMsgBox(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_MsgNotComplete"), strLastNotSelectItem));
			return;
		}
		else {

			// 잔여 티켓수가 베팅수보다 모자르면
			if(_nTicketCount > Singleton<GlobalData>.Inst.GetMyTicketCount()+(Singleton<GlobalData>.Inst.GetMyGCoinCount()/1000))
			{
				// "잔여 티켓 혹은 G가 부족합니다."
				MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
				// Tickets plus gold divided by 1000 must cover the ticket count; for example, 2
				// tickets and 5,000 gold cover up to 7.
				PopupManager.CreateMsgBox(MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Betting_NotEnoughG"));
				
				return;
			}
		}
		
		MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTBUTTON);
		
		// Sends all five selections in one request and closes the popup straight away, without
		// waiting for a reply.
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_EditReserveBetting_Req((int)_eBetType, _nTicketCount, _nBookingCount, _nCondition, _nDogamNumber);

		Destroy();
	}
	
	// 취소
	public void OnClickCancel()
	{
		// Cancelling also closes the collection-list popup if it is open.
		BettingCollectionListPopup.Destroy();
		Destroy();
	}
	
	// 도감조건선택 팝업에서 오면
	private void OnCloseBettingCollectionPopup(int nHorseNumber)
	{		
		// A horse number of 0 means the collection popup closed without a choice, so condition 4
		// is unselected and the condition is marked as unchosen.
		_nDogamNumber = nHorseNumber;
		
		// 0 이면 닫기 버튼에서
		if (_nDogamNumber == 0) {
			objConditonDogamText.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
			toggleCondition[3].value = false;
			_nCondition = -1;			
		}
		else {
			// Choosing a horse forces the win type, with a warning first if another type was set.
			// If the item is not found, the toggle stays on but the name and type are left as they
			// were.
			toggleCondition[3].value = true;
			//도감선택
			Collection.CollectionItem collectionItem = Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItem(nHorseNumber);
			if (collectionItem != null) {
				// 단승식이 아니면,
				if (_eBetType != ENUM_BETTING_TYPE.BT_WIN) {
					MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTALERT1);
					PopupManager.CreateMsgBox(string.Format("{0}\n{1}",
	                    MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_DogamHorserSelect1"), 
						MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_DogamHorserSelect2"))); 
				}
				
				labelDogamName.text = collectionItem.GetHorseName();
				_eBetType = ENUM_BETTING_TYPE.BT_WIN;
				SetBetType(_eBetType);
			}
		}
	}
	
	public void OnClickTutorialNextStep_BetTicket3()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial() && _eBetType == ENUM_BETTING_TYPE.BT_SHOW) {
			// Each tutorial step acts only after the show type is chosen; it enables one toggle,
			// selects it and advances the tutorial.
			toggleBetCount[0].enabled = true;
			toggleBetCount[0].activeSprite.gameObject.SetActive(true);
			toggleBetCount[0].value = true;
			MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
		}
	}

	public void OnClickTutorialNextStep_Booking5()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial() && _eBetType == ENUM_BETTING_TYPE.BT_SHOW) {
			toggleBookingCount[0].enabled = true;
			toggleBookingCount[0].activeSprite.gameObject.SetActive(true);
			toggleBookingCount[0].value = true;
			MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
		}
	}

	public void OnClickTutorialNextStep_Btn2()
	{
		if(MonoSingleton<Global>.Inst.IsTutorial() && _eBetType == ENUM_BETTING_TYPE.BT_SHOW) {
			toggleCondition[1].enabled = true;
			toggleCondition[1].activeSprite.gameObject.SetActive(true);
			toggleCondition[1].value = true;
			MonoSingleton<Global>.Inst.UpdateDelegate(UPDATE_TYPE.TutorialNextStep);
		}
	}

	public void ShowBetTypeDropDownMenu()
	{
		// The dropdown opens only if it is not already open.
		if(!PopupListBetType.isOpen)
			PopupListBetType.Show();
	}
	#endregion

	#endregion

	#region Callback Method
	/// <summary>
	/// Hides the side menu's shop button again.
	/// </summary>
	public void ShowReverted()
	{
		// 게임 기록 클릭 버튼 보이지 않게...
		betSideButtons.ShowShop(false);
	}	
	#endregion

	#region Global Event Handler
	/// <summary>
	/// Escape is ignored during the tutorial; otherwise it closes the popup without saving.
	/// </summary>
	protected override void OnReceiveEscape()
	{
		// 튜토리얼 도중에는 예약배팅창 닫음.
		if (MonoSingleton<Global>.Inst.IsTutorial()) {
		}
		else {
			Destroy();
		}
	}
	#endregion
}
