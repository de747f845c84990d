/*
 * Holds inspector-assigned background, inner background, five coin sprites and a bet-type label
 * for an exotic-bet button.
 */
using UnityEngine;

public class BettingPopupExoticButtons : MonoBehaviour
{
	public UISprite spBack;
	public UISprite spInnerBack;
	public UISprite spCoin1;
	public UISprite spCoin2;
	public UISprite spCoin3;
	public UISprite spCoin4;
	public UISprite spCoin5;
	public UILabel lbBetTypeText;
	
	void SetBetType()
	{
		
	}
}
