/*
 * Drives one basic collection card row. It reads the item for a chapter slot, works out its state
 * from the collection scene, fills the card and the challenge panel, and shows one of three
 * content objects. SetBasicCardControl is the entry point. It resets the costs, picks a state and
 * stores the carrot and gem costs. The click handlers later pass those costs to the scene's
 * challenge packet info before starting the gate gacha. Challenge button clicks arrive through
 * delegates wired in Awake, and tutorial mode sends them to the tutorial's current step instead.
 */
using UnityEngine;

namespace Collection
{
	public class BasicCardControl : MonoBehaviour
	{//Collection의 부품, 기본카드(+도전하기, +~~에 필요)

		[SerializeField]
		private CompleteCard _BasicCard;
		[SerializeField]
		private Challenge _Challenge;
		[SerializeField]
		private GameObject _goChallenge;
		[SerializeField]
		private GameObject _goBeforeReward;
		[SerializeField]
		private GameObject _goAfterReward;
		[SerializeField]
		private Animation _AniAfterReward;

		/// <summary>
		/// The content object that is active now. SetState uses it to switch off the previous
		/// content only when the content actually changes.
		/// </summary>
		private GameObject _goLastContent = null;
		private GateGacha _GateGacha;

		private CollectionItem _BasicItem;
		private CompleteCard.CardData _BasicCardInfo;
		private int _nCarrotCount;
		private int _nGemCount;

		private State _State;
		/// <summary>
		/// NotOpen and Open show the challenge panel and allow challenges. OpenReward and Evolution
		/// show the before-reward content, and Complete shows the after-reward content.
		/// </summary>
		public enum State
		{
			NotOpen			= 0,
			OpenReward		= 1,
			Open			= 2,	//도전하러 
			Evolution		= 3,	//진화하기
			Complete		= 4,		
		}

		/// <summary>
		/// Chapter and slot index, set by SetBasicCardControl and used to index the scene's
		/// completion-state array.
		/// </summary>
		[HideInInspector] public int m_nChapter;
		[HideInInspector] public int m_nIndexInChapter;

		/// <summary>
		/// Wires the challenge buttons to this row's handlers before any click can reach them.
		/// _GateGacha is taken from the scene here because the popup confirm handlers use it to
		/// start the draw.
		/// </summary>
		void Awake()
		{
			_Challenge.m_OnCarrotBtnClicked = OnCarrotBtnClicked;
			_Challenge.m_OnGemBtnClicked    = OnGemBtnClicked;


			CollectionScene CollectionScene = GameObject.FindObjectOfType<CollectionScene>();
			if(null != CollectionScene)
			{
				_GateGacha    = CollectionScene._gateGacha;
				if(null == _GateGacha)
				{
					Debug.LogError("_GateGacha is null!");
					return;
				}
			}
		}

		/// <summary>
		/// Clears the costs and returns to NotOpen, so values from an earlier slot do not carry
		/// over when the row is set up again.
		/// </summary>
		private void Reset()
		{
			_nCarrotCount = 0;
			_nGemCount = 0;
			_State = State.NotOpen;
		}

