/*
 * Hides the popup menu when it loses selection, unless a ray from _uiCamera through the mouse
 * position hits this object's own collider within the far clip plane. A click on the menu
 * background therefore keeps the menu open.
 */
using UnityEngine;

public class PopupMenu : MonoBehaviour {
	
    public Camera 		_uiCamera;
	public UIImageButton _btnOneToOneChat;
	public GameObject 	_popupMenuBG;
	
	public GameObject 	_popupMenuBG_Admin;
	public GameObject 	_btnBanish_Admin;
	
	public void OnSelect( bool isSelected )
	{
		if(isSelected == false)
		{
			Camera currentCamera = _uiCamera;
			
			RaycastHit hitInfo = new RaycastHit();
			Ray ray = currentCamera.ScreenPointToRay(Input.mousePosition);
			
			// PopupMenu BackGround는 Colider가 있는데, 해당 BackGround를 클릭했는지 채크합니다.
			if( this.gameObject.GetComponent<Collider>().Raycast( ray, out hitInfo, currentCamera.farClipPlane ) == false )
			{
				// 클릭하지 않았으면, 비활성 시킵니다.
				gameObject.SetActive( false );
			}
		}
	}
}
