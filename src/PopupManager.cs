/*
 * Static bookkeeping for popups using a shown list and a first-in, first-out wait list. Show
 * displays a popup at once when nothing is shown, and otherwise deactivates and queues it.
 * InstantShow bypasses the queue and stacks the popup's UIPanel depth 10 above the last shown one.
 * Hide and Remove take a popup off its list and call ShowNext, which promotes the oldest waiting
 * popup once the shown list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------------------------------------------
public class PopupManager
{
    /// <summary>
    /// Base depth when no popup is shown. The error popup forces the larger value, which stays
    /// above stacked popups until 50 of them are shown (500 + 50 × 10).
    /// </summary>
    private const int DEFAULT_POPUP_DEPTH = 500;
    private const int DEFAULT_POPUP_DEPTH_ERROR = 1000;

    private const string CARROT_FARM_MSG_BOX_PREFAB_PATH = "Prefabs/Popups/CarrotFarmMsgBox";

    //---------------------------------------------------------------------------------------------
    public PopupManager() {  }

    // 팝업은 게임 시작 시 NOHIDE 위치에 만들어놓았다가 Hide 호출하면 해당되는 팝업 리스트에서 빠지고,
    // ShowNext() 함수를 통해 차례대로 보여집니다.
	//---------------------------------------------------------------------------------------------
	private static readonly Vector3 VEC3_POSITION_HIDE = new Vector3(5000.0f, 5000.0f, 0.0f);

    //---------------------------------------------------------------------------------------------
    private static List<PopupBase>  _listPopupShow = new List<PopupBase>();    // 화면에 보이는 팝업
    private static List<PopupBase>  _listPopupWait = new List<PopupBase>();    // 대기중인 팝업

    //---------------------------------------------------------------------------------------------
    public static void Clear()
    {
        // m_removed is set before Destroy so PopupBase skips PopupManager.Remove. Remove would
        // otherwise edit these lists while they are being enumerated, which throws.
        foreach(PopupBase popup in _listPopupShow)
        {
            popup.m_removed = true;
            popup.Destroy();
        }
        _listPopupShow.Clear();

        foreach(PopupBase popup in _listPopupWait)
        {
            popup.m_removed = true;
            popup.Destroy();
        }
        _listPopupWait.Clear();
    }
    //---------------------------------------------------------------------------------------------
    public static void _DebugPrint()
    {
        foreach(PopupBase popup in _listPopupShow)
        {
        }

        foreach(PopupBase popup in _listPopupWait)
        {
        }
    }
    //---------------------------------------------------------------------------------------------
    public static void Remove(PopupBase popup)
    {
        CAssert.Test(null != popup);

        // Removing a shown popup may empty the screen, so ShowNext runs before the state is reset.
        // A waiting popup is only dropped from the queue, and any other state changes nothing.
        if(PopupState.Show == popup.m_state)
        {
            RemoveShow(popup);
            ShowNext();
            popup.m_state = PopupState.None;
        }
        else if(PopupState.Wait == popup.m_state)
        {
            RemoveWait(popup);
            popup.m_state = PopupState.None;
        }
    }
    //---------------------------------------------------------------------------------------------
    public static bool RemoveShow(PopupBase popup)
    {
        CAssert.Test(null != popup);
        
        // Searches by reference. A popup not on the list returns false and nothing changes.
        PopupBase findPopup = _listPopupShow.Find(p => p == popup);
        if(null == findPopup)
        {
            return false;
        }

        _listPopupShow.Remove(popup);
        return true;
    }
    //---------------------------------------------------------------------------------------------
    public static bool RemoveWait(PopupBase popup)
    {
        CAssert.Test(null != popup);
        
        PopupBase findPopup = _listPopupWait.Find(p => p == popup);
        if(null == findPopup)
        {
            return false;
        }

        _listPopupWait.Remove(popup);
        return true;
    }
    //---------------------------------------------------------------------------------------------
    public static void ShowNext()
    {
        // Promotes only when the screen is empty, so two queued popups appear one per Hide.
        // InstantShow adds the popup to the shown list without touching the wait list, so index 0
        // still refers to it for RemoveWait.
        if(0 == _listPopupShow.Count && 0 < _listPopupWait.Count)
        {
            _listPopupWait[0].InstantShow();
            RemoveWait(_listPopupWait[0]);
        }
    }
    //---------------------------------------------------------------------------------------------
    public static void Hide(PopupBase popup)
    {
        CAssert.Test(null != popup);
        
        // A popup not on the shown list is still marked hidden and moved away; RemoveShow just
        // returns false.
        RemoveShow(popup);
        ShowNext();
        
        popup.m_state = PopupState.Hide;
        // Hidden popups are parked at a fixed off-screen position and also deactivated.
        popup.gameObject.transform.localPosition = VEC3_POSITION_HIDE;
        popup.gameObject.SetActive(false);
    }
    //---------------------------------------------------------------------------------------------
    public static void InstantShow(PopupBase popup)
    {
        CAssert.Test(null != popup);

        // A popup without a UIPanel is not shown, and its state is left unchanged.
        if(null == popup.GetComponent<UIPanel>())
        {
            return;
        }

        if(0 < _listPopupShow.Count)
        {
            // Stacks above the most recently shown popup: with one shown at 500 the next gets 510,
            // then 520.
            popup.GetComponent<UIPanel>().depth = _listPopupShow[_listPopupShow.Count-1].GetComponent<UIPanel>().depth + 10;
        }
        else
        {
            popup.GetComponent<UIPanel>().depth = DEFAULT_POPUP_DEPTH;
        }
		
        popup.gameObject.SetActive(true);
        popup.transform.localPosition = Vector3.zero;
        popup.m_state = PopupState.Show;

        _listPopupShow.Add(popup);
    }
    //---------------------------------------------------------------------------------------------
    public static void Show(PopupBase popup)
    {
        CAssert.Test(null != popup);
        
        // Queued popups are deactivated and marked Wait until ShowNext shows them in arrival
        // order.
        if(0 == _listPopupShow.Count)
        {
            InstantShow(popup);
        }
        else
        {		
            popup.m_state = PopupState.Wait;
            popup.gameObject.SetActive(false);

            _listPopupWait.Add(popup);
        }
    }
    //---------------------------------------------------------------------------------------------
    public static MsgBox CreateMsgBox()
    {
        string prefabPath = string.Empty;
        
        // The carrot farm variant is used only in that scene and only while IsShopOrQuickMenu is
        // false.
        if(SCENE.CarrotFarmScene == Global.Inst.SceneControl.m_CurScene && !Global.Inst.IsShopOrQuickMenu())
        {
            prefabPath = CARROT_FARM_MSG_BOX_PREFAB_PATH;
        }
        else
        {
            prefabPath = "Prefabs/Popups/MsgBox";
        }
        
        Object prefab = Resources.Load(prefabPath, typeof(GameObject));
        if(null == prefab)
        {
            return null;
        }

        // Returns null if the prefab, its instance or its MsgBox component is missing. A box that
        // is created gets parented under the UIRoot, named after the prefab, left inactive and not
        // yet registered with the manager.
        GameObject go = Object.Instantiate(prefab)  as GameObject;
        if(null == go)
        {
            return null;
        }

        MsgBox msgBox = go.GetComponent<MsgBox>();
        if(null == msgBox)
        {
            return null;
        }

        UIRoot uiRoot = MibeRel.GetUIRoot(go);
        msgBox.transform.parent = uiRoot.transform;
        msgBox.name = prefab.name;
        msgBox.transform.localScale = Vector3.one;
        msgBox.gameObject.SetActive(false);

        return msgBox;
    }

	//---------------------------------------------------------------------------------------------
	public static MsgBox CreateMsgBox(string strMsg)
	{
		MsgBox msgBox = CreateMsgBox();
        msgBox.SetMsg(strMsg);
        // With button type 0 and InstantShow, the box appears at once on top of any shown popups
        // instead of waiting in the queue.
        msgBox.SetButtonType(0);
		msgBox.InstantShow();
		return msgBox;
	}

    //---------------------------------------------------------------------------------------------
    ///
    /// 주요 소켓 에러가 발생 할때마다 곤란하니까 
    /// 이 팝업 밖에 없을때만 생성되도록 바꿉니다.
    ///
    public static PopupError CreateDebugQuitPopup(string strMsg)
    {
        // Only shown popups are checked: an error popup already on screen makes this return null,
        // but a queued one does not.
        foreach(PopupBase popupBase in _listPopupShow)
        {
            if (popupBase is PopupError)
                return null;
        }

        PopupError popupError = Dalberen.Instantiate<PopupError>("Prefabs/Popups/PopupError");
        UIRoot uiRoot = MibeRel.GetUIRoot(popupError.gameObject);
        popupError.transform.parent = uiRoot.transform;
        popupError.transform.localScale = Vector3.one;
        popupError.SetMessage(strMsg);
        popupError.gameObject.SetActive(false);
        // InstantShow first sets a stacked depth, and the fixed error depth set below replaces it.
        popupError.InstantShow();
        popupError.SetButtonEnable(false);

        // 옵션창 보다 뒤에 있으면, 옵션창 버튼 눌렀을 때 팝업 나옵니다.
        popupError.GetComponent<UIPanel>().depth = DEFAULT_POPUP_DEPTH_ERROR;
        return popupError;
    }

	//---------------------------------------------------------------------------------------------
	public static void RemoveAllMsgBoxes()
	{
		// 역순으로 제거해야 한다.
		for(int i = _listPopupShow.Count; i > 0; i--)
		{
			// Each Destroy unregisters the box and shrinks the shown list, so walking from the end
			// keeps the remaining indices valid.
			if(_listPopupShow[i-1] as MsgBox)
			{
				_listPopupShow[i-1].Destroy();
			}
		}
	}
    //---------------------------------------------------------------------------------------------
    public static bool IsActivePopup(PopupBase popup)
    {
        // Unity's bool conversion makes a null result from Find count as not shown.
        PopupBase findPopup = _listPopupShow.Find(p => p == popup);
        if (false == findPopup)
        {
            return false;
        }

        return true;
    }
    //---------------------------------------------------------------------------------------------
    public static bool IsShowPopup()
    {
        return (0 < _listPopupShow.Count);
    }
}
