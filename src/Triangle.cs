/*
 * Shows one tutorial direction cue at a time by enabling the GameObject of one of five Animation
 * components and disabling the other four.
 */
using UnityEngine;

public class Triangle : MonoBehaviour {

	/// <summary>
	/// Each field holds one cue; ShowAnimation toggles their GameObjects, not the Animation
	/// components themselves.
	/// </summary>
	[SerializeField] private Animation _aniTutorialLeft;
	[SerializeField] private Animation _aniTutorialRight;
	[SerializeField] private Animation _aniTutorialTop;
	[SerializeField] private Animation _aniTutorialBottom;
	[SerializeField] private Animation _aniTutorialGo;

	/// <summary>
	/// Activation alone decides what is visible; this method does not call Play on any Animation.
	/// </summary>
	public void ShowAnimation(ARROWDIRECTION_TYPE arrowDirection)
	{
		// For LEFT only the left cue stays active; each branch below follows the same pattern of
		// one on and four off.
		if(arrowDirection == ARROWDIRECTION_TYPE.LEFT)
		{	
			_aniTutorialLeft.gameObject.SetActive(true);
			_aniTutorialRight.gameObject.SetActive(false);
			_aniTutorialTop.gameObject.SetActive(false);
			_aniTutorialBottom.gameObject.SetActive(false);
			_aniTutorialGo.gameObject.SetActive(false);
		}
		else if(arrowDirection == ARROWDIRECTION_TYPE.RIGHT)
		{
			_aniTutorialLeft.gameObject.SetActive(false);
			_aniTutorialRight.gameObject.SetActive(true);
			_aniTutorialTop.gameObject.SetActive(false);
			_aniTutorialBottom.gameObject.SetActive(false);
			_aniTutorialGo.gameObject.SetActive(false);
		}
		else if(arrowDirection == ARROWDIRECTION_TYPE.TOP)
		{
			_aniTutorialLeft.gameObject.SetActive(false);
			_aniTutorialRight.gameObject.SetActive(false);
			_aniTutorialTop.gameObject.SetActive(true);
			_aniTutorialBottom.gameObject.SetActive(false);
			_aniTutorialGo.gameObject.SetActive(false);
		}
		else if(arrowDirection == ARROWDIRECTION_TYPE.BOTTOM)
		{
			_aniTutorialLeft.gameObject.SetActive(false);
			_aniTutorialRight.gameObject.SetActive(false);
			_aniTutorialTop.gameObject.SetActive(false);
			_aniTutorialBottom.gameObject.SetActive(true);
			_aniTutorialGo.gameObject.SetActive(false);
		}
		else if(arrowDirection == ARROWDIRECTION_TYPE.Go)
		{
			_aniTutorialLeft.gameObject.SetActive(false);
			_aniTutorialRight.gameObject.SetActive(false);
			_aniTutorialTop.gameObject.SetActive(false);
			_aniTutorialBottom.gameObject.SetActive(false);
			_aniTutorialGo.gameObject.SetActive(true);
		}
	}
}
