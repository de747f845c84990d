/*
 * Base tab button that swaps between a normal and a selected pair of sprite and label. Subclasses
 * add badges, and CollectionTab assigns each button's type and state.
 */
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// chapter1 ~ 4 | comingSoon | help
    /// </summary>
    public class TabButton : MonoBehaviour
    {
        [SerializeField]
        private UISprite _spriteNormal;
        [SerializeField]
        private UILabel _labelNormal;

        [SerializeField]
        private UISprite _spriteSelected;
        [SerializeField]
        private UILabel _labelSelected;

        /// <summary>
        /// CollectionTab.InitButtons sets this in code rather than in the Inspector.
        /// </summary>
        [HideInInspector]
        public ButtonType m_ButtonType;

        public enum ButtonType
        {
            Chapter1,
            Chapter2,
            Chapter3,
            Chapter4,
            Chapter5,
            ComingSoon,
            Help,
            ClubK,
            Gallery
        }

        public enum State
        {
            Normal,
            Selected,
        }

        State __state;
        /// <summary>
        /// This property is non-virtual. ChapterButton hides it with new, so calls made through a
        /// TabButton reference never reach the subclass setter.
        /// </summary>
        public State m_state
        {            
            get { return __state; }
            set 
            { 
                __state = value;

                SetSprite(value);
                SetLabel(value);
            }
        }

        /// <summary>
        /// Both sprites are turned off first, so exactly one remains enabled for either state
        /// value.
        /// </summary>
        private void SetSprite(State state)
        {
            _spriteNormal.enabled = false;
            _spriteSelected.enabled = false;

            if (state == State.Normal)
            {
                _spriteNormal.enabled = true;
            }
            else if (state == State.Selected)
            {
                _spriteSelected.enabled = true;
            }
        }

        /// <summary>
        /// Follows the same pattern as SetSprite, applied to the labels.
        /// </summary>
        private void SetLabel(State state)
        {
            _labelNormal.enabled = false;
            _labelSelected.enabled = false;

            if (state == State.Normal)
            {
                _labelNormal.enabled = true;
            }
            else if (state == State.Selected)
            {
                _labelSelected.enabled = true;
            }
        }
    }
}
