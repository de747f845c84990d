using UnityEngine;

/// <summary>
/// simulator의 초기에 화면전환시 fade-in, fade-out 되는 효과
/// </summary>
public class SimCommonUIFade : MonoBehaviour
{
	/// <summary>
	/// reference of uiSprite of SimCommonUIFade
	/// </summary>
	private UISprite uiSprite;

	/// <summary>
	/// reference of tweenAlpha of SimCommonUIFade
	/// </summary>
	private TweenAlpha tweenAlpha;

	/// <summary>
	/// Getting uiSprite
	/// </summary>
	UISprite UISprite {
		get {
			if ( uiSprite == null ) {
				uiSprite = GetComponent<UISprite>();
			}
			return uiSprite;
		}
	}

	/// <summary>
	/// Getting tweenAlpha
	/// </summary>
	TweenAlpha TweenAlpha {
		get {
			if ( tweenAlpha == null ) {
				tweenAlpha = GetComponent<TweenAlpha>();
			}
			return tweenAlpha;
		}
	}

	private void Awake() {

	}

	/// <summary>
	/// fadeout
	/// </summary>
	/// <param name="time">Time.</param>
	public void FadeOut( float time ) {
		if ( UISprite == null ) {
			return;
		}
		if ( TweenAlpha == null ) {
			return;
		}

		// The object is activated before the tween runs, so a hidden fade still plays.
		gameObject.SetActive( true );

		TweenAlpha.from = 0f;
		TweenAlpha.to = 1f;
		// Writes the field directly; the TweenAlpha getter above has already filled it in.
		tweenAlpha.delay = 0f;
		TweenAlpha.duration = time;
		// Resetting first restarts the tween from its from value even if it is mid-play.
		TweenAlpha.ResetToBeginning();
		TweenAlpha.PlayForward();
	}

	/// <summary>
	/// FadeIn, gameObject is activated
	/// </summary>
	/// <param name="time">Time.</param>
	public void FadeIn( float time ) {
		if ( UISprite == null ) {
			return;
		}
		if ( TweenAlpha == null ) {
			return;
		}

		gameObject.SetActive( true );

		TweenAlpha.from = 1f;
		TweenAlpha.to = 0f;
		tweenAlpha.delay = 0f;
		TweenAlpha.duration = time;
		TweenAlpha.ResetToBeginning();
		TweenAlpha.PlayForward();
	}

	/// <summary>
	/// FadeIn with Delay, gameObject is activated
	/// From value is 1, To Value is 0
	/// </summary>
	/// <param name="delay">Delay.</param>
	/// <param name="time">Time.</param>
	public void FadeIn( float delay, float time ) {
		if ( UISprite == null ) {
			return;
		}
		if ( TweenAlpha == null ) {
			return;
		}
	
		gameObject.SetActive( true );
		
		TweenAlpha.from = 1f;
		TweenAlpha.to = 0f;
		tweenAlpha.delay = delay;
		TweenAlpha.duration = time;
		TweenAlpha.ResetToBeginning();
		TweenAlpha.PlayForward();
	}
}
