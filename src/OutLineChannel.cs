/*
 * Keeps the channel drop-down open only while the pointer stays over this outline or the channel
 * button when NGUI selection leaves it. PopupListChannel selects this outline when it opens the
 * list, and Update pulls selection back here whenever a popup list item takes it, so
 * OnSelect(false) still fires once focus moves elsewhere.
 */
using UnityEngine;

public class OutLineChannel : MonoBehaviour
{
    public PopupListChannel _popupListChannel = null;
	public GameObject _goBtnChannel = null;

    // 리스트박스 활성화 상태에서 바깥 클릭시 리스트를 비활성화시킴
    void OnSelect(bool isSelected)
    {
        if (!isSelected)
        {
            GameObject goUICamera = GameObject.FindGameObjectWithTag("UICamera");
            if (goUICamera != null)
            {
                Camera uiCam = goUICamera.GetComponent<Camera>();
                RaycastHit hit = new RaycastHit();
                Ray ray = uiCam.ScreenPointToRay(Input.mousePosition);

				// DropDownListChannel나 버튼이 클릭될때
				if(gameObject.GetComponent<Collider>().Raycast(ray, out hit, uiCam.farClipPlane))
                {
                }
                else if (_goBtnChannel.GetComponent<Collider>().Raycast(ray, out hit, uiCam.farClipPlane))
                {
                }
                else
                {
					//DropDownListChannel 강제로 끔.
                    _popupListChannel.ShowDropDownListChannel(false);
                }
            }
            else
            {
				//DropDownListChannel 강제로 끔.
                _popupListChannel.ShowDropDownListChannel(false);
            }
        }
    }
	
	// 채팅창에서 입력할때 드랍다운리스트가 계속 선택상태여서 강제로 빼냄.
	void Update()
	{
		if(UICamera.selectedObject != null)
        {
			if(UICamera.selectedObject.name.IndexOf("itemPopupList") != -1)
            {
				UICamera.selectedObject = this.gameObject;
			}
		}
	}
}
