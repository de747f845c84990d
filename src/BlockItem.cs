/*
 * Draws one tile of the lucky-draw board and animates it. SetBlock stores the tile's index and its
 * normal and gold items. Each assignment to _State then redraws the background, cover, item sprite
 * and grade label together. SetStateWithAnimation does the same swap, but hides the tile for a
 * quarter second while a change animation plays. ShowEffect plays a focus or select sound and
 * animation that match the current state. The focus and select animations are activated only while
 * they play.
 */
using System.Collections;
using UnityEngine;

public class BlockItem : MonoBehaviour {

	////////////////////////////////////////////////////////
	// Public Enumerators
	public enum Effect
	{
		Focused_Fast,
		Focused_Slow,
		Focused_Last,
		Selected,
	}
	////////////////////////////////////////////////////////

	////////////////////////////////////////////////////////
	// Serialize Fields
	[SerializeField]
	private	GameObject		goUIRoot;

	[SerializeField]
	private	UISprite		_SpriteBG_Normal;
	[SerializeField]
	private	UISprite		_SpriteBG_Gold;
	[SerializeField]
	private	UISprite		_SpriteBG_Back;

	[SerializeField]
	private	UISprite		_SpriteCover_Normal;
	[SerializeField]
	private	UISprite		_SpriteCover_Gold;

	[SerializeField]
	private	UISprite		_SpriteItem;

	[SerializeField]
	private	UILabel			_LabelGrade;

	[SerializeField]
	private	Animation		_AniChange;
	[SerializeField]
	private	Animation		_AniSelected_Normal;
	[SerializeField]
	private	Animation		_AniFocused_Normal;

	[SerializeField]
	private	Animation		_AniSelected_Gold;
	[SerializeField]
	private	Animation		_AniFocused_Gold;
	////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // Private Members
    private LuckyDraw.Item     _item_Normal        = LuckyDraw.Item.Carrot_Small;
    /// <summary>
    /// Has no initializer, so it holds the enum's default value until SetBlock runs.
    /// </summary>
    private LuckyDraw.Item     _item_Gold;

	private LuckyDraw.State    __State;
	/// <summary>
	/// Every write redraws the whole tile, so a new state never leaves sprites from the old state
	/// showing.
	/// </summary>
	private LuckyDraw.State    _State
	{
		get { return __State; }
		set
		{
			__State = value;

            SetBGImage   ( value );
            SetCoverImage( value );
            SetItemImage ( value );
            SetGradeText( value );
        }
    }

    /// <summary>
    /// Only its parity is used, to alternate the normal background artwork between neighbouring
    /// tiles.
    /// </summary>
    private int                _nIndex;
    ////////////////////////////////////////////////////////

    ////////////////////////////////////////////////////////
    // This Class's Methods
    private void SetBGSprite()
    {
        // Even indices use the First artwork and odd ones use Second, e.g. index 3 gives Second.
        // Only the normal background and cover are affected; the gold ones are left alone.
        if (this._nIndex % 2 == 0) 
	    {
            this._SpriteBG_Normal.spriteName = "img_luckydraw_BoardItemBG_First00";
            this._SpriteCover_Normal.spriteName = "img_luckydraw_BoardItemBG_First01";
	    }
        else
	    {
            this._SpriteBG_Normal.spriteName = "img_luckydraw_BoardItemBG_Second00";
            this._SpriteCover_Normal.spriteName = "img_luckydraw_BoardItemBG_Second01";
	    }
    }

    /// <summary>
    /// Stores the items but does not redraw the item sprite or label. They appear only on the next
    /// SetState or SetStateWithAnimation.
    /// </summary>
    public void SetBlock( int nIndex, LuckyDraw.Item item_Normal, LuckyDraw.Item item_Gold )
    {
        this._nIndex = nIndex;
        this._item_Normal = item_Normal;
        this._item_Gold = item_Gold;

        this.SetBGSprite();
    }

    public void SetStateWithAnimation( LuckyDraw.State state )
    {
        // Runs as a coroutine on this component, so the tile's GameObject must be active when this
        // is called.
        this.StartCoroutine(ChangeStateWithAnimation(state));
    }

    public void SetState( LuckyDraw.State state )
    {
        _State = state;
    }

