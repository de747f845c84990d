/*
 * Displays one combination bonus: its two condition cards, a reward text and overlays for its
 * selection state. CombiBonus pushes card data through SetCards and state through SetState.
 * SetState sets the dim and highlight sprites and forwards the state to the bonus view. A click on
 * the select button reports this item's inspector-set index to whoever subscribed to
 * m_OnSelectBtnClicked.
 */
using UnityEngine;

namespace Collection
{
    public class CombiBonusItem : MonoBehaviour
    {
        [SerializeField]
        private ChapterCard _Card_1;

        [SerializeField]
        private ChapterCard _Card_2;

        [SerializeField]
        private Bonus       _Bonus;

        [SerializeField]
        private UISprite    _SpriteSelect;

        [SerializeField]
        private UISprite    _SpriteDim;

        /// <summary>
        /// The bonus number, set in the inspector; it selects the reward text in Start and is the
        /// value sent on click, so it must match the 1 and 2 that CombiBonus compares against.
        /// </summary>
        [SerializeField]
        private int         _nIndex;

        #region Get / Set
        private State _State 
        { 
            get
            {
                return __State;
            }
            set
            {
                // Only Selected shows the highlight and only NotSelected shows the dim overlay;
                // Selectable and UnSelectable hide both here and differ only in what
                // Bonus.SetState does with them.
                switch ( value )
                {
                    case State.Selectable:
                        {
                            SetDimEffect(false);
                            SetSelectEffect(false);
                            break;
                        }

                    case State.UnSelectable:
                        {
                            SetDimEffect(false);
                            SetSelectEffect(false);
                            break;
                        }

                    case State.Selected:
                        {
                            SetDimEffect(false);
                            SetSelectEffect(true);
                            break;
                        }

                    case State.NotSelected:
                        {
                            SetDimEffect(true);
                            SetSelectEffect(false);
                            break;
                        }
                }
            }
        }
        #endregion

        #region Public Variables
        public enum State
        {
            Selectable,             // 선택 가능 한 상태
            UnSelectable,   // 선택 불가능 한 상태
            Selected,       // 선택된 상태
            NotSelected,    // 선택 되지 않은 상태
        }
        #endregion

        #region Private Variables
        private State __State;

        #endregion

        #region Public Delegates

        public delegate void OnClickedBtn(int nValue);

        /// <summary>
        /// Subscribers receive _nIndex; CombiBonus adds its handler in Start and removes it in
        /// OnDestroy.
        /// </summary>
        public OnClickedBtn m_OnSelectBtnClicked;

        #endregion

        #region Private Functions
	    // Start
	    private void Start ()
        {
            string strContent   = string.Empty;

            // Index 1 fills the reward text with 3000, and any other index fills it with 3, each
            // in its own localized template.
            if ( _nIndex == 1)
            {
                strContent = string.Format( Global.Inst.GetLocalizationValue("CombiBonus_Reward3"), 3000);
            }
            else
            {
                strContent = string.Format( Global.Inst.GetLocalizationValue("CombiBonus_Reward4"), 3);
            }

            _Bonus.SetBonusContent(strContent);
	    }

        public void SetState(State state)
        {
            _State = state;

            // The same state is passed on so the bonus view shows it too.
            _Bonus.SetState(state);
        }

        /// <summary>
        /// 콤비보너스를 구성하는 카드를 설정하는 부분
        /// </summary>
        public void SetCards(ChapterCard.CardData cardInfo1, ChapterCard.CardData cardInfo2)
        {
            // Each card gets its image, chapter, stars out of the maximum, shadow slots for the
            // maximum, name and ultimate flag; e.g. an open non-ultimate card shows 1 of 2 stars.
            _Card_1.SetCardImage(cardInfo1.m_strSpriteName);
            _Card_1.SetChapter(cardInfo1.m_nChapter);
            _Card_1.SetStar(cardInfo1.nStarCount, cardInfo1.nMaxStarCount);
            _Card_1.SetStarShadow(cardInfo1.nMaxStarCount);
            _Card_1.SetHorseName(cardInfo1.m_strHorseName);
            _Card_1.SetUltimate(cardInfo1.m_bUltimate);

            _Card_2.SetCardImage(cardInfo2.m_strSpriteName);
            _Card_2.SetChapter(cardInfo2.m_nChapter);
            _Card_2.SetStar(cardInfo2.nStarCount, cardInfo2.nMaxStarCount);
            _Card_2.SetStarShadow(cardInfo2.nMaxStarCount);
            _Card_2.SetHorseName(cardInfo2.m_strHorseName);
            _Card_2.SetUltimate(cardInfo2.m_bUltimate);
            
        }

        /// <summary>
        /// 무채색 효과를 설정하는 부분
        /// </summary>
        private void SetDimEffect(bool bDim)
        {
            _SpriteDim.enabled = bDim;
        }

        /// <summary>
        /// 선택됐을 때 효과를 주는 부분
        /// </summary>
        private void SetSelectEffect(bool bSelected)
        {
            _SpriteSelect.enabled = bSelected;
        }

        public void OnSelectBtnClicked()
        {
            // Does nothing when no handler is attached.
            if ( m_OnSelectBtnClicked != null )
            {
                m_OnSelectBtnClicked(_nIndex);
            }
        }
        #endregion
    }
}
