/*
 * Single-instance popup that lets the player choose a horse from their collection cards, one
 * chapter at a time. Enabling it registers for collection updates and sends a collection request.
 * Each update runs UserCollectionInfo, which rebuilds a 5 by 4 card grid up to the player's
 * challenge chapter. Chapters are switched by moving cards between y -50 (shown) and y -1000
 * (hidden). The chosen horse number is kept in _nHorseNumber and sent to the parent object when
 * the popup closes.
 */
using UnityEngine;
using Collection;

public class BettingCollectionListPopup : PopupBase
{
	/// <summary>
	/// 카드 부모개체 설정 variable
	/// </summary>
	[SerializeField] private GameObject objCardParent;
	/// <summary>
	/// 챕타 텍스트 variable
	/// </summary>
	[SerializeField] private UILabel labelChapter;
	/// <summary>
	/// 선택한 말 이름 텍스트 variable
	/// </summary>
	[SerializeField] private UILabel labelHorseName;
	/// <summary>
	/// 챕타 다음 버튼 variable
	/// </summary>
	[SerializeField] private UIButton btnToUp;
	/// <summary>
	/// 챕타 이전 버튼 variable
	/// </summary>
	[SerializeField] private UIButton btnToDown;
	/// <summary>
	/// 클리색션 카드 prefab variable
	/// </summary>
	[SerializeField] private BettingCollectionCardCtrl collectionCardPrefab;

	private	int _nCurrentChapter;
	private	int _nMaxChapter;
	/// <summary>
	/// Indexed as [chapter - 1, slot]: five chapters of four slots each. The chapter count is
	/// capped at 5 to fit this array.
	/// </summary>
	private BettingCollectionCardCtrl[,] CollectionCard = new BettingCollectionCardCtrl[5,4];
	/// <summary>
	/// Zero means no horse is selected, and no card is then pre-toggled.
	/// </summary>
	private int _nHorseNumber;
	/// <summary>
	/// Object that receives OnCloseBettingCollectionPopup when the popup closes; set by
	/// SetHorseNumber.
	/// </summary>
	private GameObject objParent;

	#region 매니져싱클톤
	protected static BettingCollectionListPopup s_instance = null;
	public static BettingCollectionListPopup Inst
	{
		get { return s_instance; }
	}
	
	// 클리색션 리스트 팝업 생성 함수
	public static BettingCollectionListPopup Create()
	{
		if( null == s_instance ){
			s_instance = MibeRel.Instantiate_UIRoot<BettingCollectionListPopup> ("Prefabs/Popups/BettingCollectionListPopup");
		}else{
			// A second Create while an instance exists fails the assertion and returns the
			// existing popup.
			CAssert.Test( false );
		}
		return s_instance;
	}
	
	// 클리색션 리스트 팝업 삭제 함수
	public static void Destroy()
	{
		if( null != s_instance ) {
			GameObject.Destroy( s_instance.gameObject );
			s_instance = null;
		}
	}
	
