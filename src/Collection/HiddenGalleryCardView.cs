/*
 * Fills and drives the hidden-gallery card row. For each chapter it copies that chapter's ultimate
 * collection item, in Hidden state, onto one card. It then picks Shown, Unshown or Hidden from two
 * sources: the parent gallery's attained-chapter list and a per-chapter PlayerPrefs key. Clicking
 * a card for an attained chapter writes that key, so later refreshes keep the card Shown, and asks
 * the collection scene to refresh its gallery button. The zoom button opens the shared big card
 * with the hidden texture and three purple stars.
 */
using UnityEngine;


namespace Collection
{
	/// <summary>
	/// Hidden gallery의 카드들을 관리하는 class입니다.
	/// </summary>
	public class HiddenGalleryCardView : MonoBehaviour 
	{
		#region Inspector에서 할당하는 부분
		[SerializeField] private UltimateGallery  _UltimateGallery;
		[SerializeField] private HiddenGalleryCard[] _arrHiddenGalleryCard;
		[SerializeField] private UltimateGalleryBigCard _UltimateGalleryBigCard;
		#endregion
		#region Unity 모든 class/component에 공용. Update()와 유사, 게임 진행 중 계속 호출
		void Awake()
		{
			// Cards are indexed nChapter-1, so there must be exactly one card per chapter; on a
			// mismatch only an error is logged and the component stays enabled.
			if (((int)Chapter.Type.CHAPTER_MAX) != _arrHiddenGalleryCard.Length)
			{
				Debug.LogError("_arrHiddenGalleryCard.Length != Chapter.CHAPTER_MAX!, _arrHiddenGalleryCard.Length : "+ _arrHiddenGalleryCard.Length);
				return;
			}
		}
		#endregion

		public void UpdateView()
		{
			// The loop starts at the literal 1, so chapter 1 maps to card index 0 and chapter
			// CHAPTER_MAX to the last card.
			for ( int nChapter = 1; nChapter <= (int)Chapter.Type.CHAPTER_MAX; ++nChapter)
			{
				CollectionItem collectionItem = Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapter);
				ChapterCard.CardData cardData = new ChapterCard.CardData();
				// Relies on UltimateGallery having already rebuilt m_listAttainChapter;
				// UpdateGallery does that before calling UpdateView.
				bool bIsChapterAvailable = _UltimateGallery.m_listAttainChapter.Contains(nChapter) ;

				// Copies the item as a 3-star card in Hidden state; the NotOpen sprite is passed
				// as the card's back image.
				collectionItem.CopyData(ref cardData, 3, CollectionItem.State.Hidden);
				_arrHiddenGalleryCard[nChapter-1].SetCardImage(cardData.m_strSpriteName, collectionItem.GetSpriteName(CollectionItem.State.NotOpen));
				_arrHiddenGalleryCard[nChapter-1].SetChapter(cardData.m_nChapter);
				_arrHiddenGalleryCard[nChapter-1].SetHorseName(cardData.m_strHorseName);
				_arrHiddenGalleryCard[nChapter-1].SetStar(cardData.nStarCount, cardData.nMaxStarCount);
				_arrHiddenGalleryCard[nChapter-1].SetStarShadow(cardData.nMaxStarCount);

				if (true == bIsChapterAvailable)
				{
					// Only the key's existence is checked and its stored value is ignored, so a
					// chapter clicked once stays Shown on every later refresh.
					if ( true == PlayerPrefs.HasKey("HiddenCard_"+cardData.m_nChapter.ToString()))
					{
						_arrHiddenGalleryCard[nChapter-1].SetState(HiddenGalleryCard.State.Shown);
					}
					else
					{
						_arrHiddenGalleryCard[nChapter-1].SetState(HiddenGalleryCard.State.Unshown);
					}
				}
				else
				{
					_arrHiddenGalleryCard[nChapter-1].SetState(HiddenGalleryCard.State.Hidden);
				}
			}
		}

		public void OnHiddenGalleryCardClicked(int nChapter)
		{
			if (nChapter > (int)Chapter.Type.CHAPTER_MAX || nChapter < (int)Chapter.Type.CHAPTER_ONE) 
			{
				Debug.LogError("nChapter is invalid!, nChapter : "+nChapter);
				return;
			}
			
			if (false == _UltimateGallery.m_listAttainChapter.Contains(nChapter))
			{
				return;
			}

			// UpdateView only checks whether this key exists, so storing 0 is enough to mark the
			// card as seen.
			PlayerPrefs.SetInt("HiddenCard_"+nChapter.ToString(), 0);
			MonoSingleton<CollectionScene>.Inst.UpdateGalleryButton();

			_arrHiddenGalleryCard[nChapter-1].SetState(HiddenGalleryCard.State.Shown);
		}

		/// <summary>
		/// Show runs before the setters, so the star effects restart each time; this path passes
		/// bHidden true and three purple stars.
		/// </summary>
		public void OnHiddenGalleryZoomBtnClicked(int nChapter)
		{
			if (nChapter > (int)Chapter.Type.CHAPTER_MAX || nChapter < (int)Chapter.Type.CHAPTER_ONE) 
			{
				Debug.LogError("nChapter is invalid!, nChapter : "+nChapter);
				return;
			}
			
			CollectionItem	collectionItem = Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapter);

			// 컬렉션 확대 생성
			_UltimateGalleryBigCard.Show();
			// 카드 스프라이트 변경
			_UltimateGalleryBigCard.SetCardImage(nChapter, true);
			// 챕터 변경
			_UltimateGalleryBigCard.SetChapter(nChapter);
			// 이름 변경
			_UltimateGalleryBigCard.SetHorseName(collectionItem.GetHorseName());
			// 별 변경
			_UltimateGalleryBigCard.SetStar(3, true);
		}
	}
}
