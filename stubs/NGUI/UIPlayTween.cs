// Part of the replacement for the NGUI toolkit: UIPlayTween, which plays the tweens of a target object when its own object is clicked.
using UnityEngine;
using AnimationOrTween;

public class UIPlayTween : MonoBehaviour
{
	/// <summary>The object whose tweens play (this object when not set).</summary>
	public GameObject tweenTarget;

	/// <summary>What makes the tweens play.</summary>
	public Trigger trigger = Trigger.OnClick;

	/// <summary>Plays every tween on the target forward or in reverse.</summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		foreach (UITweener tw in go.GetComponents<UITweener>())
			tw.Play(forward);
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Play(true);
	}

	void OnPress(bool pressed)
	{
		if (!enabled) return;
		if (trigger == Trigger.OnPress && pressed) Play(true);
		else if (trigger == Trigger.OnRelease && !pressed) Play(true);
	}
}
