/*
 * Whenever the gem tab is enabled, sets its title and loads every gem card from the global gem
 * list.
 */
using UnityEngine;


public class ShopGem : MonoBehaviour
{
    [SerializeField]
    private ItemGem[] _itemGem;

    [SerializeField]
    private UILabel _labelTitle;    

    void OnEnable()
    {
        if (Localization.language == "Japanese")
        {
            _labelTitle.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_Gem"));
        }
        else
        {
            _labelTitle.text = string.Format("{0} [FF8932]({1})[-]",
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_Gem"),
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_InclVAT"));
        }

        // Cards are set only when the array and list sizes agree, one card per entry by index;
        // otherwise nothing is set and an error is logged.
        if (_itemGem.Length == Singleton<GlobalData>.Inst._gemItemInfo.Count)
        {
            for (int i = 0; i < Singleton<GlobalData>.Inst._gemItemInfo.Count; i++)
            {
                _itemGem[i].SetItem(Singleton<GlobalData>.Inst._gemItemInfo[i]);
            }
        }
        else
        {
            Debug.LogError("The number of products is incorrect. (gem)");
        }
    }
}
