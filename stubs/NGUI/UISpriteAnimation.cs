// Part of the replacement for the NGUI toolkit: UISpriteAnimation, a sprite flip-book (atlases hold no frames here, so there is nothing to flip through).
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	/// <summary>Goes back to the first frame (the sprite keeps the one it shows).</summary>
	public void ResetToBeginning()
	{
	}
}
