/*
 * Shows one collection card. It sets the card sprite from the basic or ultimate atlas, sizes a
 * star strip by the star count, sets the horse name, and picks a frame sprite from the ultimate
 * flag.
 */
using UnityEngine;

namespace Collection
{
	public class Card : MonoBehaviour
	{//Element of Collection(스킨, 배경)
		public struct CardData
		{
			public string m_strSpriteName;
			public int nStarCount;
			public string m_strHorseName;
		}

        public const int MAX_CARD_PER_CHAPTER = 4;
        protected const int STAR_MAX = 3;
		protected const int STAR_MIN = 0;
		/// <summary>
		/// Width of one star. SetStar multiplies it by the star count to size the star sprite.
		/// </summary>
		protected const int STAR_WIDTH = 32;

        [SerializeField]
        protected UIAtlas _AtlasBasic;
        [SerializeField]
        protected UIAtlas _AtlasUltimate;

        [SerializeField]
        protected UISprite _SpriteCard;
        [SerializeField]
        protected UISprite _SpriteStar;
        [SerializeField]
        private UILabel _LabelHorseName;
		public UISprite _SpriteFrame;

        /// <summary>
        /// Start positions of the star sprite for a maximum of one, two or three stars. Each extra
        /// star moves the start 16 further left.
        /// </summary>
        protected readonly Vector3 VEC3_STAR_SHADOW_COUNT_ONE_START_POSITION = new Vector3(-16, -54, 0);
        protected readonly Vector3 VEC3_STAR_SHADOW_COUNT_TWO_START_POSITION = new Vector3(-32, -54, 0);
        protected readonly Vector3 VEC3_STAR_SHADOW_COUNT_THREE_START_POSITION = new Vector3(-48, -54, 0);


        public void SetCardImage(string strSpriteName)
        {
            // The atlas is assigned before the sprite name, so the name is looked up in the
            // matching atlas.
            if (CollectionItem.IsUltimate(strSpriteName) == true)
            {
                _SpriteCard.atlas = _AtlasUltimate;
            }
            else
            {
                _SpriteCard.atlas = _AtlasBasic;
            }

            _SpriteCard.spriteName = strSpriteName;
        }

        public void SetStar(int nCount, int nMaxCount)
        {
            // Counts outside 0 to 3 are logged and leave the stars unchanged.
            if(nCount < STAR_MIN || nCount > STAR_MAX)
            {
                Debug.LogError("nCount is invalid!, nCount : " + nCount);
                return;
            }

            // A maximum outside 1 to 3 keeps the previous position. Example: nCount 2 with
            // nMaxCount 3 puts the sprite at x = -48 with width 64, and nCount 0 gives width 0 and
            // disables the sprite.
            if (nMaxCount == 1)
            {
                _SpriteStar.transform.localPosition = VEC3_STAR_SHADOW_COUNT_ONE_START_POSITION;
            }
            else if (nMaxCount == 2)
            {
                _SpriteStar.transform.localPosition = VEC3_STAR_SHADOW_COUNT_TWO_START_POSITION;
            }
            else if (nMaxCount == 3)
            {
                _SpriteStar.transform.localPosition = VEC3_STAR_SHADOW_COUNT_THREE_START_POSITION;
            }

            _SpriteStar.width = STAR_WIDTH * nCount;
            _SpriteStar.enabled = (nCount != 0);
        }

        public void SetHorseName(string strHorseName)
        {
            _LabelHorseName.text = strHorseName;
        }
		public void SetUltimate(bool ultimate)
		{
			// True selects the ultimate frame sprite and false selects the basic one.
			if(ultimate == true)
			{
				_SpriteFrame.spriteName = "skin_card_frame_ulti(30.30)(70.70)";
			}
			else
			{
				_SpriteFrame.spriteName = "skin_card_frame_basic(30.30)(70.70)";
			}
		}
    }
}
