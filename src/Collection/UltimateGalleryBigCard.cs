/*
 * Shows one zoomed card. The texture comes from per-chapter inspector fields, with a normal and a
 * hidden variant for each chapter. The card also shows a localized chapter label, the horse name
 * and a star strip sized by count, yellow for normal cards and purple for hidden ones. Show
 * activates the object, snaps all three star animations to their end, then replays them staggered
 * at 0, 0.2 and 0.4 seconds; a click hides the card. Callers call Show first and then the setters.
 */
using UnityEngine;

namespace Collection
{
	/// <summary>
	/// Ultimate Gallery에서 카드를 클릭 했을 때 보여지는 화면
	/// </summary>
	public class UltimateGalleryBigCard : MonoBehaviour 
	{
		#region constant
		private const string BIG_YELLOW_STAR_SPRITE_NAME = "icon_card_grade_big";
		private const string BIG_PURPLE_STAR_SPRITE_NAME = "icon_card_grade_big02";
		/// <summary>
		/// Width in pixels of one big star, which SetStar multiplies by the star count.
		/// </summary>
		private const int BIG_STAR_IMAGE_WIDTH = 85;
		#endregion

		#region Inspector에서 할당하는 부분
		[SerializeField] private Texture2D _TexChapter1;
		[SerializeField] private Texture2D _TexChapter2;
		[SerializeField] private Texture2D _TexChapter3;
		[SerializeField] private Texture2D _TexChapter4;
		[SerializeField] private Texture2D _TexChapter5;
		[SerializeField] private Texture2D _TexChapter1_Hidden;
		[SerializeField] private Texture2D _TexChapter2_Hidden;
		[SerializeField] private Texture2D _TexChapter3_Hidden;
		[SerializeField] private Texture2D _TexChapter4_Hidden;
		[SerializeField] private Texture2D _TexChapter5_Hidden;
		[SerializeField] private UITexture _TextureCard;
		[SerializeField] private UILabel  _LabelChapter;
		[SerializeField] private UILabel  _LabelHorseName;
		[SerializeField] private UISprite  _SpriteStar;
		[SerializeField] private Animation _AniStarEffect_1;
		[SerializeField] private Animation _AniStarEffect_2;
		[SerializeField] private Animation _AniStarEffect_3;
		#endregion

		#region Unity 모든 class/component에 공용. Update()와 유사, 게임 진행 중 계속 호출
		void Awake()
		{
		}
		#endregion

		/// <summary>
		/// Maps chapters one to five to their textures; a chapter that passes the range check but
		/// matches none of these leaves the current texture unchanged.
		/// </summary>
		public void SetCardImage(int nChapter, bool bHidden = false)
		{
			if (nChapter > (int)Chapter.Type.CHAPTER_MAX || nChapter < (int)Chapter.Type.CHAPTER_ONE) 
			{
				Debug.LogError("nChapter is invalid!, nChapter : "+nChapter);
				return;
			}

			if (nChapter == (int)Chapter.Type.CHAPTER_ONE)
			{
				if (true == bHidden)
				{
					_TextureCard.mainTexture = _TexChapter1_Hidden;
				}
				else
				{
					_TextureCard.mainTexture = _TexChapter1;
				}
			}
			else if (nChapter == (int)Chapter.Type.CHAPTER_TWO) 
			{
				if (true == bHidden)
				{
					_TextureCard.mainTexture = _TexChapter2_Hidden;
				}
				else
				{
					_TextureCard.mainTexture = _TexChapter2;
				}
			}
			else if (nChapter == (int)Chapter.Type.CHAPTER_THREE) 
			{
				if (true == bHidden)
				{
					_TextureCard.mainTexture = _TexChapter3_Hidden;
				}
				else
				{
					_TextureCard.mainTexture = _TexChapter3;
				}
			}
			else if (nChapter == (int)Chapter.Type.CHAPTER_FOUR) 
			{
				if (true == bHidden)
				{
					_TextureCard.mainTexture = _TexChapter4_Hidden;
				}
				else
				{
					_TextureCard.mainTexture = _TexChapter4;
				}
			}
			else if (nChapter == (int)Chapter.Type.CHAPTER_FIVE) 
			{
				if (true == bHidden)
				{
					_TextureCard.mainTexture = _TexChapter5_Hidden;
				}
				else
				{
					_TextureCard.mainTexture = _TexChapter5;
				}
			}
			else
			{
				// Hidden 카드는 Blank 이미지 없음.
			}
		}

