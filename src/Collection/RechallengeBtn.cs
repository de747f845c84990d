/*
 * Shows the rechallenge cost as a carrot or gem icon next to a plain number.
 */
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// 탈출, 재도전 버튼
    /// </summary>
    public class RechallengeBtn : MonoBehaviour
    {
        public enum Icon
        {
            Carrot,
            Gem,
        }
        [SerializeField]
        private UISprite _SpriteIcon;
        [SerializeField]
        private UILabel _LabelCount;

        public void SetIcon(Icon icon)
        {
            if (icon == Icon.Carrot)
            {
                _SpriteIcon.spriteName = "icon_carrot";
            }
            else if (icon == Icon.Gem)
            {
                _SpriteIcon.spriteName = "icon_gem";
            }
            // Resizes the sprite to the new icon's native size, because the two icons may differ
            // in size.
            _SpriteIcon.MakePixelPerfect();
        }

        public void SetCount(long llCount)
        {
            // Prints the count without a thousands separator, unlike the reward label.
            _LabelCount.text = llCount.ToString();
        }
    }
}