		/// <summary>
		/// States are tested from most to least advanced: Complete, Evolution, OpenReward, Open,
		/// and finally NotOpen as the fallback. A horse that passes several checks gets the first
		/// one that matches. Only Open and NotOpen load costs, a mission count and mission texts.
		/// The other states keep the zero costs from Reset and a mission count of 0.
		/// </summary>
		public void SetBasicCardControl(int nChapter, int nIndexInChapter)
		{
			int nChallengeMissionCount = 0;

			Reset();

			m_nChapter = nChapter;
			m_nIndexInChapter = nIndexInChapter;
			_BasicItem = Singleton<CollectionItemManager>.Inst.GetCollectionItem(nChapter, nIndexInChapter);

			if(MonoSingleton<CollectionScene>.Inst.IsCollectionItemComplete(_BasicItem.GetHorseNo(), false) == true)
			{
				SetState(State.Complete);
                _BasicItem.CopyData(ref _BasicCardInfo, MonoSingleton<CollectionScene>.Inst.GetStarCount(_BasicItem.GetHorseNo()), true, CollectionItem.State.Evolution);
			}
			else if(MonoSingleton<CollectionScene>.Inst.IsCollectionItemEvolution(_BasicItem.GetHorseNo()) == true)
			{
				SetState(State.Evolution);
				_BasicItem.CopyData(ref _BasicCardInfo, MonoSingleton<CollectionScene>.Inst.GetStarCount(_BasicItem.GetHorseNo()), false, CollectionItem.State.Evolution);
			}
			else if(MonoSingleton<CollectionScene>.Inst.IsCollectionItemOpenReward(_BasicItem.GetHorseNo()) == true)
			{
				SetState(State.OpenReward);
				_BasicItem.CopyData(ref _BasicCardInfo, MonoSingleton<CollectionScene>.Inst.GetStarCount(_BasicItem.GetHorseNo()), false, CollectionItem.State.Open);
			}
			else if(MonoSingleton<CollectionScene>.Inst.IsCollectionItemOpen(_BasicItem.GetHorseNo()) == true)
			{
				SetState(State.Open);
				_BasicItem.CopyData(ref _BasicCardInfo, MonoSingleton<CollectionScene>.Inst.GetStarCount(_BasicItem.GetHorseNo()), false, CollectionItem.State.Open);
				// Open uses the evolution costs and mission count, while NotOpen below uses the
				// open ones. The carrot and gem handlers later send these stored counts.
				_nCarrotCount = _BasicItem.GetEvolutionCarrotCount();
				_nGemCount = _BasicItem.GetEvolutionGemCount();
				nChallengeMissionCount = _BasicItem.GetEvolutionMissionCount();
				

				string		strTitle		= MonoSingleton<Global>.Inst.GetLocalizationValue("MyInfo_Rare");
				
				_Challenge.SetMissionContent(string.Format(
					MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Challenge_Explanation"),
					strTitle));
				
				_Challenge.SetMissionTitle(string.Format(
					MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Mission"),
					strTitle));
				
				_Challenge.SetMissionInstant(string.Format(
					MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Challenge_ChallengeNow"),
					strTitle));
			}
			else
			{
				SetState(State.NotOpen);
				// A card that is not yet open is copied with a star count of zero.
				_BasicItem.CopyData(ref _BasicCardInfo, 0, false, CollectionItem.State.NotOpen);
				_nCarrotCount = _BasicItem.GetOpenCarrotCount();
				_nGemCount = _BasicItem.GetOpenGemCount();
				nChallengeMissionCount = _BasicItem.GetOpenMissionCount();
				

				string		strTitle		= MonoSingleton<Global>.Inst.GetLocalizationValue("MyInfo_Normal");
				
				_Challenge.SetMissionContent(string.Format(
					MonoSingleton<Global>.Inst.GetLocalizationValue("AttemptBetting"),
					strTitle));
				
				_Challenge.SetMissionTitle(string.Format(
					MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Mission"),
					strTitle));
				
				_Challenge.SetMissionInstant(string.Format(
					MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Challenge_ChallengeNow"),
					strTitle));
			}

			SetBasicCard(_BasicCardInfo);
			_Challenge.SetCarrotCnt(_nCarrotCount);
			_Challenge.SetGemCnt(_nGemCount);
			_Challenge.SetMissionCnt(nChallengeMissionCount);
			// The achieved count is the user's card experience, or 0 when the user has no entry
			// for this horse.
			if(MonoSingleton<CollectionScene>.Inst.GetUserCollectionItemInfo(_BasicItem.GetHorseNo()) != null)
			{
				_Challenge.SetAchieveCnt(MonoSingleton<CollectionScene>.Inst.GetUserCollectionItemInfo(_BasicItem.GetHorseNo()).nExp);
			}
			else
			{
				_Challenge.SetAchieveCnt(0);
			}
		}

