/*
 * Owns the tab strip of the collection scene. It assigns button types, locks chapter buttons above
 * the player's challenge chapter, keeps one button selected and reports each selection to
 * CollectionScene. Awake builds the buttons and picks the starting tab. Start refreshes the lock
 * and NEW flags and subscribes that refresh to collection-info updates, and OnDestroy removes the
 * subscription. Clicks arrive through OnClicked, which drops locked chapters before the selection
 * setter swaps the visual states.
 */
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// 콜렉션 씬의 탭 전체를 다룸
    /// </summary>
    public class CollectionTab : MonoBehaviour
    {
        #region Public Variables

        /// <summary>
        /// This is a PlayerPrefs key. A stored value of 0, or no value at all, means the
        /// new-chapter badge may still be shown; 1 means it has been marked as shown.
        /// </summary>
        public const string PREF_SHOW_NEW = "TabButton.New";

        #endregion

        #region Inspector Variables

        [SerializeField]
        private ChapterButton[] _arrChapterBtn;
        [SerializeField]
        private TabButton _comingSoonBtn;
        [SerializeField]
        private TabButton _helpBtn;
        [SerializeField]
        private TabButton _ClubKBtn;
        [SerializeField]
        private GalleryButton _GalleryBtn;

        #endregion

        #region Private Variables

        /// <summary>
        /// This backing field holds the current selection and stays null until Awake picks the
        /// first tab.
        /// </summary>
        TabButton __curSelectedBtn;

        #endregion

        #region Getter & Setter

        /// <summary>
        /// Setting this deselects the previous button, selects the new one and notifies
        /// CollectionScene, even when the same button is set again. ChapterButton instances are
        /// cast first because their m_state hides the base property with new, and only the cast
        /// call moves the NEW badge.
        /// </summary>
        private TabButton _curSelectedBtn
        {
            get
            {
                return __curSelectedBtn;
            }
            set
            {
                if (__curSelectedBtn == null)
                {
                    // This relies on Unity's object-to-bool conversion, which is true only when
                    // value is a live ChapterButton.
                    if (value as ChapterButton)
                    {
                        ((ChapterButton)value).m_state = TabButton.State.Selected;
                    }
                    else
                    {
                        value.m_state = TabButton.State.Selected;
                    }
                }
                else
                {
                    if (__curSelectedBtn as ChapterButton)
                    {
                        ((ChapterButton)__curSelectedBtn).m_state = TabButton.State.Normal;
                    }
                    else
                    {
                        __curSelectedBtn.m_state = TabButton.State.Normal;
                    }

                    if (value as ChapterButton)
                    {
                        ((ChapterButton)value).m_state = TabButton.State.Selected;
                    }
                    else
                    {
                        value.m_state = TabButton.State.Selected;
                    }
                }

                __curSelectedBtn = value;
                // CollectionScene is told on every assignment, including the first one made in
                // Awake.
                MonoSingleton<CollectionScene>.Inst.OnCollectionTabClicked(value);
            }
        }

        #endregion

        #region Override Methods

        void Awake()
        {
            // All buttons are reset to Normal first, so the selection made below is the only
            // Selected tab.
            InitButtons();

            // collection 정보를 받았고 최대 챕터가 0개 이상일 경우
            if (MonoSingleton<CollectionScene>.Inst.IsReceiveUserCollectionInfo() &&
                MonoSingleton<CollectionScene>.Inst.GetChallengeChapter() > 0)
            {
                // The challenge chapter is clamped to the five chapter buttons. For example, 7
                // selects index 4, and 3 selects index 2.
                if (MonoSingleton<CollectionScene>.Inst.GetChallengeChapter() > 5)
                {
                    _curSelectedBtn = _arrChapterBtn[5 - 1];
                    return;
                }
                _curSelectedBtn = _arrChapterBtn[MonoSingleton<CollectionScene>.Inst.GetChallengeChapter() - 1];
            }
                // collection 정보를 받지 못하였을 경우
            else
            {
                // This branch also runs when collection info has arrived but the challenge chapter
                // is 0.
                _curSelectedBtn = _comingSoonBtn;
            }
        }

        void Start()
        {
            if (MonoSingleton<Global>.Inst.IsLogined())
            {
                // The subscription is made only when the player is logged in, but UpdateTab still
                // runs once below either way.
                MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateTab);
            }

            UpdateTab();
        }

        /// <summary>
        /// 첫번째 챕터 버튼을 선택함
        /// </summary>
        public void OnTutorialClickChapter1()
        {
            // This selects the first chapter directly and skips the lock check that OnClicked
            // applies.
            _curSelectedBtn = _arrChapterBtn[0];
        }

        #endregion

        #region Public Methods

        void OnDestroy()
        {

            // Checks that a Global instance exists before unsubscribing.
            if (MonoSingleton<Global>.GetInstance())
            {
                MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.UserCollectionInfo, UpdateTab);
            }

        }
        #endregion

        #region Private Methods

        private void InitButtons()
        {
            // The code below indexes the first five chapter buttons directly, so fewer than five
            // buttons aborts the setup.
            if (_arrChapterBtn.Length < 5)
            {
                Debug.LogError("m_ArrChapterBtn.Length is smaller than 4!, m_ArrChapterBtn.Length : " + _arrChapterBtn.Length);
                return;
            }

            // 버튼 타입 초기화
            _arrChapterBtn[0].m_ButtonType = TabButton.ButtonType.Chapter1;
            _arrChapterBtn[1].m_ButtonType = TabButton.ButtonType.Chapter2;
            _arrChapterBtn[2].m_ButtonType = TabButton.ButtonType.Chapter3;
            _arrChapterBtn[3].m_ButtonType = TabButton.ButtonType.Chapter4;
            _arrChapterBtn[4].m_ButtonType = TabButton.ButtonType.Chapter5;
            _comingSoonBtn.m_ButtonType = TabButton.ButtonType.ComingSoon;
            _helpBtn.m_ButtonType = TabButton.ButtonType.Help;
            _ClubKBtn.m_ButtonType = TabButton.ButtonType.ClubK;
            _GalleryBtn.m_ButtonType = TabButton.ButtonType.Gallery;

            // 버튼 상태 초기화
            foreach (ChapterButton btn in _arrChapterBtn)
            {
                btn.m_state = TabButton.State.Normal;
                btn.m_bNewChapter = false;
            }
            _comingSoonBtn.m_state = TabButton.State.Normal;
            _helpBtn.m_state = TabButton.State.Normal;
            _ClubKBtn.m_state = TabButton.State.Normal;
            _GalleryBtn.m_state = TabButton.State.Normal;

            // The fifth chapter button shows its new-chapter badge until NewIconSetShown(true)
            // stores 1 under PREF_SHOW_NEW.
            if (NewIconCanShow())
            {
                _arrChapterBtn[5 - 1].m_bNewChapter = true;
            }
        }

        public bool NewIconCanShow()
        {
            // A missing key reads as 0, so a fresh install shows the badge.
            int nShow = PlayerPrefs.GetInt(PREF_SHOW_NEW, 0);
            if (nShow == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 보이기를 시도할 때 사용. 진짜 보여 지는지는 NewIconCanShow()로 판단
        /// </summary>
        /// <param name="shown"></param>
        public void NewIconSetShown(bool shown)
        {
            PlayerPrefs.SetInt(PREF_SHOW_NEW, (shown) ? (1) : (0));
        }

        /// <summary>
        /// 챕터 버튼을 갱신
        /// </summary>
        private void UpdateTab()
        {
            UpdateChapterButtons();
            UpdateGalleryButton();
        }

        /// <summary>
        /// The gallery NEW badge follows HasNewHiddenCard only when the player's ClubK index is at
        /// least 9. Below that, the badge is always cleared.
        /// </summary>
        public void UpdateGalleryButton()
        {
            if (Singleton<GlobalData>.Inst.GetMyClubKIndex() >= 9)
            {
                if (MonoSingleton<CollectionScene>.Inst.HasNewHiddenCard())
                    _GalleryBtn.m_bNew = true;
                else
                    _GalleryBtn.m_bNew = false;
            }
            else
            {
                _GalleryBtn.m_bNew = false;
            }
        }

        private void UpdateChapterButtons()
        {
            // 새로 추가된 챕터의 아이콘이 표시되도록 설정
            for (int i = 0; i < _arrChapterBtn.Length; i++)
            {
                // Chapter numbers are 1-based, so button i asks about chapter i + 1.
                _arrChapterBtn[i].m_bNew = MonoSingleton<CollectionScene>.Inst.IsChapterNew(i + 1);
            }

            // collection 정보를 받지 못하면, 모든 챕터 버튼을 비활성화함
            if (!MonoSingleton<CollectionScene>.Inst.IsReceiveUserCollectionInfo())
            {
                // Without collection info, every chapter is locked, which also disables each
                // button's collider.
                foreach (ChapterButton btn in _arrChapterBtn)
                {
                    btn.m_bLocked = true;
                }
            }
            // 맥스 챕터에 따라 챕터 버튼 배치 변경
            else
            {
                for (int i = 0; i < _arrChapterBtn.Length; i++)
                {
                    // Chapters above the challenge chapter are locked. With challenge chapter 3
                    // and five buttons, buttons 1 to 3 unlock and buttons 4 and 5 lock.
                    if (i + 1 > MonoSingleton<CollectionScene>.Inst.GetChallengeChapter())
                    {
                        _arrChapterBtn[i].m_bLocked = true;
                    }
                    else
                    {
                        _arrChapterBtn[i].m_bLocked = false;
                    }
                }
            }
        }

        #endregion

        #region Public Methods

        public void OnClicked(TabButton tabBtn)
        {
            if (tabBtn == null)
            {
                Debug.LogError("tabBtn is null");
                return;
            }

            ChapterButton chapter = tabBtn as ChapterButton;
            if (chapter != null)
            {
                // A click on a locked chapter is ignored and leaves the current selection
                // unchanged. Tabs that are not chapters are always selected.
                if (!chapter.m_bLocked)
                {
                    _curSelectedBtn = chapter;
                }
            }
            else
            {
                _curSelectedBtn = tabBtn;
            }
        }

        /// <summary>
        /// 콤비 보너스 탭을 클릭하면 호출됨
        /// </summary>
        public void OnClubKCombiBonusTabClicked()
        {      
            // This goes through OnClicked, so the ClubK tab is selected and CollectionScene is
            // notified just as for a direct click.
            OnClicked(_ClubKBtn);
        }

        #endregion
    }
}
