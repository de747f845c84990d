using UnityEngine;

namespace Collection
{
	/// <summary>
	/// Card with an extra complete overlay, toggled by ShowComplete and HideComplete.
	/// </summary>
	public class CompleteCard : Card
	{
		/// <summary>
		/// 카드 정보를 담는 구조체.
		/// </summary>
		public struct CardData
		{
			public string	m_strSpriteName;
			public int		nStarCount;
			public int		nMaxStarCount;
			public string	m_strHorseName;
			public bool		m_bComplete;
			public bool		m_bUltimate;
		}

		[SerializeField]
		private	GameObject	_goComplete;

		/// <summary>
		/// Shows the complete.
		/// </summary>
		public void ShowComplete()
		{
			_goComplete.SetActive( true );
		} // ShowComplete()
		
		/// <summary>
		/// Hides the complete.
		/// </summary>
		public void HideComplete()
		{
			_goComplete.SetActive( false );
		} // HideComplete()
	} // end class
} // end namespace
