/*
 * Shows a fixed preview of chapter 6 with two sample chapter cards and a reward line. SetChapter
 * keeps the title and ribbon showing the same chapter number.
 */
using UnityEngine;

namespace Collection
{
	public class ComingSoon : MonoBehaviour
	{
		[SerializeField]
		private	ComingSoonTitle			_ComingSoonTitle;
		[SerializeField]
		private	ComingSoonCardControl	_ComingSoonCardControl;
		[SerializeField]
		private	ChapterCard				_ChapterCard_1;
		[SerializeField]
		private	ChapterCard				_ChapterCard_2;
		[SerializeField]
		private	UILabel					_Reward;

		#region Init
		void Awake()
		{
			SetChapter( 6 );

			_ChapterCard_1.SetChapterIndex( 4, 2 );
			_ChapterCard_1.SetStar( 2, 2 );
			_ChapterCard_1.SetStarShadow( 2 );

			_ChapterCard_2.SetChapterIndex( 6, 4 );
			_ChapterCard_2.SetStar( 3, 3 );
			_ChapterCard_2.SetStarShadow( 3 );

			// The reward text fills the first localized string's placeholders with the second
			// localized string and the number 1.
			_Reward.text = string.Format( Global.Inst.GetLocalizationValue( "CombiBonus_Reward6" ), Global.Inst.GetLocalizationValue( "BookBetting_BetType_Win" ), 1 );
		}
		#endregion Init

		#region Utils
		public void SetChapter( int nChapter )
		{
			_ComingSoonTitle.SetChapter( nChapter );
			_ComingSoonCardControl.SetRibbonChapterNumber( nChapter );
		}
		#endregion Utils
	}
}