		/// <summary>
		/// Picks the content object for the state, plays or finishes the reward animation for
		/// Complete, then switches the active content. If no object is mapped, it logs and returns
		/// before _State changes.
		/// </summary>
		private void SetState(State state)
		{
			GameObject goContentToOpen = null;
			if(state == State.NotOpen || state == State.Open)
			{
				goContentToOpen = _goChallenge;
			}
			else if(state == State.Evolution || state == State.OpenReward)
			{
				goContentToOpen = _goBeforeReward;
			}
			else if(state == State.Complete)
			{
				goContentToOpen = _goAfterReward;
				// The first time a slot is shown as complete in this scene, the reward animation
				// plays from the start and the slot is marked. Later calls play it and set every
				// clip's normalized time to 1, so the end pose shows at once.
				if(MonoSingleton<CollectionScene>.Inst.m_arrCompleteState[m_nChapter, m_nIndexInChapter] == false)
				{
					_AniAfterReward.Rewind();
					_AniAfterReward.Play();
					MonoSingleton<CollectionScene>.Inst.m_arrCompleteState[m_nChapter, m_nIndexInChapter] = true;
				}
				else
				{
					_AniAfterReward.Play();
					foreach(AnimationState anim in _AniAfterReward)
					{
						anim.normalizedTime = 1f;
					}
				}
			}

			if(null == goContentToOpen)
			{
				Debug.LogError("goContentToOpen is null!");
				return;
			}

			_State = state;
			// The first call only activates the content. Later calls swap objects only when the
			// target differs, so repeating the same state does not toggle it.
			if(_goLastContent == null)
			{
				goContentToOpen.SetActive(true);
				_goLastContent = goContentToOpen;
			}
			else
			{
				if(goContentToOpen != _goLastContent)
				{
					_goLastContent.SetActive(false);
					goContentToOpen.SetActive(true);
					_goLastContent = goContentToOpen;
				}
			}
		}

		private void SetBasicCard(CompleteCard.CardData cardInfo)
		{
			_BasicCard.SetCardImage(cardInfo.m_strSpriteName);
			_BasicCard.SetStar(cardInfo.nStarCount, cardInfo.nMaxStarCount);
			_BasicCard.SetHorseName(cardInfo.m_strHorseName);
			if(cardInfo.m_bComplete == true)
			{
				_BasicCard.ShowComplete();
			}
			else
			{
				_BasicCard.HideComplete();
			}
		}
		
		/// <summary>
		/// The horse number is stored on the scene before the reserve-betting request is sent.
		/// </summary>
		public void OnClickReserveBetting()
		{
			MonoSingleton<CollectionScene>.Inst.SetBookingBettingHorseNo(_BasicItem.GetHorseNo());
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ReserveBettingInfo_req();
		}

		private bool IsChallengePossible()
		{
			return _State == State.NotOpen || _State == State.Open;
		}

		/// <summary>
		/// Maps the two challengeable states to the card type sent with a challenge: NotOpen gives
		/// 0 and Open gives 1. Any other state is logged and gives -1.
		/// </summary>
		private int ConvertToCardType(State state)
		{
			if(state == State.NotOpen)
			{
				return 0;
			}
			if(state == State.Open)
			{
				return 1;
			}

			Debug.LogError("state is invalid!, state : " + state);
			return -1;
		}

		private void OnCarrotBtnClicked()
		{
			// In tutorial mode a click counts only when the current step is the carrot gacha step
			// in its ChallengeNow sub-step. It then records the packet info and advances the
			// tutorial without any popup. Every other tutorial click is ignored.
			if(MonoSingleton<TutorialCollection>.Inst.IsTutorialMode() == true)
			{
				if(MonoSingleton<TutorialCollection>.Inst.m_CurStep is StepGachaWithCarrot &&
					MonoSingleton<TutorialCollection>.Inst.m_CurStep.GetState() == (int)StepGachaWithCarrot.State.ChallengeNow)
				{
					MonoSingleton<CollectionScene>.Inst.SetChallengePacketInfo(_BasicItem.GetHorseNo(),
																				ConvertToCardType(_State),
																				_nCarrotCount,
																				0);
					MonoSingleton<TutorialCollection>.Inst.OnButtonClicked();
				}
				return;
			}

			if(IsChallengePossible() == false)
			{
				Debug.LogWarning("Challenge is impossible!, _State : " + _State);
				return;
			}

			ChallengePopup.Create();
			ChallengePopup.Inst.Reset();
			ChallengePopup.State eChallengePopUpState = ChallengePopup.State.None;
			if(_State == State.NotOpen)
			{
				eChallengePopUpState = ChallengePopup.State.Open;
			}
			else if(_State == State.Open)
			{
				eChallengePopUpState = ChallengePopup.State.Rare;
			}

			// Example: with 3 carrots owned and a cost of 5, the popup for too few carrots with a
			// shop button appears. With 5 owned, the draw popup appears, because only a strictly
			// smaller balance blocks the draw.
			if(Singleton<GlobalData>.Inst.GetMyCarrotCount() < _nCarrotCount)
			{
				ChallengePopup.Inst.SetType(ChallengePopup.Type.NotEnoughCarrot, eChallengePopUpState);
				ChallengePopup.Inst.m_ShopBtnCallback += OnChallengePopupShopBtnClicked;
				ChallengePopup.Inst.Show();
				return;
			}

			ChallengePopup.Inst.SetType(ChallengePopup.Type.CarrotDraw, eChallengePopUpState);
			ChallengePopup.Inst.SetCarrotCount(_nCarrotCount);
			ChallengePopup.Inst.m_CarrotBtnCallback += OnChallengePopupCarrotBtnClicked;
			ChallengePopup.Inst.Show();
		}

