/*
 * On tooltip events, shows the text for nBtnType at _pos, or hides the tooltip by passing null.
 */
using UnityEngine;

public class TopBtnCtrl : MonoBehaviour
{
	public int nBtnType;
	public Vector3 _pos = Vector3.zero;

	void OnTooltip(bool show)
	{
		if (show)
		{
			TopBtnTooltip.ShowText(Defines.strTopBtnToolTipText[nBtnType], _pos);
		}
		else
		{
			TopBtnTooltip.ShowText(null, Vector3.zero);
		}
	}
}
