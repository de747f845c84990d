/*
 * On hover, moves the shared highlight onto this button and shows or hides it.
 */
using UnityEngine;

public class TitleSortButtonCtrl : MonoBehaviour 
{
	public GameObject _goBtnOver;
	
	void OnHover(bool isOver)
	{
		_goBtnOver.transform.localPosition = transform.localPosition;
		_goBtnOver.SetActive(isOver);
	}
}