		private void OnChallengePopupShopBtnClicked()
		{
			MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Main);
		}

		/// <summary>
		/// Confirming the carrot draw sends the carrot cost with a gem cost of 0 and then starts
		/// the gate gacha.
		/// </summary>
		private void OnChallengePopupCarrotBtnClicked()
		{
			MonoSingleton<CollectionScene>.Inst.SetChallengePacketInfo(_BasicItem.GetHorseNo(),
																		ConvertToCardType(_State),
																		_nCarrotCount,
																		0);
			_GateGacha.StartGacha();
		}

		/// <summary>
		/// Works like the carrot handler but with gem costs, except that an impossible challenge
		/// returns without logging a warning.
		/// </summary>
		private void OnGemBtnClicked()
		{
			if(MonoSingleton<TutorialCollection>.Inst.IsTutorialMode() == true)
			{
				// Like the carrot step, the gem step reacts in its ChallengeNow sub-step.
				if(MonoSingleton<TutorialCollection>.Inst.m_CurStep is StepGachaWithGem &&
					MonoSingleton<TutorialCollection>.Inst.m_CurStep.GetState() == (int)StepGachaWithGem.State.ChallengeNow)
				{
					MonoSingleton<CollectionScene>.Inst.SetChallengePacketInfo(_BasicItem.GetHorseNo(),
																				ConvertToCardType(_State),
																				0,
																				_nGemCount);
					MonoSingleton<TutorialCollection>.Inst.OnButtonClicked();
				}

				return;
			}

			if(IsChallengePossible() == false)
			{
				return;
			}

			ChallengePopup.Create();
			ChallengePopup.Inst.Reset();
			ChallengePopup.State eChallengePopUpState = ChallengePopup.State.None;
			if(_State == State.NotOpen)
			{
				eChallengePopUpState = ChallengePopup.State.Open;
			}
			else if(_State == State.Open)
			{
				eChallengePopUpState = ChallengePopup.State.Rare;
			}

			// A gem balance equal to the cost is enough. Only a smaller balance opens the popup
			// for too few gems with a shop button.
			if(Singleton<GlobalData>.Inst.GetMyGemCount() < _nGemCount)
			{
				ChallengePopup.Inst.SetType(ChallengePopup.Type.NotEnoughGem, eChallengePopUpState);
				ChallengePopup.Inst.m_ShopBtnCallback += OnChallengePopupShopBtnClicked;
				ChallengePopup.Inst.Show();
			}
			else
			{
				ChallengePopup.Inst.SetType(ChallengePopup.Type.GemDraw, eChallengePopUpState);
				ChallengePopup.Inst.SetGemCount(_nGemCount);
				ChallengePopup.Inst.m_GemBtnCallback += OnChallengePopupGemBtnClicked;
				ChallengePopup.Inst.Show();
			}
		}

		/// <summary>
		/// Confirming the gem draw sends a carrot cost of 0 with the gem cost and then starts the
		/// gate gacha.
		/// </summary>
		private void OnChallengePopupGemBtnClicked()
		{
			MonoSingleton<CollectionScene>.Inst.SetChallengePacketInfo(_BasicItem.GetHorseNo(),
																		ConvertToCardType(_State),
																		0,
																		_nGemCount);
			_GateGacha.StartGacha();
		}


		/// <summary>
		/// Requests the chapter reward using the reward flag from the user's card info. Without
		/// that info it logs and sends nothing. The present-box sound plays before the request goes
		/// out.
		/// </summary>
		public void OnRewardClicked()
		{
			HorseRace_HorseCard itemInfo = MonoSingleton<CollectionScene>.Inst.GetUserCollectionItemInfo(_BasicItem.GetHorseNo());
			if(null == itemInfo)
			{
				Debug.LogError("itemInfo is null!, HorseNo : " + _BasicItem.GetHorseNo());
				return;
			}

			MonoSingleton<SoundManager>.Inst.PlayEffect(COLLECTION_EFFECT_LIST.PRESENT_BOX);
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChapterReward_Req(itemInfo.nRewardFlag);
		}

	}
}
