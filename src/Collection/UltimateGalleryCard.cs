/*
 * Extends the chapter card with a front sprite, a back sprite and a zoom button. Setting hidden
 * shows the back sprite and hides the zoom button; otherwise the front sprite and the zoom button
 * show. Zoom clicks go to the card view found among the parents at Awake, which opens the big
 * card.
 */
using UnityEngine;

namespace Collection
{
	/// <summary>
	/// Ultimate gallery, hidden gallery에서 사용(상속). Chapter card에 zoom기능 추가.
	/// </summary>
	public class UltimateGalleryCard : ChapterCard 
	{
		#region Inspector에서 할당하는 부분
		[SerializeField] private UISprite _SpriteZoom;
		#endregion
		private string _strCardImage;
		private string _strCardBackImage;
		private UltimateGalleryCardView _UltimateGalleryCardView;
		/// <summary>
		/// The setter applies the change at once, so SetCardImage must run before SetHidden, or the
		/// previously stored sprite names are used.
		/// </summary>
		private bool _bHidden
		{
			get{ return __bHidden; }
			set
			{
				__bHidden = value;
				if( true == value )
				{
					_SpriteCard.spriteName = _strCardBackImage;
				}
				else
				{
					_SpriteCard.spriteName = _strCardImage;
				}
				_SpriteZoom.gameObject.SetActive(!value);
			}
		}
		private bool __bHidden = false;

		#region Unity 모든 class/component에 공용. Update()와 유사, 게임 진행 중 계속 호출
		void Awake()
		{
			// Searches this object and its parents; if none is found, the error is reported only
			// when zoom is clicked.
			_UltimateGalleryCardView = gameObject.transform.GetComponentInParent<UltimateGalleryCardView>();
		}
		#endregion

		public void OnZoomInBtnClicked()
		{
			if (null == _UltimateGalleryCardView)
			{
				Debug.LogError("_UltimateGalleryCardView is null!");
				return;
			}

			// Gallery카드와, 실제 갤러리카드를 띄우는 웹뷰의 카드가 이벤트처리를 중복해서 받기때문에, 카드뷰에서 이벤트처리후, 보여주는것으로 바꿈.

			_UltimateGalleryCardView.OnUltimateGalleryCardClicked(_nChapter);
		}

		public void SetHidden(bool bHidden)
		{
			_bHidden = bHidden;
		}

		public void SetCardImage(string strCardImage, string strCardBackImage)
		{
			_strCardImage = strCardImage;
			_strCardBackImage = strCardBackImage;
		}
	}
} // namespace Collection
