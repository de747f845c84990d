/*
 * Single-instance popup announcing a completed chapter; like the other popups, Create builds it
 * and Destroy or OnDestroy clears it. SetChapter fills the main text, SetBadge picks a badge
 * sprite by grade, and ShowBadge or HideBadge show or hide the badge area.
 */
using UnityEngine;

namespace Collection
{
	public class ChapterCompletePopup : PopupBase
	{
		private const string PREFIX_BADGE_SPRITE_NAME = "icon_club_badge_";
		
		[SerializeField] private UISprite _SpriteBadge;
		[SerializeField] private UILabel _LabelContentMain;
		[SerializeField] private UILabel _LabelContentBadge;
		[SerializeField] private GameObject _goStarEffect;
		
		protected static ChapterCompletePopup s_instance = null;
		public static ChapterCompletePopup Inst
		{
			get { return s_instance; }
		}
		
		public static ChapterCompletePopup Create()
		{
			if (null == s_instance)
			{
				s_instance = MibeRel.Instantiate_UIRoot<ChapterCompletePopup>("Prefabs/Popups/ChapterCompletePopup");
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
		
		public void SetBadge(int nGrade)
		{
			// Valid grades are 1 to 10; grade 3, for example, gives the sprite icon_club_badge_3.
			// Outside that range an error is logged and the previous sprite stays.
			if (nGrade < 1 || nGrade > 10)
			{
				Debug.LogError("nCount is invalid!, nCount : " + nGrade);
				return;
			}
			
			_SpriteBadge.spriteName = PREFIX_BADGE_SPRITE_NAME + nGrade;
			// Resizes the sprite to the new image's native size.
			_SpriteBadge.MakePixelPerfect();
		}
		
		public void SetChapter(int nChapter)
		{
			_LabelContentMain.text = string.Format(Global.Inst.GetLocalizationValue("Collection_Popup_ChapterCompletePopup_Content_Main"), nChapter);
		}
		
		public void OnOkBtnClicked()
		{
			Destroy();
		}
		
		public void ShowBadge()
		{
			// Setting enabled switches only the sprite and label components, while the star effect
			// has its whole GameObject switched.
			_SpriteBadge.enabled = true;
			_LabelContentBadge.enabled = true;
			_goStarEffect.SetActive(true);
		}
		
		public void HideBadge()
		{
			_SpriteBadge.enabled = false;
			_LabelContentBadge.enabled = false;
			_goStarEffect.SetActive(false);
		}
	}
}