    /// <summary>
    /// Focused_Last matches no branch and does nothing. In any state other than Normal or Gold, no
    /// sound or animation plays.
    /// </summary>
    public void ShowEffect( Effect effect )
    {
        if(effect == Effect.Focused_Fast || effect == Effect.Focused_Slow)
        {
            // The sound depends on both the speed and the state, e.g. Focused_Slow in Gold plays
            // GOLD_FOCUS_SLOW. The animation below depends only on the state.
            if(effect == Effect.Focused_Fast)
            {
                if(_State == LuckyDraw.State.Normal)
                    MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.NORMAL_FOCUS_FAST);
                else if(_State == LuckyDraw.State.Gold)
                    MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.GOLD_FOCUS_FAST);
            }
            else
            {
                if(_State == LuckyDraw.State.Normal)
                    MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.NORMAL_FOCUS_SLOW);
                else if(_State == LuckyDraw.State.Gold)
                    MonoSingleton<SoundManager>.Inst.PlayEffect(LUCKYDRAW_EFFECT_LIST.GOLD_FOCUS_SLOW);
            }

            if(_State == LuckyDraw.State.Normal)
                StartCoroutine(PlayAnimation(_AniFocused_Normal));
            else if(_State == LuckyDraw.State.Gold)
                StartCoroutine(PlayAnimation(_AniFocused_Gold));
        }
        else if(effect == Effect.Selected)
        {
            if(_State == LuckyDraw.State.Normal)
                StartCoroutine(PlayAnimation(_AniSelected_Normal));
            else if(_State == LuckyDraw.State.Gold)
                StartCoroutine(PlayAnimation(_AniSelected_Gold));
        }
    }

    /// <summary>
    /// Shows the animation object, rewinds it to its start and plays it. It waits until the clip
    /// stops, then hides the object again.
    /// </summary>
    private IEnumerator PlayAnimation( Animation animation )
    {
        animation.gameObject.SetActive(true);

        animation.Rewind();
        animation.Play();

        yield return StartCoroutine(WaitUntilAnimationFinish(animation));

        animation.gameObject.SetActive(false);
    }

    private void SetBGImage( LuckyDraw.State state )
    {
        // Disabling all three first leaves at most one enabled. A state other than Back, Normal or
        // Gold shows no background.
        _SpriteBG_Back.enabled      = false;
        _SpriteBG_Normal.enabled    = false;
        _SpriteBG_Gold.enabled      = false;

        if(state == LuckyDraw.State.Back)
            _SpriteBG_Back.enabled = true;
        else if(state == LuckyDraw.State.Normal)
            _SpriteBG_Normal.enabled = true;
        else if(state == LuckyDraw.State.Gold)
            _SpriteBG_Gold.enabled = true;
    }

    private void SetCoverImage( LuckyDraw.State state )
    {
        _SpriteCover_Normal.enabled = false;
        _SpriteCover_Gold.enabled   = false;

        // Back has no cover, so a face-down tile shows only its back background.
        if(state == LuckyDraw.State.Normal)
            _SpriteCover_Normal.enabled = true;
        else if(state == LuckyDraw.State.Gold)
            _SpriteCover_Gold.enabled = true;
    }

    private void SetItemImage( LuckyDraw.State state )
    {
        // Normal shows _item_Normal and Gold shows _item_Gold. Any other state leaves the sprite
        // hidden.
        _SpriteItem.enabled = false;

        if(state == LuckyDraw.State.Normal)
        {
            SetItemImage(_item_Normal);
            _SpriteItem.enabled = true;
        }
        else if(state == LuckyDraw.State.Gold)
        {
            SetItemImage(_item_Gold);
            _SpriteItem.enabled = true;
        }
    }

    private void SetItemImage( LuckyDraw.Item item )
    {
        _SpriteItem.spriteName = GetSpriteName(item);
    }

    private string GetSpriteName( LuckyDraw.Item item )
    {
        // An item with no entry here, such as Gem_Legendary, gets string.Empty as its sprite name.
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
        return string.Empty;
    }

    private void SetGradeText( LuckyDraw.State state )
    {
        _LabelGrade.enabled = false;

        // The label is enabled for every Normal or Gold tile, but only seed items get text. Other
        // items get an empty label.
        if(state == LuckyDraw.State.Normal)
        {
            SetGradeText(_item_Normal);
            _LabelGrade.enabled = true;
        }
        else if(state == LuckyDraw.State.Gold)
        {
            SetGradeText(_item_Gold);
            _LabelGrade.enabled = true;
        }
    }

    private void SetGradeText( LuckyDraw.Item item )
    {
        // Grade text comes from the localization table, so it follows the current language when
        // the tile is redrawn.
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

    private IEnumerator ChangeStateWithAnimation( LuckyDraw.State state )
    {
        // The tile contents are hidden first, so the state swap after the delay happens out of
        // sight under the change animation.
        goUIRoot.SetActive(false);

        _AniChange.gameObject.SetActive(true);
        _AniChange.Rewind();
        _AniChange.Play();

        // Uses scaled time, so it takes longer when Time.timeScale is below 1.
        yield return new WaitForSeconds(0.25f);

        // Redraws while goUIRoot is still inactive, then shows the finished result in one step.
        _State = state;

        goUIRoot.SetActive(true);

        // The change animation keeps playing after the contents reappear. Its object is hidden
        // only once the clip has finished.
        yield return StartCoroutine(WaitUntilAnimationFinish(_AniChange));

        _AniChange.gameObject.SetActive(false);
    }

    private IEnumerator WaitUntilAnimationFinish( Animation animation )
    {
        // Checks isPlaying once per frame. It returns at once if the animation is not playing.
        while( animation.isPlaying == true )
            yield return null;
    }
    ////////////////////////////////////////////////////////
}
