/*
 * Sets the ClubK shop title and fills its item cards from the global ClubK list whenever the tab
 * is enabled.
 */
using UnityEngine;

public class ShopClubK : MonoBehaviour {

    [SerializeField]
    private ItemClubK[] _itemClubK;

    [SerializeField]
    private UILabel _labelTitle;

    void OnEnable()
    {
        if (Localization.language == "Japanese")
        {
            _labelTitle.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("Shop_WelcomClubK"));
        }
        else
        {
            _labelTitle.text = string.Format("{0} [FF8932]({1})[-]",
                MonoSingleton<Global>.Inst.GetLocalizationValue("Shop_WelcomClubK"),
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_InclVAT"));
        }

        // Cards are filled, one per entry by index, only if the card count matches the list
        // exactly; otherwise none are set and an error is logged.
        if (_itemClubK.Length == Singleton<GlobalData>.Inst._clubKItemInfo.Count)
        {
            for (int i = 0; i < Singleton<GlobalData>.Inst._clubKItemInfo.Count; i++)
            {
                _itemClubK[i].SetItem(Singleton<GlobalData>.Inst._clubKItemInfo[i]);
            }
        }
        else
        {
            Debug.LogError("The number of products is incorrect. (gem)");
        }
    }
}
