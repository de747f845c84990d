/*
 * Runs one collection chapter page. SetChapter fills the title, the ultimate card and a fresh list
 * of basic card rows for chapters 1 to 5, and a user-collection update redraws the current chapter
 * while the page is active. While enabled and logged in, it listens for collection and
 * reserve-betting updates; on disable it unregisters them and clears the rows. It also turns the
 * chapter reward answer into a taming success popup. When the rewarded card is the ultimate one,
 * it adds a chapter complete popup.
 */
using UnityEngine;

namespace Collection
{
	public class Chapter : MonoBehaviour
	{//Element of Collection(챕터)

		/// <summary>
		/// Chapter numbers as the collection counts them, 1 to 5; CHAPTER_MAX is the last chapter and
		/// the size of the gallery card arrays.
		/// </summary>
		public enum Type
		{
			CHAPTER_ONE = 1,
			CHAPTER_TWO,
			CHAPTER_THREE,
			CHAPTER_FOUR,
			CHAPTER_FIVE,
			CHAPTER_MAX = CHAPTER_FIVE,
		}

		[SerializeField]
		private ChapterTitle		_ChapterTitle;
		[SerializeField]
		private UltimateCardControl _UltimateCardControl;
		[SerializeField]
		private BasicCardControlView _BasicCardControlView;
		private int					_nBookingBettingHorseNo;
		/// <summary>
		/// The chapter shown last. It starts at 1 and is reused when collection info updates
		/// arrive.
		/// </summary>
		private int					_nCurChapterIndex = 1;

		void Awake()
		{
			MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
		}

		void OnEnable()
		{
			MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();

			// Handlers are added only when the user is logged in, while OnDisable removes them
			// whenever Global exists.
			if(MonoSingleton<Global>.Inst.IsLogined() == true)
			{
				MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateUserCollectionInfo);
				MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.ReserveBettingInfo, UpdateReserveBettingInfo);
			}
		}

		void OnDisable()
		{
			if(Global.GetInstance())
			{
				MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateUserCollectionInfo);
				MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.ReserveBettingInfo, UpdateReserveBettingInfo);
			}

			// Rows are removed on disable, so the next SetChapter builds the list again from an
			// empty state.
			if(_BasicCardControlView != null)
			{
				_BasicCardControlView.RemoveItems();
			}
		}

		public void UpdateReserveBettingInfo()
		{
			// With no reserve-betting info stored, a message box appears first, and the booking
			// popup opens only after its yes button. Otherwise the popup opens at once.
			if(false == Singleton<GlobalData>.Inst._reserveBettingInfo.bExistInfo)
			{
				MsgBox msgbox = PopupManager.CreateMsgBox();
				msgbox.SetMsg(MonoSingleton<Global>.Inst.GetLocalizationValue("BookBetting_Msg"));
				msgbox.SetButtonType(1);
				msgbox.InstantShow();
				msgbox.YESBtnDelegate += OnBookingBettingPopupShow;
			}
			else
			{
				OnBookingBettingPopupShow();
			}
		}
		private void OnBookingBettingPopupShow()
		{
			BookingBettingPopup.Create();
			BookingBettingPopup.Inst.Show();
			// The popup receives the horse number stored earlier through SetBookingBettingHorseNo.
			BookingBettingPopup.Inst.SetReserveBettingData(true, Singleton<GlobalData>.Inst._reserveBettingInfo, _nBookingBettingHorseNo);

		}

		public void SetChapter(int nChapterIndex)
		{
			// Indices outside 1 to 5 are ignored without logging and keep the current chapter.
			if(nChapterIndex > 5 || nChapterIndex < 1)
			{
				return;
			}
			_nCurChapterIndex = nChapterIndex;

			_ChapterTitle.SetChapter(nChapterIndex);

			CollectionItem CollectionUltimateItem = Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapterIndex);
			_UltimateCardControl.SetUltimateCardControl(CollectionUltimateItem.GetChapterNo(), CollectionUltimateItem.GetIndexInChapter());

			// Old rows are cleared and the scroll reset before adding, so the row count starts at
			// zero and the first new row sits at position 0.
			_BasicCardControlView.RemoveItems();
			_BasicCardControlView.ResetScrollViewPosition();
			foreach(CollectionItem item in Singleton<CollectionItemManager>.Inst.GetCollectionItems(nChapterIndex, false))
			{
				_BasicCardControlView.AddItem(item.GetChapterNo(), item.GetIndexInChapter());
			}
		}

		public void UpdateUserCollectionInfo()
		{
			// Redraws only while the page is active in the hierarchy, so updates that arrive while
			// it is hidden are skipped.
			if(gameObject.activeInHierarchy == true)
			{
				SetChapter(_nCurChapterIndex);
			}
		}

		public void Cmd_HorseRace_ChapterReward_Ans(XDR.IMessage msg)
		{
			Cmd_HorseRace_ChapterReward_Ans rewardAns = (Cmd_HorseRace_ChapterReward_Ans)msg;
			HorseRace_HorseCard targetRewardCard = rewardAns.TargetRewardCard;

			TamingSuccessPopup.Create();
			TamingSuccessPopup.Inst.SetCard(	targetRewardCard.nHorseUniqueNo, 
												targetRewardCard.nStarCount,
												(CollectionItem.State)targetRewardCard.nState);
			TamingSuccessPopup.Inst.SetText(rewardAns.nRewardGem, targetRewardCard.nStarCount);
			TamingSuccessPopup.Inst.Show();

			CollectionItem item = Singleton<CollectionItemManager>.Inst.GetCollectionItem(rewardAns.TargetRewardCard.nHorseUniqueNo);
			if(item.IsUltimate())
			{
				ChapterCompletePopup.Create();
				// A nClubK of 0 hides the badge. Any other value shows the badge with that value.
				if(rewardAns.nClubK == 0)
				{
					ChapterCompletePopup.Inst.HideBadge();
				}
				else
				{
					ChapterCompletePopup.Inst.ShowBadge();
					ChapterCompletePopup.Inst.SetBadge(rewardAns.nClubK);
				}
                ChapterCompletePopup.Inst.SetChapter(item.GetChapterNo());
				ChapterCompletePopup.Inst.Show();
			}
		}

		public void SetBookingBettingHorseNo(int nHorseNum)
		{
			_nBookingBettingHorseNo = nHorseNum;
		}

	}
}
