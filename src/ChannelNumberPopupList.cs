/*
 * Hides _spriteSelect at start, shows it in OnClickButtonSelect and hides it again in
 * OnSelectPopupList.
 */
using UnityEngine;

public class ChannelNumberPopupList : MonoBehaviour {
	
	public GameObject _spriteSelect;
	
	// Use this for initialization
	void Start () {
		_spriteSelect.SetActive( false );
	}
	
	void OnClickButtonSelect () {
	
		_spriteSelect.SetActive( true );
	}
	
	void OnSelectPopupList()
	{
		_spriteSelect.SetActive( false );
	}
}
