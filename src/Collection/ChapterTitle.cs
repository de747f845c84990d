/*
 * Sets the chapter label to the localized chapter word followed by the number for chapters 1 to 5,
 * and clears the description. Any other number is logged and changes nothing.
 */
using UnityEngine;

namespace Collection
{
	public class ChapterTitle : MonoBehaviour
	{//Element of Collection(챕터타이틀)
		[SerializeField]
		private UILabel _labelChapter;
		[SerializeField]
		private UILabel _labelDescription;

		public void SetChapter(int nChapter)
		{
			if(nChapter > 5 || nChapter < 1)
			{
				Debug.LogError("nChapter is invalid!, nChapter : " + nChapter);
				return;
			}

			// 챕더 
			_labelChapter.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Chapter") + " " + nChapter.ToString();

			_labelDescription.text = string.Empty; // 챕터 설명 없다...
		}

	}
}
