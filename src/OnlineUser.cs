/*
 * Hides the enter button every time this object is enabled.
 */
using UnityEngine;

public class OnlineUser : MonoBehaviour {
	
	public GameObject _btnEnter;
	public GameObject _onlineUserMyItem;
	
	void OnEnable()
	{
		_btnEnter.SetActive( false );
	}
}
