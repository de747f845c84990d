/*
 * Fills one lane-number cell in a race info row. It picks a striped background from the row parity
 * and item type, sets the lane number sprite and a collection marker for the horse, and shows a
 * highlight that follows the global sort setting. SetHorseLaneNum is the entry point and calls
 * SetHorseIdx after the background is set.
 */
using UnityEngine;

public class CustomHorseLaneNum : MonoBehaviour
{
    [SerializeField]
    UISprite    _spriteLaneNumBG;
    [SerializeField]
    UISprite    _spriteHighlight;
    [SerializeField]
    UISprite    _spriteLaneNum;
    [SerializeField]
    UISprite    _spriteCollection;

    public void SetHorseLaneNum(int idx, RACEINFO_ITEMTYPE raceItemType, int nLaneIdx, int nHorseSeq)
    {
        // Even row indices get the plain cell sprite and odd ones get the "2" variant, so rows 0,
        // 1, 2 alternate; item types other than the three below leave the background unchanged.
        bool bColorEven = idx % 2 == 0 ? true : false;

        if (raceItemType == RACEINFO_ITEMTYPE.TYPE_OLDRESULT)
        {
            _spriteLaneNumBG.spriteName = bColorEven ? "skin_raceinfo_pastcell_bg(3.3)(3.3)" : "skin_raceinfo_pastcell2_bg(3.3)(3.3)";
        }
        else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_LIVE)
        {
            _spriteLaneNumBG.spriteName = bColorEven ? "skin_raceinfo_livecell_bg(3.3)(3.3)" : "skin_raceinfo_livecell2_bg(3.3)(3.3)";
        }
        else if (raceItemType == RACEINFO_ITEMTYPE.TYPE_NEXT)
        {
            _spriteLaneNumBG.spriteName = bColorEven ? "skin_raceinfo_nextcell_bg(3.3)(3.3)" : "skin_raceinfo_nextcell2_bg(3.3)(3.3)";
        }

        SetHorseIdx(nLaneIdx, nHorseSeq);
        // The highlight is visible only while the global race info sort type is HORSE_NO, and it
        // changes only when this method runs again.
        _spriteHighlight.gameObject.SetActive(Singleton<GlobalData>.Inst.raceInfoSortType == RACEINFO_SORTTYPE.HORSE_NO);
    }

    void SetHorseIdx(int nLaneIdx, int nHorseSeq)
    {
        _spriteLaneNum.spriteName = MonoSingleton<Global>.Inst.GetSkinBettingNum(nLaneIdx);

        _spriteCollection.gameObject.SetActive(Singleton<Collection.CollectionItemManager>.Inst.IsCollectionItem(nHorseSeq));
    }
}
