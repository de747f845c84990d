/*
 * Writes the localized chapter word, a space and the chapter number into one label.
 */
using UnityEngine;

namespace Collection
{
	public class ComingSoonTitle : MonoBehaviour
	{
		[SerializeField]
		private	UILabel	_labelChapter;
		public void SetChapter( int nChapter )
		{
			_labelChapter.text = Global.Inst.GetLocalizationValue( "Collection_Common_Chapter" ) + " " + nChapter.ToString();
		}
	}
}
