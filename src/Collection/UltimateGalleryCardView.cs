/*
 * Fills the ultimate-gallery card row. Each chapter's ultimate item is copied in Ultimate state
 * onto card nChapter-1. Cards for chapters missing from the parent gallery's attained list are
 * turned face down. Clicking an attained card opens the shared big card with the normal texture
 * and three yellow stars; other clicks are ignored.
 */
using UnityEngine;


namespace Collection
{
	/// <summary>
	/// Ultimate Gallery의 카드들을 관리하는 class입니다.
	/// </summary>
	public class UltimateGalleryCardView : MonoBehaviour 
	{
		#region Inspector에서 할당하는 부분
		// ultimate 카드 5장
		[SerializeField] private UltimateGallery  _UltimateGallery;
		[SerializeField] private UltimateGalleryCard[] _arrUltimateGalleryCard;
		[SerializeField] private UltimateGalleryBigCard _UltimateGalleryBigCard;
		#endregion

		#region Unity 모든 class/component에 공용. Update()와 유사, 게임 진행 중 계속 호출
		void Awake()
		{
			// Cards are indexed nChapter-1, so the array length must equal CHAPTER_MAX; a mismatch
			// is only logged.
			if (((int)Chapter.Type.CHAPTER_MAX) != _arrUltimateGalleryCard.Length)
			{
				Debug.LogError("_arrUltimateGalleryCard.Length != Chapter.CHAPTER_MAX!, _arrUltimateGalleryCard.Length : "+ _arrUltimateGalleryCard.Length);
				return;
			}
		}
		#endregion

		public void UpdateView()
		{
			for ( int nChapter = 1; nChapter <= (int)Chapter.Type.CHAPTER_MAX; ++nChapter)
			{
				CollectionItem collectionItem = Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapter);
				ChapterCard.CardData cardData = new ChapterCard.CardData();
				bool bIsChapterAvailable = _UltimateGallery.m_listAttainChapter.Contains(nChapter) ;

				// Copies the item as a 3-star Ultimate card, with the NotOpen sprite used as the
				// card's back image.
				collectionItem.CopyData(ref cardData, 3, CollectionItem.State.Ultimate);
				_arrUltimateGalleryCard[nChapter-1].SetCardImage(cardData.m_strSpriteName, collectionItem.GetSpriteName(CollectionItem.State.NotOpen));
				_arrUltimateGalleryCard[nChapter-1].SetChapter(cardData.m_nChapter);
				_arrUltimateGalleryCard[nChapter-1].SetHorseName(cardData.m_strHorseName);
				_arrUltimateGalleryCard[nChapter-1].SetStar(cardData.nStarCount, cardData.nMaxStarCount);
				_arrUltimateGalleryCard[nChapter-1].SetStarShadow(cardData.nMaxStarCount);
				// Runs after SetCardImage, so the hidden setter picks up the sprite names just
				// stored.
				_arrUltimateGalleryCard[nChapter-1].SetHidden(!bIsChapterAvailable);
			}
		}

		public void OnUltimateGalleryCardClicked(int nChapter)
		{
			if (nChapter > (int)Chapter.Type.CHAPTER_MAX || nChapter < (int)Chapter.Type.CHAPTER_ONE) 
			{
				Debug.LogError("nChapter is invalid!, nChapter : "+nChapter);
				return;
			}

			// Clicks on unattained chapters return silently, with no log.
			if (false == _UltimateGallery.m_listAttainChapter.Contains(nChapter))
			{
				return;
			}
			
			CollectionItem	collectionItem = Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapter);

			// 컬렉션 확대 생성
			_UltimateGalleryBigCard.Show();
			// 카드 스프라이트 변경
			_UltimateGalleryBigCard.SetCardImage(nChapter);

			// 챕터 변경
			_UltimateGalleryBigCard.SetChapter(nChapter);
			// 이름 변경
			_UltimateGalleryBigCard.SetHorseName(collectionItem.GetHorseName());
			// 별 변경
			_UltimateGalleryBigCard.SetStar(3, false);
		}
	}
}
