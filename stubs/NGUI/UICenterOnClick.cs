// Part of the replacement for the NGUI toolkit: UICenterOnClick, which a scroll view's item carries so that a click centers the view on it.
using UnityEngine;

public class UICenterOnClick : MonoBehaviour
{
	void OnClick()
	{
		UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
		if (center != null) center.CenterOn(transform);
	}
}
