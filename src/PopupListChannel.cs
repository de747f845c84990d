/*
 * Opens and closes the channel drop-down and sizes its outline widget. Opening selects the outline
 * so that OutLineChannel's OnSelect(false) can close the list on a click elsewhere.
 */
using UnityEngine;

public class PopupListChannel : MonoBehaviour
{
	private const int ITEM_HEIGHT = 62;

	public GameObject _dropDownListChannel = null;
	public UIWidget _widgetOutlineChannel = null;
	
	// 채널 리스트 오픈
	public void OnClickBtnChannel()
	{
		bool bShow = !_dropDownListChannel.activeSelf;
		ShowDropDownListChannel(bShow);
		
		if(bShow == true)
		{
			UICamera.selectedObject = _widgetOutlineChannel.gameObject;
		}
	}
	
	public void ShowDropDownListChannel(bool bShow)
	{
		// With no category list loaded, the call does nothing in either direction.
		if (Singleton<GlobalData>.Inst._listChatChannelCategoryInfo != null)
        {
            _dropDownListChannel.SetActive(bShow);
        }
	}
	
	public void SetOutLineHeight(int nItemCount)
	{
		// The outline is 62 pixels per item, so four items give 248.
		_widgetOutlineChannel.height = ITEM_HEIGHT*nItemCount;
	}
}
