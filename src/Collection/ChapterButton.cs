/*
 * Extends the tab button with a lock overlay, a NEW badge and a new-chapter badge. Each badge has
 * a backing field whose setter also switches the matching sprite, and the NEW badge is moved
 * whenever the selection state changes.
 */
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// 챕터 버튼
    /// </summary>
    public class ChapterButton : TabButton
    {
        [SerializeField]
        private UISprite _SpriteLock; // 현재 버튼 위에 lock 이미지가 표시됨        
        [SerializeField]
        private UISprite _SpriteNew;
        [SerializeField]
        private UISprite _SpriteChapterNew;
        private bool __bLocked;
        private bool __bNew;
        private bool __bNewChapter;
        /// <summary>
        /// These are the local positions of the NEW badge for the normal and the selected tab art.
        /// The badge shifts 5 units right while the tab is selected.
        /// </summary>
        private readonly Vector3 POS_NORMAL_NEW = new Vector3(55.0f, -2.0f, 0.0f);
        private readonly Vector3 POS_SELECTED_NEW = new Vector3(60.0f, -2.0f, 0.0f);

        /// <summary>
        /// 챕터 버튼이 선택되어선 안될 상황(챕터 열 돈이 없는 경우, 서버에게 요청을 보내지 못한 경우)일 경우 참
        /// </summary>
        public bool m_bLocked
        {
            set
            {
                __bLocked = value;
                _SpriteLock.enabled = value;
                // With the collider off, the button receives no clicks at all while it is locked.
                GetComponent<Collider>().enabled = !value;
            }
            get
            {
                return __bLocked;
            }
        }

        /// <summary>
        /// 챕터 new image 가 표시되어야 할 상황일 경우 참
        /// </summary>
        public bool m_bNew
        {
            set
            {
                __bNew = value;
                _SpriteNew.enabled = value;
            }
            get
            {
                return __bNew;
            }
        }

        /// <summary>
        /// This hides the base property instead of overriding it, so the setter runs only when it
        /// is called through a ChapterButton reference. CollectionTab casts to ChapterButton for
        /// that reason.
        /// </summary>
        new public State m_state
        {
            set
            {
                base.m_state = value;

                // The badge moves only while m_bNew is true, so a badge turned on later keeps
                // whatever position it had last.
                if (m_bNew)
                {
                    if (value == State.Selected)
                    {
                        _SpriteNew.transform.localPosition = POS_SELECTED_NEW;
                    }
                    else if (value == State.Normal)
                    {
                        _SpriteNew.transform.localPosition = POS_NORMAL_NEW;
                    }
                }
            }
        }

        public bool m_bNewChapter
        {
            set
            {
                __bNewChapter = value;
                _SpriteChapterNew.enabled = value;
            }
            get
            {
                return __bNewChapter;
            }
        }
    }
}
