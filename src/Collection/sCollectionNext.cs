/*
 * Drives a chapter's ultimate card view along with a few related collection widgets.
 * UltimateCardControl reads CollectionScene and CollectionItemManager to put the card in one of
 * four states, each showing one content object. It routes the carrot and gem challenge buttons
 * through ChallengePopup; confirming stores the challenge data in CollectionScene and starts the
 * gate gacha found in Awake. SetUltimateCardControl has to run before any button handler, because
 * it sets _UltimateItem and _State. ChapterCard adds a chapter label and star shadow to Card,
 * BenefitInfo pages through grade 1 to 10 benefit texts with wrap-around, and Bonus maps a
 * CombiBonusItem state to the visibility of its widgets.
 */
namespace Collection
{
    using System;
    using UnityEngine;

    public class UltimateCardControl : MonoBehaviour
    {
        [SerializeField] private ChapterCard _UltimateCard;
        [SerializeField] private Challenge _Challenge;
        [SerializeField] private UISprite _SpriteInnerFrame;
        [SerializeField] private GameObject _goDescription;
        [SerializeField] private GameObject _goChallenge;
        [SerializeField] private GameObject _goBeforeReward;
        [SerializeField] private GameObject _goAfterReward;
        [SerializeField] private UILabel _LabelDescription;
        [SerializeField] private Animation _AniAfterReward;

        /// <summary>
        /// Holds the content object currently shown, which SetState hides when a different one
        /// opens.
        /// </summary>
        private GameObject _goLastContent;
        /// <summary>
        /// Found in Awake through the scene's CollectionScene and stays null when none is found.
        /// Both popup confirm callbacks call StartGacha on it.
        /// </summary>
        private GateGacha _GateGacha = null;

        private CollectionItem _UltimateItem;
        private ChapterCard.CardData _UltimateCardInfo;

        private State _State;

        /// <summary>
        /// Chapter and position in the chapter for this card, which SetState uses as the key into
        /// CollectionScene.m_arrCompleteState.
        /// </summary>
        [HideInInspector] public int m_nChapter;
        [HideInInspector] public int m_nIndexInChapter;

		
        private void Awake()
        {
            // Challenge's carrot and gem buttons call back into this control, which checks the
            // state and the player's balance before opening any popup.
            _Challenge.m_OnCarrotBtnClicked	= new Challenge.OnClickedBtn(OnCarrotBtnClicked);
            _Challenge.m_OnGemBtnClicked	= new Challenge.OnClickedBtn(OnGemBtnClicked);

            // FindObjectOfType searches the loaded scene for an active CollectionScene.
            CollectionScene collectionScene = UnityEngine.Object.FindObjectOfType<CollectionScene>();

            if(collectionScene != null)
            {
              _GateGacha = collectionScene._gateGacha;

              if(_GateGacha == null)
              {
                 Debug.LogError("_GateGacha is null!");
                 return;
              }
            }
        }

        private void Reset()
        {
            // Clears only the state. _goLastContent is kept so the next SetState can hide the
            // content shown before.
            _State = State.NotOpen;
        }

