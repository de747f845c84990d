/*
 * Swaps the list item's arrow sprite to "close" when the tween target's vertical scale is above
 * half, otherwise to "open".
 */
using UnityEngine;

public class BettingHowToListItem : MonoBehaviour 
{
    [SerializeField]
    private UIPlayTween _playTween;

    [SerializeField]
    private UISprite _spriteArrow;

    public void OnClickTween()
    {
        if (_playTween.tweenTarget.transform.localScale.y > 0.5f)
        {
            _spriteArrow.spriteName = "btn_arrow_close";
        }
        else
        {
            _spriteArrow.spriteName = "btn_arrow_open";
        }
    }
}
