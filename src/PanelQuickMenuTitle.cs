/*
 * Wraps a QuickMenuTitle: shows or hides the panel and the menu together, reports visibility from
 * the menu's own active flag, and forwards the previous-button setting to it.
 */
using UnityEngine;



public class PanelQuickMenuTitle : MonoBehaviour
{
    [SerializeField]
    protected QuickMenuTitle _quickMenu;






    public void ShowQuickMenu(bool bShow)
    {
        this.gameObject.SetActive(bShow);
        _quickMenu.gameObject.SetActive(bShow);
    }



    public bool IsShowQuickMenu()
    {
        return _quickMenu.gameObject.activeSelf;
    }


    public void ShowBtnPrev(bool bShow)
    {
        _quickMenu.ShowBtnPrev(bShow);
    }


   
}
