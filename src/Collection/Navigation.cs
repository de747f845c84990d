/*
 * Highlights one of a row of page-indicator sprites, given a 1-based page number from 1 to 10.
 * SetNavigation rejects values outside that range, and the _nCurIndex setter swaps the selected
 * sprite.
 */
using UnityEngine;

namespace Collection
{
    public class Navigation : MonoBehaviour
    {
        #region Private Variables
        private readonly string NORMAL_SPRITE_NAME      = "skin_pagenavi_nor";
        private readonly string SELECTED_SPRITE_NAME    = "skin_pagenavi_sel";

        /// <summary>
        /// -1 means nothing is highlighted yet, so the first set has no previous sprite to reset.
        /// </summary>
        private int __nCurIndex = -1;
        #endregion

        #region Public Variables
        [SerializeField]
        private UISprite[] _arrSpriteNavi;
        #endregion

        #region Get / Set
        private int _nCurIndex
        {
            get
            {
                return __nCurIndex;
            }
            set
            {
                // Numbers are 1-based, so page n uses element n-1; e.g. moving from 3 to 5 resets
                // element 2 and highlights element 4.
                if(__nCurIndex != -1)
                {
                    _arrSpriteNavi[__nCurIndex - 1].spriteName = NORMAL_SPRITE_NAME;
                    _arrSpriteNavi[__nCurIndex - 1].MakePixelPerfect();
                }
                
                _arrSpriteNavi[value - 1].spriteName = SELECTED_SPRITE_NAME;
                _arrSpriteNavi[value - 1].MakePixelPerfect();

                __nCurIndex = value;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// 네비게이션을 설정해주는 부분
        /// </summary>
        /// <param name="nIndex"> 1등급부터 10등급 까지의 값 </param>
        public void SetNavigation(int nIndex)
        {
            if (nIndex > 10 || nIndex < 1)
            {
                Debug.LogError("nGrade is invalid!, nGrade : " + nIndex);
                return;
            }

            _nCurIndex = nIndex;
        }
        #endregion
    }
}
