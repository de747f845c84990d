/*
 * Sets up a trophy display from the same encoded race type. The hundreds part picks the trophy
 * sprite, and the remainder picks the flag and wing decorations.
 */
using UnityEngine;

public class Trophy : MonoBehaviour {

	[SerializeField] protected UISprite			_spriteTrophy;
	[SerializeField] protected UISprite			_spriteFlag;
	
	[SerializeField] protected UISprite			_spriteLeftWing;
	[SerializeField] protected UISprite			_spriteRightWing;
	
	public void SetCupType( int nRaceType ) {
	
		int	nCupType	= nRaceType / 100;
		int	nRound		= nRaceType % 100;
		
		bool	bFinal		= false;
		bool	bGrandPrix	= false;
		
		// Round 1 shows the flag, round 10 the wings, and round 11 both. Any other round, such as
		// 0 from 300, hides all three.
		if ( nRound == 1 ) {
			bFinal = true;
			
		} else if ( nRound == 10 ) {
			bGrandPrix = true;
			
		} else if ( nRound == 11 ) {
			bFinal		= true;
			bGrandPrix	= true;
			
		}
		
		_spriteFlag.gameObject.SetActive(bFinal);
		_spriteLeftWing.gameObject.SetActive(bGrandPrix);
		_spriteRightWing.gameObject.SetActive(bGrandPrix);
		
		// Cup numbers outside 1 to 4 leave the trophy sprite unchanged.
		if ( nCupType == 1 ) {
			_spriteTrophy.spriteName	= "RaceCup_Icon_Derby";
		} else if ( nCupType == 2 ) {
			_spriteTrophy.spriteName	= "RaceCup_Icon_Queens";
		} else if ( nCupType == 3 ) {
			_spriteTrophy.spriteName	= "RaceCup_Icon_King";
		} else if ( nCupType == 4 ) {
			_spriteTrophy.spriteName	= "RaceCup_Icon_Royal";
		}
	}
}
