/*
 * Fills the carrot shop tab each time it is enabled. It sets a localized title and loads two rows
 * of carrot product cards from two global item lists, one row per list. Its minigame button enters
 * CarrotBoxScene, or only clears the quick menu when that scene is already current.
 */
using UnityEngine;

public class ShopCarrot : MonoBehaviour
{
    enum CARROTITEM_BUYTYPE
    {
        GCoin,
        GEM,
    };

    [SerializeField]
    private ItemCarrot[] _itemCarrotLeft;

    [SerializeField]
    private ItemCarrot[] _itemCarrotRight;

    [SerializeField]
    private UILabel _labelTitle;

    void OnEnable()
    {
        // Japanese gets the welcome text alone; BahasaMalaysia puts the VAT note on a second line;
        // every other language keeps it on the same line. The [FF8932]...[-] label markup tints
        // the note.
        if (Localization.language == "Japanese")
        {
            _labelTitle.text = string.Format("{0}", MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_Carrot"));
        }
        else if (Localization.language == "BahasaMalaysia")
        {
            _labelTitle.text = string.Format("{0}\n[FF8932]({1})[-]",
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_Carrot"),
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_InclVAT"));
        }
        else
        {
            _labelTitle.text = string.Format("{0} [FF8932]({1})[-]",
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_Welcome_Carrot"),
                MonoSingleton<Global>.Inst.GetLocalizationValue("Msg_Shop_InclVAT"));
        }

        // A row is filled only when its card count equals its list count; on a mismatch that row
        // is left untouched and an error is logged. The left row takes _carrotItemInfo_gem and the
        // right row takes _carrotItemInfo.
        if (_itemCarrotLeft.Length == Singleton<GlobalData>.Inst._carrotItemInfo_gem.Count)
        {
            for (int i = 0; i < Singleton<GlobalData>.Inst._carrotItemInfo_gem.Count; i++)
            {
                _itemCarrotLeft[i].SetItem(Singleton<GlobalData>.Inst._carrotItemInfo_gem[i]);
            }
        }
        else
        {
            Debug.LogError("The number of products is incorrect. (carrot, gem)");
        }

        if (_itemCarrotRight.Length == Singleton<GlobalData>.Inst._carrotItemInfo.Count)
        {
            for (int i = 0; i < Singleton<GlobalData>.Inst._carrotItemInfo.Count; i++)
            {
                _itemCarrotRight[i].SetItem(Singleton<GlobalData>.Inst._carrotItemInfo[i]);
            }
        }
        else
        {
            Debug.LogError("The number of products is incorrect. (carrot, gcoin)");
        }
    }

    public void OnClickMinigame()
    {
        // When the scene is already current, no scene change happens and only the quick menu is
        // cleared.
        if (MonoSingleton<Global>.Inst.SceneControl.m_CurScene == SCENE.CarrotBoxScene)
        {
            // 2017.07.09 이미 당근 보드게임에 들어간 상황인데 상점 버튼을 눌러 게임에 들어올때 lobby quickmenu 가 보이는 버그 수정
            MonoSingleton<Global>.Inst.ClearQuickMenuWnd();
        }
        else
        {
            MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.CarrotBoxScene);
        }
    }
}
