/*
 * Turns a tutorial indicator sprite toward one of four directions by playing the matching
 * animation and setting the sprite's flip and rotation.
 */
using UnityEngine;

public class RookieIndicator : MonoBehaviour
{
	[SerializeField]
	private UISprite spIndicator;

	[SerializeField]
	private Animation aniIndicator;

	public void SetDirect(ENUM_INDICATOR_DIRECTION eDirect)
	{
		// Scale and rotation are reset first so that a 90-degree turn from an earlier call does
		// not carry over. A direction matching no branch leaves only this reset applied.
		this.spIndicator.transform.localScale = Vector3.one;
		this.spIndicator.transform.localRotation = Quaternion.identity;
		if (eDirect == ENUM_INDICATOR_DIRECTION.DIRECTION_TOP)
		{
			this.aniIndicator.Play("TutoTriangleTop");
			this.spIndicator.flip = UIBasicSprite.Flip.Vertically;
		}
		else if (eDirect == ENUM_INDICATOR_DIRECTION.DIRECTION_BOTTOM)
		{
			this.aniIndicator.Play("TutoTriangleBottom");
			this.spIndicator.flip = UIBasicSprite.Flip.Nothing;
		}
		else if (eDirect == ENUM_INDICATOR_DIRECTION.DIRECTION_LEFT)
		{
			this.aniIndicator.Play("TutoTriangleLeft");
			this.spIndicator.flip = UIBasicSprite.Flip.Vertically;
			// Left and right reuse the top and bottom setup turned 90 degrees, and the vertical
			// flip tells each pair apart.
			this.spIndicator.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
		else if (eDirect == ENUM_INDICATOR_DIRECTION.DIRECTION_RIGHT)
		{
			this.aniIndicator.Play("TutoTriangleRight");
			this.spIndicator.flip = UIBasicSprite.Flip.Nothing;
			this.spIndicator.transform.localRotation = Quaternion.Euler(0f, 0f, 90f);
		}
	}
}
