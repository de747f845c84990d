/*
 * Shows or hides two optional selection highlights together for a popup list entry. Both start
 * hidden, and any unassigned reference is skipped.
 */
using UnityEngine;

public class PopupListSpriteSelect : MonoBehaviour {

    public GameObject _spriteSelect1;
    public GameObject _spriteSelect2;

    void Start()
    {
        if (_spriteSelect1)
        {
            _spriteSelect1.SetActive(false);
        }
        if (_spriteSelect2)
        {
            _spriteSelect2.SetActive(false);
        }
    }

    /// <summary>
    /// The click handler takes the clicked object but does nothing with it.
    /// </summary>
    public void OnPoupListClickButton(GameObject gameObject)
    {
    }

    public void OnPopupListSelect(bool bSelect)
    {
        if (_spriteSelect1)
        {
            _spriteSelect1.SetActive(bSelect);
        }
        if (_spriteSelect2)
        {
            _spriteSelect2.SetActive(bSelect);
        }
    }
}
