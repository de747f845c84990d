using UnityEngine;

namespace Collection
{
	public class ComingSoonCardControl : MonoBehaviour
	{
		[SerializeField]
		private UILabel	_LabelRibbonText;

		/// <summary>
		/// Sets the ribbon chapter number.
		/// </summary>
		/// <param name="nChapter">N chapter.</param>
		public void SetRibbonChapterNumber( int nChapter )
		{
			// The chapter fills the {0} slot of the localized ribbon template.
			_LabelRibbonText.text = string.Format( Global.Inst.GetLocalizationValue( "Collection_Comingsoon_Ultimate_RibbonTitle" ), nChapter );
		}	
	}
}
