// Part of the replacement for the NGUI toolkit: the AnimationOrTween trigger kinds (the other AnimationOrTween enums live in src).
namespace AnimationOrTween
{
	/// <summary>What makes a UIPlayTween play.</summary>
	public enum Trigger
	{
		OnClick,
		OnPress,
		OnRelease,
	}
}
