/*
 * Fills a Club K title: a grade sprite named by appending the grade number to a fixed prefix, and
 * a label that appends the cumulative ultimate-card count to a fixed message.
 */
using UnityEngine;

namespace Collection
{
	/// <summary>
	/// Gallery 타이틀
	/// </summary>
	public class MyClubKTitle : MonoBehaviour 
	{
		#region constant
		private const string GRADE_SPRITE_NAME_PREFIX = "icon_club_text_";
		private const string EXPLANATION_MESSAGE = "Cumulative no. of Ultimate Card :";
		#endregion

		#region Inspector에서 할당하는 부분
		[SerializeField] private UISprite  _SpriteGrade;
		[SerializeField] private UILabel  _LabelText;
		#endregion

		// 등급
		public void SetGrade(int nGrade)
		{
			// Grades outside K0..K10 are logged and leave the sprite unchanged; for example, grade
			// 3 selects icon_club_text_3.
			if (nGrade > (int)Global.ClubK.K10 || nGrade < (int)Global.ClubK.K0) 
			{
				Debug.LogError("nGrade is invalid!, nGrade : "+nGrade);
				return;
			}
			_SpriteGrade.spriteName = GRADE_SPRITE_NAME_PREFIX + nGrade.ToString();
			_SpriteGrade.MakePixelPerfect();
		}

		// 장 수
		public void SetCardNumber(int nCount)
		{
			_LabelText.text = EXPLANATION_MESSAGE + nCount.ToString();
		}
	} // class MyClubKTitle : MonoBehaviour 
} // namespace Collection
