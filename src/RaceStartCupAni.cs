/*
 * Shows the cup banner for a race. An encoded race type is split into a cup number, which picks
 * the icon and name sprites, and a round, which picks one overlay object. The basic cup object is
 * always switched on.
 */
using UnityEngine;

public class RaceStartCupAni : MonoBehaviour {

	[SerializeField]	protected GameObject		_cupBasic;
	[SerializeField]	protected GameObject		_cupFinal;
	
	[SerializeField]	protected GameObject		_cupGrandPrix;
	[SerializeField]	protected GameObject		_cupGrandFinal;
	
	
	[SerializeField]	protected UISprite			_spriteCup;
	[SerializeField]	protected UISprite			_spriteCupName;

	/// <summary>
	/// Turns off all four cup objects. Call this before a new SetCupType call, because SetCupType
	/// only ever activates objects.
	/// </summary>
	public void HideCupAni( ) {
		_cupBasic.SetActive(false);
		_cupFinal.SetActive(false);
		_cupGrandPrix.SetActive(false);
		_cupGrandFinal.SetActive(false);
	}

	public void ShowDerbyCup( ) {
		SetCupType(100);
	}
	
	public void ShowDerbyCupFinal( ) {
		SetCupType(101);
	}
	
	public void ShowDerbyCupGrandPrix( ) {
		SetCupType(110);
	}
	
	public void ShowDerbyCupGrandFinal( ) {
		SetCupType(111);
	}

	/// <summary>
	/// Example: 111 splits into cup 1 and round 11, giving the Derby sprites plus the grand final
	/// and basic objects. Cup numbers outside 1 to 4 keep the current sprites.
	/// </summary>
	public void SetCupType( int nRaceType ) {
		int	nCupType	= nRaceType / 100;
		int	nRound		= nRaceType % 100;
		
		if ( nRound == 1 ) {
			_cupFinal.SetActive(true);
			
		} else if ( nRound == 10 ) {
			_cupGrandPrix.SetActive(true);
			
		} else if ( nRound == 11 ) {
			_cupGrandFinal.SetActive(true);
		}
		
		if ( nCupType == 1 ) {
			_spriteCup.spriteName		= "RaceCup_Icon_Derby";
			_spriteCupName.spriteName	= "RaceCup_ImFont_Derby";
		} else if ( nCupType == 2 ) {
			_spriteCup.spriteName		= "RaceCup_Icon_Queens";
			_spriteCupName.spriteName	= "RaceCup_ImFont_Queens";
		} else if ( nCupType == 3 ) {
			_spriteCup.spriteName		= "RaceCup_Icon_King";
			_spriteCupName.spriteName	= "RaceCup_ImFont_Kings";
		} else if ( nCupType == 4 ) {
			_spriteCup.spriteName		= "RaceCup_Icon_Royal";
			_spriteCupName.spriteName	= "RaceCup_ImFont_Royal";
		}
		
		_cupBasic.SetActive(true);
	}
	
	
}