		public void SetStar(int nCount, bool bHidden)
		{
			// The width grows with the count, so 3 stars give 85 * 3 = 255.
			_SpriteStar.width = BIG_STAR_IMAGE_WIDTH * nCount;
			if (bHidden)
			{
				_SpriteStar.spriteName = BIG_PURPLE_STAR_SPRITE_NAME;
			}
			else
			{
				_SpriteStar.spriteName = BIG_YELLOW_STAR_SPRITE_NAME;
			}
			_SpriteStar.MakePixelPerfect();
		}

		public void SetChapter(int nChapter)
		{
			if (nChapter > (int)Chapter.Type.CHAPTER_MAX || nChapter < (int)Chapter.Type.CHAPTER_ONE) 
			{
				Debug.LogError("nChapter is invalid!, nChapter : "+nChapter);
				return;
			}

			// The number is appended directly to the localized chapter word, with no separator
			// added here.
			_LabelChapter.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Chapter") + nChapter.ToString();
		}

		public void SetHorseName(string strHorseName)
		{
			_LabelHorseName.text = strHorseName;
		}

		public void OnClicked()
		{
			Hide();
		}

		public void Show()
		{
			// Activates the object first, so the animation and delayed calls below act on an
			// active object.
			gameObject.SetActive(true);
			// Jumps every clip to its end, so a reopened card shows no leftover effect frames
			// before the staggered replay.
			EndOfAnimation();
			StarEffect_1();
			// Invoke finds these methods by their string names, so renaming StarEffect_2 or
			// StarEffect_3 breaks the delayed effects.
			Invoke("StarEffect_2", 0.2f);
			Invoke("StarEffect_3", 0.4f);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		private void StarEffect_1()
		{
			// Rewind returns the clip to its start, so Play replays it from the beginning.
			_AniStarEffect_1.Rewind();
			_AniStarEffect_1.Play();
		}
		private void StarEffect_2()
		{
			_AniStarEffect_2.Rewind();
			_AniStarEffect_2.Play();
		}
		private void StarEffect_3()
		{
			_AniStarEffect_3.Rewind();
			_AniStarEffect_3.Play();
		}
		private void EndOfAnimation()
		{
			_AniStarEffect_1.Play();
			foreach (AnimationState anime in _AniStarEffect_1) 
			{
				// A normalizedTime of 1 puts each playing state at its last frame.
				anime.normalizedTime = 1;
			}
			_AniStarEffect_2.Play();
			foreach (AnimationState anime in _AniStarEffect_2) 
			{
				anime.normalizedTime = 1;
			}
			_AniStarEffect_3.Play();
			foreach (AnimationState anime in _AniStarEffect_3) 
			{
				anime.normalizedTime = 1;
			}
		}

		/// <summary>
		/// Clears the texture fields checked below when the object is destroyed.
		/// </summary>
		void OnDestroy()
		{
			if( _TexChapter1 != null )
				_TexChapter1 = null;

			if( _TexChapter2 != null )
				_TexChapter2 = null;

			if( _TexChapter3 != null )
				_TexChapter3 = null;

			if( _TexChapter4 != null )
				_TexChapter4 = null;

			if( _TexChapter1_Hidden != null )
				_TexChapter1_Hidden = null;

			if( _TexChapter2_Hidden != null )
				_TexChapter2_Hidden = null;

			if( _TexChapter3_Hidden != null )
				_TexChapter3_Hidden = null;

			if( _TexChapter4_Hidden != null )
				_TexChapter4_Hidden = null;
		}
	}
} // namespace Collection
