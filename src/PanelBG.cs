/*
 * Toggles a panel and its background together; IsShowBG reads only the background's own active
 * flag.
 */
using UnityEngine;



public class PanelBG : MonoBehaviour
{
    [SerializeField]
    protected GameObject _bg;


    public void ShowBG( bool bShow)
    {
        this.gameObject.SetActive(bShow);
        _bg.SetActive(bShow);
    }

    public bool IsShowBG()
    {
        return _bg.activeSelf;
    }
}
