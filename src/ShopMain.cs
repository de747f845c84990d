/*
 * Refreshes the main shop title from localization each time the object is enabled.
 */
using UnityEngine;


public class ShopMain : MonoBehaviour
{
    [SerializeField]
    private UILabel _labelTitle;

    void OnEnable()
    {
        _labelTitle.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_Shop");
    }

    private void OnDisable()
    {

    }
}
