/*
 * Shows or hides this panel together with its inner shop object, and reports whether that shop
 * object is active.
 */
using UnityEngine;

public class PanelShop : MonoBehaviour
{
    [SerializeField]
    protected GameObject _goShop;

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
        _goShop.SetActive(bShow);
    }

    public bool IsShowShop()
    {
        return _goShop.activeSelf;
    }
}
