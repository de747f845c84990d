/*
 * Draws the board's centre tile. It shows a single item whose visibility and background follow the
 * state, plus select and idle animations. Each assignment to _State redraws the background, item
 * sprite and grade label. SetState always resets the item to Gem_Legendary after the redraw, so a
 * different item must be passed to SetBlock after SetState. Unlike BlockItem, the animations here
 * are played in place and are never activated or deactivated.
 */
using UnityEngine;

public class CenterBlockItem : MonoBehaviour {

	////////////////////////////////////////////////////////
	// Public Enumerators
	public enum Effect
	{
		Selected,
        idle
	}
	////////////////////////////////////////////////////////

	////////////////////////////////////////////////////////
	// Serialize Fields
	[SerializeField]
	private	UISprite		_SpriteBG_Normal;
	[SerializeField]
	private	UISprite		_SpriteBG_Gold;
	[SerializeField]
	private	UISprite		_SpriteBG_Back;

	[SerializeField]
	private	UISprite		_SpriteItem;

	[SerializeField]
	private	UILabel			_LabelGrade;

	[SerializeField]
	private	Animation		_AniSelected_Surrounding;
	[SerializeField]
	private	Animation		_AniSelected_Item;
	[SerializeField]
	private	Animation		_AniIdle;
	////////////////////////////////////////////////////////

	////////////////////////////////////////////////////////
	// Private Members
	private LuckyDraw.Item      _item = LuckyDraw.Item.Gem_Legendary;
	private LuckyDraw.State	    __State;
	/// <summary>
	/// The centre tile has no cover sprite, so this redraws only the background, item and label.
	/// </summary>
	private LuckyDraw.State	    _State
	{
		get { return __State; }
		set
		{
			__State = value;

            SetBGImage   ( value );
            SetItemImage ( value );
            SetGradeText( value );
        }
    }
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // This Class's Methods
    public void SetBlock( LuckyDraw.Item item )
    {
        _item = item;
        SetItemImage(item);
        SetGradeText(item);
    }

    public void SetState( LuckyDraw.State state )
    {
        // The redraw uses whatever _item held before. The item is then reset, so an earlier
        // SetBlock call is overwritten, e.g. Seed_Rare becomes Gem_Legendary.
        _State = state;
        SetBlock(LuckyDraw.Item.Gem_Legendary);
    }

    public void ShowEffect( Effect effect )
    {
        // In Back state no select sound plays, but both select animations still run.
        if(effect == Effect.Selected)
        {
            if(_State == LuckyDraw.State.Normal)
                MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.NORMAL_SELECT);
            else if(_State == LuckyDraw.State.Gold)
                MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.GOLD_SELECT);

            // The surrounding and item animations start together and are not awaited, so they
            // overlap.
            _AniSelected_Surrounding.Rewind();
            _AniSelected_Surrounding.Play();

            _AniSelected_Item.Rewind();
            _AniSelected_Item.Play();
        }
        else if(effect == Effect.idle)
        {
            // Rewinding first makes a repeated idle call restart the clip from its start.
            _AniIdle.Rewind();
            _AniIdle.Play();
        }
    }

    private void SetBGImage( LuckyDraw.State state )
    {
        _SpriteBG_Back.enabled      = false;
        _SpriteBG_Normal.enabled    = false;
        _SpriteBG_Gold.enabled      = false;

        // All three are disabled first, so at most one background shows.
        if(state == LuckyDraw.State.Back)
            _SpriteBG_Back.enabled = true;
        else if(state == LuckyDraw.State.Normal)
            _SpriteBG_Normal.enabled = true;
        else if(state == LuckyDraw.State.Gold)
            _SpriteBG_Gold.enabled = true;
    }

    private void SetItemImage( LuckyDraw.State state )
    {
        _SpriteItem.enabled = false;

        // Every state except Back shows the item, including states other than Normal and Gold.
        if(state != LuckyDraw.State.Back)
        {
            SetItemImage(_item);
            _SpriteItem.enabled = true;
        }
    }

    private void SetItemImage( LuckyDraw.Item item )
    {
        _SpriteItem.spriteName = GetSpriteName(item);
    }

    private string GetSpriteName( LuckyDraw.Item item )
    {
        if(item == LuckyDraw.Item.Carrot_Small)
            return "img_luckydraw_Item_Carrot";
        else if(item == LuckyDraw.Item.Carrot_Big)
            return "img_luckydraw_Item_CarrotBig";
        else if(item == LuckyDraw.Item.Gem_Small)
            return "img_luckydraw_Item_Gem";
        else if(item == LuckyDraw.Item.Gem_Big)
            return "img_luckydraw_Item_GemBig";
        else if(item == LuckyDraw.Item.Gold_Small)
            return "img_luckydraw_Item_Coin";
        else if(item == LuckyDraw.Item.Gold_Big)
            return "img_luckydraw_Item_CoinBig";
        else if(item == LuckyDraw.Item.Seed_Normal)
            return "img_luckydraw_Item_Normal";
        else if(item == LuckyDraw.Item.Seed_Organic)
            return "img_luckydraw_Item_Organic";
        else if(item == LuckyDraw.Item.Seed_Rare)
            return "img_luckydraw_Item_Rare";
        else if(item == LuckyDraw.Item.Seed_Legendary)
            return "img_luckydraw_Item_Legendary";
        else if(item == LuckyDraw.Item.Gem_Legendary)
            return "img_luckydraw_BoardItem";
        return string.Empty;
    }

    private void SetGradeText( LuckyDraw.State state )
    {
        _LabelGrade.enabled = false;

        // The label is enabled in any state except Back. Non-seed items still give it empty text.
        if(state != LuckyDraw.State.Back)
        {
            SetGradeText(_item);
            _LabelGrade.enabled = true;
        }
    }

    private void SetGradeText( LuckyDraw.Item item )
    {
        if(item == LuckyDraw.Item.Seed_Normal)
            _LabelGrade.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Seed_LuckyDraw_Normal");
        else if(item == LuckyDraw.Item.Seed_Organic)
            _LabelGrade.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Seed_LuckyDraw_Organic");
        else if(item == LuckyDraw.Item.Seed_Rare)
            _LabelGrade.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Seed_LuckyDraw_Rare");
        else if(item == LuckyDraw.Item.Seed_Legendary)
            _LabelGrade.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Seed_LuckyDraw_Legendary");
        else
            _LabelGrade.text = string.Empty;
    }
    ////////////////////////////////////////////////////////
}
