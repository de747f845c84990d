/*
 * Displays one collection card with its frame, card art, horse name and star rating. It reports
 * clicks through an assignable callback that carries the shown horse name and number.
 */
using UnityEngine;

public class BettingCollectionCardCtrl : MonoBehaviour
{
    public delegate void CardClickDelegate(string strHorseName, int nHorseNumber);

    public UIAtlas atBasic;
    public UIAtlas atUltimate;
    public UISprite spCard;
    public UISprite spStarOn;
    public UISprite spStarOff;
    public UISprite spFrame;
    public int nHorseNumber;
    public UILabel labelHorseName;

    public CardClickDelegate ClickFunc;

    public void SetCardInfo(Collection.CollectionItem.State state, Collection.CollectionItem item, int nStarCount)
    {
        // Ultimate items get a wider empty-star strip, 96 pixels against 64, and both star strips
        // are shifted left by half that width.
        if (item.IsUltimate() == true)
        {
            spFrame.spriteName = "skin_card_frame_ulti(30.30)(70.70)";
			
			spStarOff.width = 96;
			
			spStarOff.gameObject.transform.localPosition = new Vector3(-48f, -55f, 0f);
            spStarOn.gameObject.transform.localPosition = new Vector3(-48f, -55f, 0f);
        }
        else
        {
            spFrame.spriteName = "skin_card_frame_basic(30.30)(70.70)";
			
			spStarOff.width = 64;
			
			spStarOff.gameObject.transform.localPosition = new Vector3(-32f, -55f, 0f);
			spStarOn.gameObject.transform.localPosition = new Vector3(-32f, -55f, 0f);
        }
		

        string strCardName = item.GetSpriteName(state);

        // The atlas is chosen from the sprite name returned for this state, separately from the
        // frame choice above.
        if (Collection.CollectionItem.IsUltimate(strCardName) == true)
        {
            spCard.atlas = atUltimate;
        }
        else
        {
            spCard.atlas = atBasic;
        }

        spCard.spriteName = strCardName;

        labelHorseName.text = item.GetHorseName();

        // Each filled star takes 32 pixels, so three stars give a 96-pixel strip.
        spStarOn.width = 32 * nStarCount;

        nHorseNumber = item.GetHorseNo();
    }

    public void OnClickCard()
    {
        // With no callback assigned, clicking does nothing.
        if (ClickFunc != null)
        {
            ClickFunc(labelHorseName.text, nHorseNumber);
            return;
        }
    }
}
