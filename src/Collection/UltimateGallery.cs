/*
 * Runs the gallery tab. It rebuilds the list of chapters whose ultimate item is complete, shows
 * that count and the player's Club K icon, then refreshes the ultimate and hidden card views,
 * which both read that list. The rebuild runs on Start, on every OnEnable, and, when logged in,
 * whenever Global fires UserCollectionInfo or ClubK updates; OnDestroy removes those delegates.
 * Tab switching keeps one content object active at a time, and a notice popup blocks the hidden
 * tab below Club K9.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Collection
{
	/// <summary>
	/// Ultimate Card Gallery. Gallery탭 클릭 시 진입.
	/// </summary>
	public class UltimateGallery : MonoBehaviour 
	{
		#region constant
		private const string PREFIX_CLUBK_ICON	= "icon_club_text_";
		private const string GRADE_ZERO_CLUBK_ICON	= "icon_club_text_none";
		#endregion
		#region Inspector에서 할당하는 부분
		[SerializeField] private UILabel  _LabelUltimateCardCount;
		[SerializeField] private UISprite  _SpriteClubKIcon;
		[SerializeField] private UltimateGalleryCardView _UltimateGalleryCardView;
		[SerializeField] private HiddenGalleryCardView _HiddenGalleryCardView;
		[SerializeField] private GameObject _goHiddenGalleryTab;
		/// <summary>
		/// Remembers the content object opened last, so the next tab switch can deactivate it; null
		/// until the first switch.
		/// </summary>
		private GameObject _goLastContent;
		[SerializeField] private UIToggle		   _UIToggleUltimate;
		[SerializeField] private UIToggle		   _UIToggleHidden;
		#endregion

		// 획들한 카드 저장
		public List<int> m_listAttainChapter = new List<int>();


		#region Unity 모든 class/component에 공용. Update()와 유사, 게임 진행 중 계속 호출
		void Start()
		{
			if (true == MonoSingleton<Global>.Inst.IsLogined())
			{
				// Delegates are registered only when logged in, but UpdateGallery below runs
				// either way.
				MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateGallery);
				MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.ClubK, UpdateGallery);
			}
			UpdateGallery();
		}
		void OnEnable()
		{
			// On first activation both OnEnable and Start run, so the gallery is rebuilt twice;
			// later re-enables rebuild it once.
			UpdateGallery();
		}

		void OnDestroy()
		{
			// Unregisters only while a Global instance still exists.
			if (true == MonoSingleton<Global>.GetInstance())
			{
				MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateGallery);
				MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.ClubK, UpdateGallery);
			}
		}
		#endregion

		public void OnGalleryTabChanged(UIToggle toggle, GameObject goContentToOpen)
		{
			// Toggles report both turning on and turning off; only the toggle turning on
			// continues.
			if (false == toggle.value)
			{
				return;
			}
			
			if( null == goContentToOpen )
			{
				Debug.LogError("goContentToOpen is null!");
				return;
			}
			
			// Below K9 the hidden tab is refused: the ultimate toggle is forced back on and a
			// two-button notice opens, whose first button calls ClubKDetail. For example, index 0
			// formats the notice with NONE and index 5 with K5.
			if( toggle == _UIToggleHidden && Singleton<GlobalData>.Inst.GetMyClubKIndex() < (int) Global.ClubK.K9)
			{
				_UIToggleUltimate.value = true;

				/// 클럽 K에 따른 Message
				string strText = string.Empty;

				if( 0 == Singleton<GlobalData>.Inst.GetMyClubKIndex() )
					strText = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ClubK_Entrance_Notice"), "NONE");
				else
					strText = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("ClubK_Entrance_Notice"), ("K"+Singleton<GlobalData>.Inst.GetMyClubKIndex().ToString()));

				/// 팝업 창
				CommonPopup.Create();
				CommonPopup.Inst.Reset();
				CommonPopup.Inst.SetType(CommonPopup.Type.TwoButton, false);
				CommonPopup.Inst.SetTitle(MonoSingleton<Global>.Inst.GetLocalizationValue("Common_Notice"));
				CommonPopup.Inst.SetContent(strText);

				CommonPopup.Inst.SetButtonText(MonoSingleton<Global>.Inst.GetLocalizationValue("ClubK_Entrance_DetailBtn"), MonoSingleton<Global>.Inst.GetLocalizationValue("Btn_OK"));
				CommonPopup.Inst.m_Button_1_Callback += ClubKDetail;
				
				CommonPopup.Inst.Show();
				return;
			}

			// The first switch only shows the requested content; later switches hide the previous
			// content first, and reopening the same content does nothing.
			if( null == _goLastContent )
			{
				goContentToOpen.SetActive(true);
				_goLastContent = goContentToOpen;
			}
			else
			{
				if( goContentToOpen != _goLastContent )
				{
					_goLastContent.SetActive(false);
					goContentToOpen.SetActive(true);
					_goLastContent = goContentToOpen;
				}
			}
		}
		
		void ClubKDetail( )
		{
			MonoSingleton<CollectionScene>.Inst.GoToClubK();
		}

		#region public function
		private void UpdateGallery()
		{
			// Ulimate 카드 수 업데이트
			m_listAttainChapter.Clear();
			// A chapter counts as attained when the scene reports its ultimate item's horse as
			// complete; the list is cleared first, so repeated calls never duplicate entries.
			for (int nChapter = (int)Chapter.Type.CHAPTER_ONE; nChapter <= (int)Chapter.Type.CHAPTER_MAX; ++nChapter)
			{
				if (true == MonoSingleton<CollectionScene>.Inst.IsCollectionItemComplete(Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapter).GetHorseNo(), true))
				{
					m_listAttainChapter.Add(nChapter);
				}
			}
			_LabelUltimateCardCount.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Gallery_TitleContent"),m_listAttainChapter.Count);

			// ClubK 아이콘 변경
			SetClubKIcon(Singleton<GlobalData>.Inst.GetMyClubKIndex());

			// Zoom기능 있는 ultimate 카드리스트 업데이트
			_UltimateGalleryCardView.UpdateView();
			// Both views read m_listAttainChapter, so they must be refreshed after it is rebuilt.
			_HiddenGalleryCardView.UpdateView();
		}
		#endregion

		#region private function
		/// 클럽 K 아이콘 Sprite 변경
		private void SetClubKIcon(int nGrade)
		{
			if (nGrade > (int)Global.ClubK.K10 || nGrade < (int)Global.ClubK.K0) 
			{
				Debug.LogError("nGrade is invalid!, nGrade : "+nGrade);
				return;
			}

			// K0 uses a dedicated none sprite; other grades append the number, so grade 4 selects
			// icon_club_text_4.
			if ((int)Global.ClubK.K0 == nGrade)
			{
				_SpriteClubKIcon.spriteName = GRADE_ZERO_CLUBK_ICON;
			}
			else
			{
				_SpriteClubKIcon.spriteName = PREFIX_CLUBK_ICON + nGrade.ToString();
			}
			_SpriteClubKIcon.MakePixelPerfect();
		}
		#endregion
	}
}
