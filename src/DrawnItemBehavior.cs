/*
 * Shows one entry in the list of drawn items: an item icon and a formatted count. Item type and
 * count arrive as a boxed Data value through SetData. Panel, isVisible, listPopulator and
 * itemNumber come from DerbyInfiniteItemBehavior. Visibility is judged by the background sprite,
 * and the populator is told when the entry scrolls out of view. ShowNewEffect plays a get-item
 * animation and switches back to the basic effect after a fixed delay.
 */
using UnityEngine;

public class DrawnItemBehavior : DerbyInfiniteItemBehavior {

    ////////////////////////////////////////////////////////
    // Serialize Fields
    [SerializeField]
    private UISprite _SpriteCarrot;
    [SerializeField]
    private UISprite _SpriteGold;
    [SerializeField]
    private UISprite _SpriteGem;
    [SerializeField]
    private UISprite _SpriteSeed_Normal;
    [SerializeField]
    private UISprite _SpriteSeed_Organic;
    [SerializeField]
    private UISprite _SpriteSeed_Rare;
    [SerializeField]
    private UISprite _SpriteSeed_Legendary;

    [SerializeField]
    private UILabel _LabelCarrot;
    [SerializeField]
    private UILabel _LabelGold;
    [SerializeField]
    private UILabel _LabelGem;
    [SerializeField]
    private UILabel _LabelSeed_Normal;
    [SerializeField]
    private UILabel _LabelSeed_Organic;
    [SerializeField]
    private UILabel _LabelSeed_Rare;
    [SerializeField]
    private UILabel _LabelSeed_Legendary;

    [SerializeField]
    private Animation _AniGetEffect;

    [SerializeField]
    private UISprite _SpriteBasicBG;

    [SerializeField]
    private GameObject _goBasicEffect;
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // This Struct
    public struct Data
    {
        /// <summary>
        /// Small and big variants of carrot, gold and gem share one sprite and label here. Only the
        /// count tells them apart.
        /// </summary>
        public LuckyDraw.Item m_Item;
        public int m_nCount;
    }
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // This Class's Methods
    public void ShowNewEffect()
    {
        // Activates, rewinds and plays the get effect, so a repeated call restarts it from the
        // start.
        _AniGetEffect.gameObject.SetActive(true);
        _AniGetEffect.Rewind();

        _AniGetEffect.Play();

        _goBasicEffect.SetActive(false);
        // Invoke calls the method by name after 6.05 seconds of scaled time. Renaming
        // ShowBasicEffect stops this call from reaching it.
        Invoke("ShowBasicEffect", 6.05f);
    }

    private void ShowBasicEffect()
    {
        _AniGetEffect.gameObject.SetActive(false);
        _goBasicEffect.SetActive(true);
    }

    public override bool verifyVisibility()
    {
        // Visibility is judged by whether the background sprite lies inside the panel, not by the
        // whole entry.
        return panel.IsVisible(_SpriteBasicBG);
    }
	
    protected override void CheckVisibilty()
    {
        // Acts only when visibility changes. Becoming visible just updates the flag, while
        // becoming invisible also starts the populator's ItemIsInvisible coroutine with this
        // entry's number.
        bool currentVisibility = panel.IsVisible(_SpriteBasicBG);
        if (currentVisibility != isVisible)
        {
            isVisible = currentVisibility;

            if (!isVisible)
            {
                StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
            }
            
        }
    }

    public override void SetData( object data )
    {
        // Unboxing needs a boxed Data; any other object throws InvalidCastException.
        Data val = (Data)data;
        SetItemImage( val.m_Item );
        SetItemLabel( val.m_Item, val.m_nCount );
    }

    private void SetItemImage( LuckyDraw.Item item )
    {
        // All icons are disabled first so only the one for the current item shows. An item not
        // listed below shows none.
        _SpriteCarrot.enabled       = false;
        _SpriteGold.enabled         = false;
        _SpriteGem.enabled          = false;
        _SpriteSeed_Normal.enabled  = false;
        _SpriteSeed_Organic.enabled = false;
        _SpriteSeed_Rare.enabled    = false;
        _SpriteSeed_Legendary.enabled = false;

        if(item == LuckyDraw.Item.Carrot_Small || item == LuckyDraw.Item.Carrot_Big)
        {
            _SpriteCarrot.enabled = true;
            // Only the carrot icon is marked for an NGUI redraw after being enabled.
            _SpriteCarrot.MarkAsChanged();
        }
        else if(item == LuckyDraw.Item.Gold_Small || item == LuckyDraw.Item.Gold_Big)
            _SpriteGold.enabled = true;
        else if(item == LuckyDraw.Item.Gem_Small || item == LuckyDraw.Item.Gem_Big)
            _SpriteGem.enabled = true;
        else if(item == LuckyDraw.Item.Seed_Normal)
            _SpriteSeed_Normal.enabled = true;
        else if(item == LuckyDraw.Item.Seed_Organic)
            _SpriteSeed_Organic.enabled = true;
        else if(item == LuckyDraw.Item.Seed_Rare)
            _SpriteSeed_Rare.enabled = true;
        else if(item == LuckyDraw.Item.Seed_Legendary)
            _SpriteSeed_Legendary.enabled = true;
    }

    /// <summary>
    /// Works like SetItemImage: one label is enabled for the item's group. N0 adds group separators
    /// and no decimals, e.g. 12345 gives "12,345" under an English culture.
    /// </summary>
    private void SetItemLabel( LuckyDraw.Item item, int nCount = 0 )
    {
        _LabelCarrot.enabled       = false;
        _LabelGold.enabled         = false;
        _LabelGem.enabled          = false;
        _LabelSeed_Normal.enabled  = false;
        _LabelSeed_Organic.enabled = false;
        _LabelSeed_Rare.enabled    = false;
        _LabelSeed_Legendary.enabled = false;

        if(item == LuckyDraw.Item.Carrot_Small || item == LuckyDraw.Item.Carrot_Big)
        {
            _LabelCarrot.enabled = true;
            _LabelCarrot.text = nCount.ToString("N0");
        }
        else if(item == LuckyDraw.Item.Gold_Small || item == LuckyDraw.Item.Gold_Big)
        {
            _LabelGold.enabled = true;
            // Gold counts get a " G" suffix, e.g. 1500 gives "1,500 G".
            _LabelGold.text = nCount.ToString("N0") + " G";
        }
        else if(item == LuckyDraw.Item.Gem_Small || item == LuckyDraw.Item.Gem_Big)
        {
            _LabelGem.enabled = true;
            _LabelGem.text = nCount.ToString("N0");
        }
        else if(item == LuckyDraw.Item.Seed_Normal)
        {
            _LabelSeed_Normal.enabled = true;
            _LabelSeed_Normal.text = nCount.ToString("N0");
        }
        else if(item == LuckyDraw.Item.Seed_Organic)
        {
            _LabelSeed_Organic.enabled = true;
            _LabelSeed_Organic.text = nCount.ToString("N0");
        }
        else if(item == LuckyDraw.Item.Seed_Rare)
        {
            _LabelSeed_Rare.enabled = true;
            _LabelSeed_Rare.text = nCount.ToString("N0");
        }
        else if(item == LuckyDraw.Item.Seed_Legendary)
        {
            _LabelSeed_Legendary.enabled = true;
            _LabelSeed_Legendary.text = nCount.ToString("N0");
        }
    }
    ////////////////////////////////////////////////////////
}
