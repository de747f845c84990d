/*
 * Holds the shared enums and sprite-name constants of the draw: the prize kinds, the board modes,
 * the ticket kinds, and the sprite names for items and board cells. It keeps no state and has no
 * behaviour; LuckyDrawBoard and LuckyDrawCheckBox read these types.
 */
using UnityEngine;

public class LuckyDraw 
{
	/// <summary>
	/// LuckyDrawBoard enumerates every value of this enum to build its item-to-cell lookups, so a
	/// new value gets empty position lists until it is also placed on the board.
	/// </summary>
	public enum Item
	{
			Carrot_Small,
			Carrot_Big,
			Gold_Small,
			Gold_Big,
			Seed_Normal,
			Seed_Organic,
			Seed_Rare,
			Seed_Legendary,
			Gem_Small,
			Gem_Big,
			Gem_Legendary
	};
	
	/// <summary>
	/// Back is only a transitional face shown while cells flip during an animated mode change;
	/// SetStateWithAnimation rejects it and CalcDestPosition logs an error and returns 0 for it.
	/// </summary>
	public enum State
	{
		Normal,
		Gold,
		Back
	}
	
	/// <summary>
	/// The two carrot kinds share one icon and differ only in which count is shown; FreeTicket
	/// switches to the ticket icon and label.
	/// </summary>
	public enum TicketType
	{
		LuckeyDraw_Carrot1=0,
		LuckeyDraw_Carrot2=1,
		FreeTicket=2
	}
		
	// 추첨에 사용될 아이템 이미지 스프라이트 이름들.
	public const string CARROT_SMALL_SPRITE_NAME = "img_luckydraw_Item_Carrot";
	public const string CARROT_BIG_SPRITE_NAME = "img_luckydraw_Item_CarrotBig";
	public const string GEM_SMALL_SPRITE_NAME = "img_luckydraw_Item_Gem";
	public const string GEM_BIG_SPRITE_NAME = "img_luckydraw_Item_GemBig";
	public const string GOLD_SMALL_SPRITE_NAME = "img_luckydraw_Item_Coin";
	public const string GOLD_BIG_SPRITE_NAME = "img_luckydraw_Item_CoinBig";
	public const string SEED_NORMAL_SMALL_SPRITE_NAME = "img_luckydraw_Item_Normal";
	public const string SEED_NORMAL_BIG_SPRITE_NAME = "img_luckydraw_Item_NormalBig";
	public const string SEED_ORGANIC_SMALL_SPRITE_NAME = "img_luckydraw_Item_Organic";
	public const string SEED_ORGANIC_BIG_SPRITE_NAME = "img_luckydraw_Item_OrganicBig";
	public const string SEED_RARE_SMALL_SPRITE_NAME = "img_luckydraw_Item_Rare";
	public const string SEED_RARE_BIG_SPRITE_NAME = "img_luckydraw_Item_RareBig";
	public const string SEED_LEGENDARY_SMALL_SPRITE_NAME = "img_luckydraw_Item_Legendary";
	public const string SEED_LEGENDARY_BIG_SPRITE_NAME = "img_luckydraw_Item_LegendaryBig";

	/// <summary>
	/// Unlike the other prizes, the legendary gem has a single sprite name rather than a small and
	/// big pair.
	/// </summary>
	public const string GEM_LEGENDARY_SPRITE_NAME = "img_luckydraw_BoardItem";
	public const string EVEN_NUMBER_BG_SPRITE_NAME = "img_luckydraw_BoardItemBG_First00";
	public const string ODD_NUMBER_BG_SPRITE_NAME = "img_luckydraw_BoardItemBG_Second00";
	public const string EVEN_NUMBER_COVER_SPRITE_NAME = "img_luckydraw_BoardItemBG_First01";
	public const string ODD_NUMBER_COVER_SPRITE_NAME = "img_luckydraw_BoardItemBG_Second01";
}
