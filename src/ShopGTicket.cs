/*
 * On enable, sets the gold-and-ticket shop title and fills the gold cards and the ticket cards
 * from their two global lists.
 */
using UnityEngine;

public class ShopGTicket : MonoBehaviour
{
    [SerializeField]
    private ItemGold[] _itemGCoin;

    [SerializeField]
    private ItemTicket[] _itemTicket;

    [SerializeField]
    private UILabel _labelTitle;

    void OnEnable()
    {
        // Japanese omits the VAT note; other languages add it in color after the welcome text.
        if (Localization.language == "Japanese")
        {
            _labelTitle.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_GAndTicket"));
        }
        else
        {
            _labelTitle.text = string.Format("{0} [FF8932]({1})[-]",
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_GAndTicket"),
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_InclVAT"));
        }

        // Each row is filled only when its card count matches its list count. A mismatch logs an
        // error and leaves that row as it was, without affecting the other row.
        if (_itemGCoin.Length == Singleton<GlobalData>.Inst._gItemInfo.Count)
        {
            for (int i = 0; i < Singleton<GlobalData>.Inst._gItemInfo.Count; i++)
            {
                _itemGCoin[i].SetItem(Singleton<GlobalData>.Inst._gItemInfo[i]);
            }
        }
        else
        {
            Debug.LogError("The number of products is incorrect. (gold)");
        }

        if (_itemTicket.Length == Singleton<GlobalData>.Inst._ticketItemInfo.Count)
        {
            for (int i = 0; i < Singleton<GlobalData>.Inst._ticketItemInfo.Count; i++)
            {
                _itemTicket[i].SetItem(Singleton<GlobalData>.Inst._ticketItemInfo[i]);
            }
        }
        else
        {
            Debug.LogError("The number of products is incorrect. (ticket)");
        }
    }    
}
