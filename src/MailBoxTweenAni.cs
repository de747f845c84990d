/*
 * Stretches a background sprite from this object's y scale while it changes, for example during a
 * tween.
 */
using UnityEngine;

public class MailBoxTweenAni : MonoBehaviour
{
	public UISprite _spriteItemBG;

	public float _fAniHeightStart;

	public float _fAniHeightEnd;

	private float _fCurValue;

	private void Start()
	{
		_fCurValue = 1f;
	}

	private void Update()
	{
		float y =gameObject.transform.localScale.y;
		if (!_fCurValue.Equals(y))
		{
			// Only scales strictly between 0 and 1 are applied: height = start + (end - start) /
			// y, so start 100, end 200 and y 0.5 give 300.
			if (y <= 0f || y >= 1f)
			{
				return;
			}
			_fCurValue = y;
			if (_fCurValue.Equals(0f))
			{
				_spriteItemBG.height = (int)_fAniHeightStart;
			}
			else
			{
				_spriteItemBG.height = (int)(_fAniHeightStart + (_fAniHeightEnd - _fAniHeightStart) / _fCurValue);
			}
		}
	}
}
