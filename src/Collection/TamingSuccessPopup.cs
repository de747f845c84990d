/*
 * Single-instance popup shown after a successful taming; like the other popups, Create builds it
 * and Destroy or OnDestroy clears it. SetCard looks up the horse's collection item, shows either
 * the ultimate chapter card or the basic card, then sets the star icon. SetText writes the grade
 * word and the gem amount into the content text.
 */
using UnityEngine;

namespace Collection
{
	public class TamingSuccessPopup : PopupBase
	{
		public enum State
		{
			None,
			Open,
			Rare,
			Unique
		}
		
		private const string ONE_STAR_ICON_SPRITE_NAME = "icon_card_open";
		private const string TWO_STAR_ICON_SPRITE_NAME = "icon_card_rare";
		private const string THREE_STAR_ICON_SPRITE_NAME = "icon_card_ulti";
		
		/// <summary>
		/// Icon for the star count, chosen by SetStarCount.
		/// </summary>
		[SerializeField] private UISprite _SpriteIcon;
		[SerializeField] private UILabel _LabelContent;
		
		[SerializeField] private CompleteCard _BasicCard;
		[SerializeField] private ChapterCard _UltimateCard;
		
		protected static TamingSuccessPopup s_instance = null;
		public static TamingSuccessPopup Inst
		{
			get { return s_instance; }
		}
		
		public static TamingSuccessPopup Create()
		{
			if (null == s_instance)
			{
				s_instance = MibeRel.Instantiate_UIRoot<TamingSuccessPopup>("Prefabs/Popups/TamingSuccessPopup");
			}
			else
			{
				CAssert.Test(false);
			}
			return (s_instance);
		}
		
		public static void Destroy()
		{
			if (null != s_instance)
			{
				Destroy(s_instance.gameObject);
				s_instance = null;
			}
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();
			
			if (this == s_instance)
			{
				s_instance = null;
			}
		}
		
		public void SetCard(int horseNo, int starCount, CollectionItem.State state)
		{
			// The item decides which card type is shown, and only that card is active afterwards.
			CollectionItem item = Singleton<CollectionItemManager>.Inst.GetCollectionItem(horseNo);
			
			if (item.IsUltimate())
			{
				_UltimateCard.gameObject.SetActive(true);
				_UltimateCard.SetCardImage(item.GetSpriteName(state));
				_UltimateCard.SetChapter(item.GetChapterNo());
				// Passes both the earned and the maximum star counts, and draws shadows for the
				// full maximum.
				_UltimateCard.SetStar(starCount, item.GetMaxStarCount());
				_UltimateCard.SetStarShadow(item.GetMaxStarCount());
				_UltimateCard.SetHorseName(item.GetHorseName());
				
				_BasicCard.gameObject.SetActive(false);
			}
			else
			{
				_BasicCard.gameObject.SetActive(true);
				_BasicCard.SetCardImage(item.GetSpriteName(state));
				_BasicCard.SetStar(starCount, item.GetMaxStarCount());
				_BasicCard.SetHorseName(item.GetHorseName());
				// The complete mark shows only when the earned stars equal the item's maximum: 3
				// of 3 shows it, while 2 of 3 hides it.
				if (item.GetMaxStarCount() == starCount)
					_BasicCard.ShowComplete();
				else
					_BasicCard.HideComplete();
				
				_UltimateCard.gameObject.SetActive(false);
			}
			
			// starCount must be 1 to 3 here; otherwise an error is logged and the icon is left
			// unchanged.
			SetStarCount(starCount);
		}
		
		private void SetUltimateCard(ChapterCard.CardData cardInfo)
		{
			_UltimateCard.SetCardImage(cardInfo.m_strSpriteName);
			_UltimateCard.SetChapter(cardInfo.m_nChapter);
			_UltimateCard.SetStar(cardInfo.nStarCount, cardInfo.nMaxStarCount);
			_UltimateCard.SetStarShadow(cardInfo.nMaxStarCount);
			_UltimateCard.SetHorseName(cardInfo.m_strHorseName);
		}
		
		public void SetStarCount(int nCount)
		{
			if (nCount < 1 || nCount > 3)
			{
				Debug.LogError("nCount is invalid!, nCount : " + nCount);
				return;
			}
			
			// One, two and three stars map to the open, rare and ultimate card icons.
			if (nCount == 1)
				_SpriteIcon.spriteName = ONE_STAR_ICON_SPRITE_NAME;
			else if (nCount == 2)
				_SpriteIcon.spriteName = TWO_STAR_ICON_SPRITE_NAME;
			else if (nCount == 3)
				_SpriteIcon.spriteName = THREE_STAR_ICON_SPRITE_NAME;
				
			_SpriteIcon.MakePixelPerfect();
		}
		
		public void SetText(int gem, int star)
		{
			// Stars 1, 2 and 3 give the localized normal, rare and unique words, and any other
			// value leaves the word empty. The grade word fills {0} and the gem amount fills {1}
			// of the content format.
			string strState = string.Empty;
			if (star == 1)
			{
				strState = Global.Inst.GetLocalizationValue("MyInfo_Normal");
			}
			else if (star == 2)
			{
				strState = Global.Inst.GetLocalizationValue("MyInfo_Rare");
			}
			else if (star == 3)
			{
				strState = Global.Inst.GetLocalizationValue("MyInfo_Unique");
			}
			
			_LabelContent.text = string.Format(Global.Inst.GetLocalizationValue("Collection_Popup_TamingSuccessPopup_Content"), strState, gem);
		}
		
		/// <summary>
		/// Closes the popup without calling any callback.
		/// </summary>
		public void OnOkBtnClicked()
		{
			Destroy();
		}
	}
}