        public void SetUltimateCardControl(int nChapter, int nIndexInChapter)
        {
            Reset();
            
            m_nChapter = nChapter;
            m_nIndexInChapter = nIndexInChapter;
            _UltimateItem = Singleton<CollectionItemManager>.Inst.GetCollectionUltimateItem(nChapter);

            // The checks run from most to least advanced: completed, ultimate owned, all basic
            // cards done, otherwise not open. Only the first match applies.
            if (MonoSingleton<CollectionScene>.Inst.IsCollectionItemComplete(_UltimateItem.GetHorseNo(), true))
            {
                SetState(State.Complete);
                // Complete and Ultimate copy the card data as Ultimate, while Challenge and
                // NotOpen copy it as NotOpen.
                _UltimateItem.CopyData(ref _UltimateCardInfo, 3, CollectionItem.State.Ultimate);
            }
            else if (MonoSingleton<CollectionScene>.Inst.IsCollectionItemUltimate(_UltimateItem.GetHorseNo()))
            {
                SetState(State.Ultimate);
                _UltimateItem.CopyData(ref _UltimateCardInfo, 3, CollectionItem.State.Ultimate);
            }
            else if(MonoSingleton<CollectionScene>.Inst.IsAllBasicCardsComplete(nChapter))
            {
                SetState(State.Challenge);
                _UltimateItem.CopyData(ref _UltimateCardInfo, 3, CollectionItem.State.NotOpen);

                // The same localized unique word fills the mission explanation, the title and the
                // challenge-now text.
                string strUnique = MonoSingleton<Global>.Inst.GetLocalizationValue("MyInfo_Unique");
                _Challenge.SetMissionContent(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Challenge_Explanation"), strUnique));
                _Challenge.SetMissionTitle(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Mission"), strUnique));
                _Challenge.SetMissionInstant(string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Challenge_ChallengeNow"), strUnique));
            }
            else
            {
                SetState(State.NotOpen);
                _UltimateItem.CopyData(ref _UltimateCardInfo, 3, CollectionItem.State.NotOpen);
                // The condition text shows how many items GetCollectionItems returns for this
                // chapter when called with false.
                SetDescription(Singleton<CollectionItemManager>.Inst.GetCollectionItems(nChapter, false).Count);
            }
            
            // The card widget and the cost and mission counts are refreshed in every state, after
            // the state branch has chosen the card data.
            SetUltimateCard(_UltimateCardInfo);
            _Challenge.SetCarrotCnt(_UltimateItem.GetUltimateCarrotCount());
            _Challenge.SetGemCnt(_UltimateItem.GetUltimateGemCount());
            _Challenge.SetMissionCnt(_UltimateItem.GetUltimateMissionCount());

            // 도전 달성도
            if (MonoSingleton<CollectionScene>.Inst.GetUserCollectionItemInfo(_UltimateItem.GetHorseNo()) != null)
            {
                _Challenge.SetAchieveCnt(MonoSingleton<CollectionScene>.Inst.GetUserCollectionItemInfo(_UltimateItem.GetHorseNo()).nExp);
            }
            else
            {
                // A missing user card record counts as zero progress.
                _Challenge.SetAchieveCnt(0);
            }
        }

        private void SetState(State state)
        {
            GameObject goContentToOpen = null;

            // Only Challenge hides the inner frame; every other state shows it.
            if (state == State.NotOpen)
            {
                ShowInnerFrame();
                goContentToOpen = _goDescription;
            }
            else if (state == State.Challenge)
            {
                HideInnerFrame();
                goContentToOpen = _goChallenge;
            }
            else if (state == State.Ultimate)
            {
                ShowInnerFrame();
                goContentToOpen = _goBeforeReward;
            }
            else if (state == State.Complete)
            {
                ShowInnerFrame();
                goContentToOpen = _goAfterReward;

                // This per-card completion flag is shared through CollectionScene. The first time
                // Complete is shown, the animation plays from the start and the flag is set. Later
                // visits play it and jump each animation state to normalizedTime 1, so the
                // finished pose appears without a replay.
                if(MonoSingleton<CollectionScene>.Inst.m_arrCompleteState[m_nChapter, m_nIndexInChapter] == false)
                {
                    _AniAfterReward.Rewind();
                    _AniAfterReward.Play();
                    MonoSingleton<CollectionScene>.Inst.m_arrCompleteState[m_nChapter, m_nIndexInChapter] = true;
                }
                else
                {
                    _AniAfterReward.Play();
                    foreach(AnimationState anistate in _AniAfterReward)
                    {
                        anistate.normalizedTime = 1.0f;
                    }
                }
            }
            
            // An unknown state leaves goContentToOpen null, so _State and the shown content stay
            // as they were.
            if (goContentToOpen == null)
            {
                Debug.LogError("goContentToOpen is null!");
                return;
            }

            _State = state;

            // This is the same swap as ClubKAndCombiBonus.OnTabChanged: the first content is just
            // opened, a different one replaces the last, and the same one is left alone.
            if (_goLastContent == null)
            {
                goContentToOpen.SetActive(true);
                _goLastContent = goContentToOpen;
            }
            else if (goContentToOpen != _goLastContent)
            {
                _goLastContent.SetActive(false);
                goContentToOpen.SetActive(true);
                _goLastContent = goContentToOpen;
            }
        }

        private void SetUltimateCard(ChapterCard.CardData cardInfo)
        {
            // Passes the fields filled by CopyData to the card widget. The shadow is sized for the
            // maximum star count.
            _UltimateCard.SetCardImage(cardInfo.m_strSpriteName);
            _UltimateCard.SetChapter(cardInfo.m_nChapter);
            _UltimateCard.SetStar(cardInfo.nStarCount, cardInfo.nMaxStarCount);
            _UltimateCard.SetStarShadow(cardInfo.nMaxStarCount);
            _UltimateCard.SetHorseName(cardInfo.m_strHorseName);
        }

        private void ShowInnerFrame()
        {
            _SpriteInnerFrame.enabled = true;
        }

        private void HideInnerFrame()
        {
            _SpriteInnerFrame.enabled = false;
        }

        public void OnClickReserveBetting()
        {
            // The horse number is stored in CollectionScene before the reserve betting info
            // request is sent.
            MonoSingleton<CollectionScene>.Inst.SetBookingBettingHorseNo(_UltimateItem.GetHorseNo());
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ReserveBettingInfo_req();
        }

        private bool IsChallengePossible()
        {
            return (_State == State.Challenge);
        }

        private int ConvertToCardType(State state)
        {
            // Only Challenge has a card type; any other state logs an error and returns -1.
            if (state == State.Challenge)
            {
                return 2;
            }

            Debug.LogError("state is invalid!, state : " + state);
            return -1;
        }

        private void OnCarrotBtnClicked()
        {
            if (IsChallengePossible())
            {
                // Inside this branch _State is Challenge, so the popup state always becomes
                // Unique.
                ChallengePopup.State	state		= ChallengePopup.State.None;

                if(_State == State.Challenge)
                {
                    state = ChallengePopup.State.Unique;
                }

                ChallengePopup.Create();
                ChallengePopup.Inst.Reset();

                // Strictly fewer carrots than the ultimate cost opens the not-enough popup with a
                // shop callback. An equal count is enough: 30 owned against 30 needed goes to the
                // draw popup.
                if (Singleton<GlobalData>.Inst.GetMyCarrotCount() < _UltimateItem.GetUltimateCarrotCount())
                {
                    ChallengePopup.Inst.SetType(ChallengePopup.Type.NotEnoughCarrot, state);
					ChallengePopup.Inst.m_ShopBtnCallback += OnChallengePopupShopBtnClicked;
                    ChallengePopup.Inst.Show();   
                }
                else
                {
                    ChallengePopup.Inst.SetType(ChallengePopup.Type.CarrotDraw, state);					
                    ChallengePopup.Inst.SetCarrotCount(_UltimateItem.GetUltimateCarrotCount());
					// The draw popup's confirm button leads to OnChallengePopupCarrotBtnClicked.
					ChallengePopup.Inst.m_CarrotBtnCallback += OnChallengePopupCarrotBtnClicked;
                    ChallengePopup.Inst.Show();
                }
            }
        }

		void OnChallengePopupShopBtnClicked()
		{
			Global.Inst.GoToShop(SHOPTYPE.Main);
		}

        void OnChallengePopupCarrotBtnClicked()
        {
            // Sends the carrot cost with a gem amount of 0, and the gem path mirrors this with a
            // carrot amount of 0. Both need _GateGacha to have been found in Awake.
            MonoSingleton<CollectionScene>.Inst.SetChallengePacketInfo(_UltimateItem.GetHorseNo(), ConvertToCardType(_State), _UltimateItem.GetUltimateCarrotCount(), 0);
            _GateGacha.StartGacha();            
        }

        private void OnGemBtnClicked()
        {
            if (IsChallengePossible())
            {
                ChallengePopup.State	state		= ChallengePopup.State.None;

                if(_State == State.Challenge)
                {
                    state = ChallengePopup.State.Unique;
                }

                ChallengePopup.Create();
                ChallengePopup.Inst.Reset();

                // Same rule as for carrots: fewer gems than required opens the not-enough popup,
                // otherwise the gem draw popup shows with the cost.
                if (Singleton<GlobalData>.Inst.GetMyGemCount() < _UltimateItem.GetUltimateGemCount())
                {
                    ChallengePopup.Inst.SetType(ChallengePopup.Type.NotEnoughGem, state);
					ChallengePopup.Inst.m_ShopBtnCallback += OnChallengePopupShopBtnClicked;
                    ChallengePopup.Inst.Show();
                }
                else
                {
                    ChallengePopup.Inst.SetType(ChallengePopup.Type.GemDraw, state);                    
                    ChallengePopup.Inst.SetGemCount(_UltimateItem.GetUltimateGemCount());
                    ChallengePopup.Inst.m_GemBtnCallback += OnChallengePopupGemBtnClicked;
                    ChallengePopup.Inst.Show();
                }
            }
        }

        void OnChallengePopupGemBtnClicked()
        {
            MonoSingleton<CollectionScene>.Inst.SetChallengePacketInfo(_UltimateItem.GetHorseNo(), ConvertToCardType(_State), 0, _UltimateItem.GetUltimateGemCount());
            _GateGacha.StartGacha();
        }

        public void OnRewardClicked()
        {
            // The reward flag comes from the user's card record. Without a record, nothing is sent
            // and no sound plays.
            HorseRace_HorseCard itemInfo = MonoSingleton<CollectionScene>.Inst.GetUserCollectionItemInfo(_UltimateItem.GetHorseNo());

            if (itemInfo == null)
            {
                Debug.LogError("itemInfo is null!, HorseNo : " + _UltimateItem.GetHorseNo());
                return;
            }

            MonoSingleton<SoundManager>.Inst.PlayEffect(COLLECTION_EFFECT_LIST.PRESENT_BOX);
            MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ChapterReward_Req(itemInfo.nRewardFlag);
        }

        private void SetDescription(int nCardCount)
        {
            // nCardCount fills the placeholder of the localized condition text.
            _LabelDescription.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Chapter_Ultimate_Condition"), nCardCount);
        }

        /// <summary>
        /// SetState maps each value to one content object: NotOpen to the description, Challenge to
        /// the challenge panel, Ultimate to the before-reward object and Complete to the
        /// after-reward object.
        /// </summary>
        public enum State
        {
            NotOpen,
            Challenge,
            Ultimate,
            Complete,
        }
    }

    public class ChapterCard : Card
    {
        /// <summary>
        /// Filled by CollectionItem.CopyData in UltimateCardControl and read back field by field in
        /// SetUltimateCard.
        /// </summary>
        public struct CardData
        {
            public string m_strSpriteName;
            public int nStarCount;
            public int nMaxStarCount;
            public string m_strHorseName;
            public int m_nChapter;
            public bool m_bUltimate;
        }

        [SerializeField] private UISprite _SpriteStarShadow;
        [SerializeField] private UILabel _LabelChapter;

        /// <summary>
        /// Set by SetChapter only for values 1 to 6; otherwise it keeps its previous value.
        /// </summary>
        protected int _nChapter;

        public void SetChapterIndex(int chapter, int index)
        {
            // The horse name is set only if CollectionItemManager has an item at this chapter and
            // index. Otherwise the name label keeps its previous text.
            SetChapter(chapter);

            CollectionItem item = Singleton<CollectionItemManager>.Inst.GetCollectionItem(chapter, index);
            if (item != null)
            {
                SetHorseName(item.GetHorseName());
            }
        }

        public void SetChapter(int nChapter)
        {
            // The two conditions together accept 1 to 6. Any other value changes neither the label
            // nor _nChapter.
            if ((1 <= nChapter && nChapter <= 5) ||
                nChapter == 6)
            {
                _nChapter = nChapter;

                _LabelChapter.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_Common_Chapter") +
                    nChapter.ToString();
            }
        }


        public void SetStarShadow(int nCount)
        {
            // Counts outside 0 to 3 log an error and change nothing.
            if ((nCount < 0) || (nCount > 3))
            {
                Debug.LogError("nCount is invalid!, nCount : " + nCount);
                return;
            }

            if (nCount == 1)
            {
                _SpriteStarShadow.transform.localPosition = VEC3_STAR_SHADOW_COUNT_ONE_START_POSITION;
            }
            else if (nCount == 2)
            {
                _SpriteStarShadow.transform.localPosition = VEC3_STAR_SHADOW_COUNT_TWO_START_POSITION;
            }
            else if (nCount == 3)
            {
                _SpriteStarShadow.transform.localPosition = VEC3_STAR_SHADOW_COUNT_THREE_START_POSITION;
            }

			// Each star is 32 wide, so 2 stars give 64. With 0 the position is kept, the width
			// becomes 0 and the sprite is hidden.
			_SpriteStarShadow.width		= 32 * nCount;
            _SpriteStarShadow.enabled   = (nCount != 0);
        }
    }

    public class BenefitInfo : MonoBehaviour
    {
        [SerializeField] private UILabel	_LabelTitle;
        [SerializeField] private UILabel	_LabelCondition;
        [SerializeField] private UILabel	_LabelBenefit;
        [SerializeField] private Navigation	_Navigation;
        [SerializeField] private UIScrollView _ScrollView;

        /// <summary>
        /// Row 0 holds the amounts shown after $ and row 1 the amounts shown after the Yen text,
        /// with the column at grade minus 1. For example, grade 3 shows $45 or the Yen text with
        /// 5400.
        /// </summary>
        private float[,] _AccCharge = 
        { 
         //  Grade 1,  2,   3,   4,   5,     6,     7,      8,       9,        10
           {3.3f, 10f, 45f, 100f, 200f , 500f , 1000f , 3000f , 5000f , 10000f},
           {396f, 1200f, 5400f, 12000, 24000, 60000, 120000, 360000, 600000, 1200000}
       }; 
        
        private int __nCurGrade;

        /// <summary>
        /// Setting the grade refreshes the title, benefit and condition labels, resets the scroll
        /// view and the navigation, and only then stores the value. Every arrow step goes through
        /// this setter.
        /// </summary>
        private int _nCurGrade
        {
            get
            {
                return __nCurGrade;
            }
            set
            {
                _LabelTitle.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_ClubK_Benefit_Detail_Title"), value);
                // Grade 3, for example, reads the keys ending in Benefit3 and Condition3.
                _LabelBenefit.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_ClubK_Benefit_Detail_Benefit" + value.ToString());
                string strContent = MonoSingleton<Global>.Inst.GetLocalizationValue("Collection_ClubK_Benefit_Detail_Condition" + value.ToString());

                if (Singleton<GlobalData>.Inst.isCurrencyJPY())
                {
                    
                     // The value has to be 1 to 10 here, because it indexes column value minus 1
                     // of the 10-column table.
                     strContent = string.Format(strContent, MonoSingleton<Global>.Inst.GetLocalizationValue("Yen") + _AccCharge[1, value - 1]);

                }
                else
                {
                    strContent = string.Format(strContent, "$" + _AccCharge[0, value - 1]);
                }

                _LabelCondition.text = strContent;
                
                _ScrollView.ResetPosition();

                _Navigation.SetNavigation(value);
                __nCurGrade = value;
            }
        }

        public void OnLeftArrowClicked()
        {
            // Wraps within 1 to 10: left from 1 goes to 10, and right from 10 goes to 1.
            if (_nCurGrade == 1)
            {
                _nCurGrade = 10;
            }
            else
            {
                // The decrement reads through the getter and writes through the setter, so the
                // whole view is refreshed.
                _nCurGrade--;
            }
        }

        public void OnRightArrowClicked()
        {
            if (_nCurGrade == 10)
            {
                _nCurGrade = 1;
            }
            else
            {
                _nCurGrade++;
            }
        }

        public void SetGrade(int nGrade)
        {
            // Grades outside 1 to 10 log an error and keep the current view. ClubK maps grade 0 to
            // 1 before calling.
            if ((nGrade > 10) || (nGrade < 1))
            {
                Debug.LogError("nGrade is invalid!, nGrade : " + nGrade);
                return;
            }

            _nCurGrade = nGrade;
        }
    }

    public class Bonus : MonoBehaviour
    {
        [SerializeField] private UILabel _LabelContent;
        [SerializeField] private UIButton _BtnSelect;
        [SerializeField] private UILabelColor _BtnSelectText;
        [SerializeField] private UISprite _SpriteComplete;
        [SerializeField] private UISprite _SpriteSelectedBG;
        [SerializeField] private UILabel _LabelSelected;

        /// <summary>
        /// Each state sets every widget. Selectable shows an enabled button with normal text, and
        /// UnSelectable shows a disabled one with disabled text. Selected hides the button and
        /// shows the complete sprite, selected background and label, while NotSelected hides all of
        /// them.
        /// </summary>
        private CombiBonusItem.State _State
        {
            get
            {
                return __State;
            }
            set
            {
                if (value == CombiBonusItem.State.Selectable)
                {   
                    _BtnSelect.gameObject.SetActive(true);
                    _BtnSelect.isEnabled = true;

                    _BtnSelectText.gameObject.SetActive(true);
                    _BtnSelectText.state = UILabelColor.State.Normal;

                    _SpriteComplete.enabled = false;
                    _SpriteSelectedBG.enabled = false;
                    _LabelSelected.enabled = false;
                }
                else if (value == CombiBonusItem.State.UnSelectable)
                {
                    _BtnSelect.gameObject.SetActive(true);
                    _BtnSelect.isEnabled = false;

                    _BtnSelectText.gameObject.SetActive(true);
                    _BtnSelectText.state = UILabelColor.State.Disabled;

                    _SpriteComplete.enabled = false;
                    _SpriteSelectedBG.enabled = false;
                    _LabelSelected.enabled = false;
                }
                else if (value == CombiBonusItem.State.Selected)
                {
                    _BtnSelect.gameObject.SetActive(false);
                    _BtnSelectText.gameObject.SetActive(false);

                    _SpriteComplete.enabled = true;
                    _SpriteSelectedBG.enabled = true;
                    _LabelSelected.enabled = true;
                }
                else if (value == CombiBonusItem.State.NotSelected)
                {
                    _BtnSelect.gameObject.SetActive(false);
                    _BtnSelectText.gameObject.SetActive(false);

                    _SpriteComplete.enabled = false;
                    _SpriteSelectedBG.enabled = false;
                    _LabelSelected.enabled = false;
                }
            }
        }

        private CombiBonusItem.State __State;

        /// <summary>
        /// The public entry for changing the widgets; the _State setter does the work.
        /// </summary>
        public void SetState(CombiBonusItem.State state)
        {
            _State = state;
        }

        public void SetBonusContent(string strText)
        {
            _LabelContent.text = strText;
        }
    }
}