	// 객체 삭제 콜백.
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// The static reference is cleared only when this object is the registered instance, so
		// destroying any other copy leaves it alone.
		if( this == s_instance ) {
			s_instance = null;
		}
	}
	#endregion 매니져싱글톤
	#region 매니져 함수
	protected override void Awake()
	{
		base.Awake();
	}
	
	protected override void OnEnable()
	{
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

		// The update delegate is added only when logged in, so the grid is built only when Global
		// raises UserCollectionInfo after the request in ReSet.
		if( MonoSingleton<Global>.Inst.IsLogined() )
			MonoSingleton<Global>.Inst.AddDelegate(  UPDATE_TYPE.UserCollectionInfo, new Global.CallFunc(UserCollectionInfo ) );
		ReSet();

	} //OnEnable()

	public void ReSet()
	{
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_MyCollection_Req();
	}

	protected override void OnDisable()
	{
		// Global may already be gone while shutting down, so it is checked before the delegate is
		// removed.
		if( (bool)MonoSingleton<Global>.GetInstance() )
			MonoSingleton<Global>.Inst.RemoveDelegate(  UPDATE_TYPE.UserCollectionInfo, new Global.CallFunc(UserCollectionInfo ) );
	}

	#endregion
	#region 함수
	/// <summary>
	/// Counts the top chapter's non-null items that the player owns. The result is true only if
	/// that count equals the item list's Count and each owned card has exactly 2 stars. For
	/// example, 4 items all owned with 2 stars gives true, but one card at 1 star gives false.
	/// </summary>
	private bool IsShowUltimate()
	{
		int nCount = 0;
		int nStarCount = 0;
		// 해당 챕터에 아이템 갯수 만큼 체크
		foreach( CollectionItem item in Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItems( _nMaxChapter, false ) )
		{
			if( item == null )
				continue;
			
			HorseRace_HorseCard cardInfo = Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards.Find( FindItem => FindItem.nHorseUniqueNo == item.GetHorseNo() );
			if( cardInfo != null )
			{
				nCount++;
				// Counts the owned cards that have exactly 2 stars.
				if( cardInfo.nStarCount == 2 )
					nStarCount++;
			}
		}
		
		// True only when every item of the top chapter is owned and every owned card has exactly
		// 2 stars.
		if( Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItems( _nMaxChapter, false ).Count == nCount && nStarCount == nCount)
		{
			return true;
		}
		
		return false;
	}

	//클리색션 카드 생성 함수
	private void CreateCard( CollectionItem item, int nChapterIndex, int nSerialIndex )
	{
		// Each new card starts hidden at y -1000, 210 units to the right per slot. Chapter index 0
		// and slot 2 give the name CollectionCardChapter1_3.
		CollectionCard[nChapterIndex, nSerialIndex] = (BettingCollectionCardCtrl.Instantiate (collectionCardPrefab) as BettingCollectionCardCtrl);
		Transform transformCard = CollectionCard[nChapterIndex, nSerialIndex].transform;
		transformCard.name = string.Format("CollectionCardChapter{0}_{1}", nChapterIndex+1, nSerialIndex+1);
		transformCard.parent = objCardParent.transform;
		transformCard.localScale = Vector3.one;
		transformCard.localPosition = new Vector3( 210 * nSerialIndex, -1000f, 0f );
		CollectionCard[nChapterIndex, nSerialIndex].gameObject.SetActive( true );
		
		HorseRace_HorseCard card = Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards.Find( FindItem => FindItem.nHorseUniqueNo == item.GetHorseNo() );
		// An owned card takes its state and stars from the user data. Any other card is shown as
		// NotOpen with 0 stars.
		if( card!= null )
		{
			CollectionCard[nChapterIndex, nSerialIndex].SetCardInfo((CollectionItem.State)card.nState,  item, card.nStarCount);
		}
		else
		{
			CollectionCard[nChapterIndex, nSerialIndex].SetCardInfo( CollectionItem.State.NotOpen, item, 0 );
		}
		// Clicking a card reports its name and number to SelectedHorse.
		CollectionCard[nChapterIndex, nSerialIndex].ClickFunc = SelectedHorse;
	}
	
	//클리색션 카드 삭제 함수
	private void DeleteCard()
	{
		// Array slots are not cleared here; CreateCard overwrites the slots that are filled again.
		for( int chapter = 0; chapter < 5; chapter++ )
		{
			for( int serial = 0; serial < 4; serial++ )
			{
				if( CollectionCard[chapter,serial] )
					GameObject.Destroy( CollectionCard[chapter,serial].gameObject );
			}
		}
	}
	
	//클리색션 리스트 보기
	private void UserCollectionInfo()
	{
		DeleteCard();
		
		int i = 0;

		_nMaxChapter = Singleton<GlobalData>.Inst.m_UserCollectionInfo.nChallengeChapter;
		if (5 < _nMaxChapter) {
			_nMaxChapter = 5;
		}

		// Chapters below the top one get every item. The top chapter is built separately so its
		// ultimate item can be held back.
		for (int nChapter = 0; nChapter < _nMaxChapter-1; nChapter++)
		{
			i = 0;
			foreach(CollectionItem item in Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItems(nChapter+1,true))
			{
				if(  item == null )
					continue;
				CreateCard( item , nChapter, i );
				i++;
			}
		}

		bool bIsShowUltimate = IsShowUltimate();
		i = 0;

		// The top chapter's ultimate item is created only when IsShowUltimate is true. A skipped
		// item does not advance i, so later cards close the gap: items A, ultimate, B give A in
		// slot 0 and B in slot 1.
		foreach(CollectionItem item in Singleton<Collection.CollectionItemManager>.Inst.GetCollectionItems(_nMaxChapter,true))
		{
			HorseRace_HorseCard cardInfo = Singleton<GlobalData>.Inst.m_UserCollectionInfo.vecHorseCards.Find( FindItem => FindItem.nHorseUniqueNo == item.GetHorseNo() );
			if( item.IsUltimate()){
				if( bIsShowUltimate )
				{
					CreateCard( item , _nMaxChapter -1, i );
				}
				else
				{
					continue;
				}
			}
			else
			{
				CreateCard( item , _nMaxChapter -1, i );
			}


			i++;
		}
		// The list always opens on the highest chapter. With one chapter both buttons are off;
		// otherwise Up is off and Down is on.
		_nCurrentChapter = _nMaxChapter;
		ShowHideCard( _nCurrentChapter,true );
		SetChapterText();

		if (_nMaxChapter == 1) {
			btnToDown.isEnabled = false;
			btnToUp.isEnabled = false;
		} else  if( _nCurrentChapter == _nMaxChapter ) {
			btnToUp.isEnabled = false;
			btnToDown.isEnabled = true;
		} else if( _nCurrentChapter == 1 ) {
			btnToUp.isEnabled = true;
			btnToDown.isEnabled = false;
		} else {
			btnToUp.isEnabled = true;
			btnToDown.isEnabled = true;
		}

		labelHorseName.text = string.Empty;

		// When a horse was chosen earlier, its card is found by number and toggled on, and its
		// name is copied to the label.
		if (_nHorseNumber == 0) {
			return;
		}
		for( int chapter = 0; chapter < 5; chapter++ ) {
			for( int serial = 0; serial < 4; serial++ ) 	{
				if( CollectionCard[chapter,serial] ) {
					if (_nHorseNumber == CollectionCard[chapter,serial].nHorseNumber) {
						CollectionCard[chapter,serial].GetComponent<UIToggle>().value = true;
						labelHorseName.text = CollectionCard[chapter,serial].labelHorseName.text;
						break;
					}
				}
			}
		}
	} //UserCollectionInfo()

	/// <summary>
	/// Stores the parent and the preselected horse, then rebuilds at once from the collection data
	/// already held.
	/// </summary>
	public void SetHorseNumber(int nHorseNumber, GameObject obj) {
		objParent = obj;
		_nHorseNumber = nHorseNumber;
		UserCollectionInfo ();
	}


	
	//유저 콜렉션 정보 수신
	private void Cmd_HorseRace_MyCollection_Ans( XDR.IMessage msg )
	{
		
	}
	
	//챕타 증가 버튼
	public void OnClickUpChapter()
	{
		// Hides the current chapter, moves up one, caps at the top chapter (turning Up off), then
		// shows the new chapter. With a top chapter of 3, going from 2 to 3 turns Up off.
		ShowHideCard( _nCurrentChapter, false );
		
		_nCurrentChapter++;
		
		if( _nCurrentChapter >= _nMaxChapter ) {
			_nCurrentChapter = _nMaxChapter;
			btnToUp.isEnabled = false;
		}
		
		btnToDown.isEnabled = true;
		
		SetChapterText();
		
		ShowHideCard( _nCurrentChapter, true );
	} //OnClickUpChapter()
	
	//챕타 감소 버튼
	public void OnClickDownChapter()
	{
		ShowHideCard( _nCurrentChapter, false );
		
		// Mirrors the Up button, with 1 as the lowest chapter.
		_nCurrentChapter--;
		
		if( _nCurrentChapter <= 1 ) {
			_nCurrentChapter = 1;
			btnToDown.isEnabled = false;
		}
		
		btnToUp.isEnabled = true;
		
		SetChapterText();
		
		ShowHideCard( _nCurrentChapter, true );
	} //OnClickDownChapter()
	
	//클리색션 보기/숨기기 카드
	private void ShowHideCard( int nChapter, bool bShow )
	{
		// nChapter counts from 1. Only filled slots move and are counted.
		int count = 0;
		for( int serial = 0; serial < 4; serial++ ) {
			if( CollectionCard[nChapter-1,serial] ) {
				count++;
				Transform cardTransform = CollectionCard[nChapter-1,serial].transform;
				if( bShow ) {
					CollectionCard[nChapter-1,serial].gameObject.transform.localPosition = new Vector3( cardTransform.localPosition.x, -50f, 0f);
				} else {
					CollectionCard[nChapter-1,serial].gameObject.transform.localPosition = new Vector3( cardTransform.localPosition.x, -1000f, 0f);
				}
			}
		}

		if (count != 0) {
			// Shifts the parent left by half the 210 spacing for each card after the first, so the
			// row is centred. Four cards span x 0 to 630, and the parent moves to -315.
			objCardParent.transform.localPosition = new Vector3( 105 * (count -1) *-1 , objCardParent.transform.localPosition.y, objCardParent.transform.localPosition.z);
		}
	} //ShowHideCard()
	
	//챕타 UI 표기
	private void SetChapterText()
	{
		// The localized format string takes the current chapter number as its first argument.
		labelChapter.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("CollectionList_Chapter"), _nCurrentChapter);
	} //SetChapterText()


	public void SelectedHorse(string strHorseName, int nHorseNumber) {
		_nHorseNumber = nHorseNumber;
		labelHorseName.text = strHorseName;
	}

	public void OnCloseClick() {
		if (objParent) {
			// Reports the selected horse number, 0 if none, before the static Destroy removes the
			// popup.
			objParent.SendMessage("OnCloseBettingCollectionPopup", (object)_nHorseNumber);
		}
		Destroy();
	}

	#endregion
} //BettingCollectionListPopup
