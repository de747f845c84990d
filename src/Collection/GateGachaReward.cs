/*
 * Displays one gate reward. It shows an icon chosen by reward type and an optional formatted
 * count, and it plays named animation clips for its effects.
 */
using UnityEngine;

namespace Collection
{
    /// <summary>
    /// gate 안에 들어있는 보상에 사용됨
    /// </summary>
    public class GateGachaReward : MonoBehaviour
    {
        public enum Effect
        {
            Flickering,         // 깜박이는 이펙트
            ShowRewardGold,     // 보상을 표시하는 이펙트
        }

        [SerializeField]
        private Animation _Animation;

        [SerializeField]
        private UIWidget _Widget;

        [SerializeField]
        private UISprite _SpriteIcon;

        [SerializeField]
        private UILabel _LabelCount;

        /// <summary>
        /// When bShowCount is false, the label is hidden and its text is left unchanged.
        /// </summary>
        public void SetReward(GateGacha.GachaReward reward, long llCount = 0, bool bShowCount = false)
        {
            SetIcon(reward);
            _LabelCount.enabled = bShowCount;
            if (bShowCount)
            {
                SetCount(llCount);
            }
        }

        private void SetIcon(GateGacha.GachaReward reward)
        {
            // 표시될 아이콘 결정
            if (reward == GateGacha.GachaReward.Money)
            {
                // Gold has the same value as Money, so Gold also gets this icon.
                _SpriteIcon.spriteName = "icon_gold_big";
            }
            else if (reward == GateGacha.GachaReward.HorseCard)
            {
                _SpriteIcon.spriteName = "skin_card_back_basic02";
            }
        }

        private void SetCount(long llCount)
        {
            // Groups thousands, so 1234567 becomes 1,234,567 under a culture that uses commas, and
            // 0 still prints as 0.
            _LabelCount.text = llCount.ToString("#,##0");
        }

        public void Show()
        {
            // Alpha is set back to fully opaque every time the reward is shown.
            _Widget.alpha = 1.0f;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public Animation PlayEffect(Effect effect)
        {         
            // Clip names must match the enum names exactly. Stopping and rewinding first restarts
            // the clip from its first frame, and the Animation is returned so callers can watch
            // for it to finish.
            string name = effect.ToString();
            _Animation.Stop();
            _Animation.Rewind(name);
            _Animation.Play(name);
            return _Animation;
        }
    }
}
