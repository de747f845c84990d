/*
 * Plays the replay or winner banner. ShowReplayAni and ShowCeremonyAni reset every sprite, choose
 * the text sprites, and restart the background, bottom text, main text and slide tweens.
 * MoveAniEnd, TextAniEnd and WinnerNumAniEnd each advance one later step when called. The second
 * text line fades in. Then replay swaps it for a third line while the ceremony reveals the winner
 * number. Finally three lights flash in turn every seven seconds. _raceState, set by the Show
 * methods, decides which branch TextAniEnd takes.
 */
using UnityEngine;

public class SimWinnerAni : MonoBehaviour
{	
	public 	UISprite 		_spriteBG;			// 배경
	public 	UISprite		_spriteBottomText;	// 바텀 텍스트
	public 	UISprite		_spriteText;		// Winner, Replay
	public 	UISprite		_spriteText2;		// Effect, Please.
	public 	UISprite		_spriteReplayText3;	// YouBounsAdd 텍스트
	public 	UISprite		_spriteWinnerNum;	// 승자마번
	public	UISprite[]		_spriteWinnerLight = new UISprite[3];
	
	private RACE_STATE 		_raceState = RACE_STATE.REPLAY;
	/// <summary>
	/// Forms the sprite name winner_num_ plus this value, and keeps 10 until set from outside.
	/// </summary>
	public int 				_nWinnerHorseNum = 10;
	
	private void OnEnable()
	{
	}	
	
	private void OnDisable()
	{
		// Stops the light loop and any pending light calls.
		CancelInvoke();
	}	
	
	private void Init()
	{
		_spriteBG.gameObject.SetActive( false );
		_spriteBottomText.gameObject.SetActive( false );
		_spriteText.gameObject.SetActive( false );
		_spriteText2.gameObject.SetActive( false );
		_spriteReplayText3.gameObject.SetActive( false );
		_spriteWinnerNum.gameObject.SetActive( false );
		_spriteWinnerLight[0].gameObject.SetActive( false );
		_spriteWinnerLight[1].gameObject.SetActive( false );
		_spriteWinnerLight[2].gameObject.SetActive( false );

		// The object is deactivated here, and the Show methods reactivate it last, after every
		// tween has been reset.
		gameObject.SetActive( false );
	}
	
	public void ShowReplayAni()
	{
		_raceState = RACE_STATE.REPLAY;
		Init();
		
		_spriteText.spriteName = "replay_text";
		_spriteText2.spriteName = "replay_text2";
		
		
		// Each tween is reset and then enabled, so it replays from its start values every time the
		// banner is shown.
		_spriteBG.GetComponent<TweenAlpha>().ResetToBeginning();
		_spriteBG.GetComponent<TweenAlpha>().enabled = true;
		_spriteBG.gameObject.SetActive( true );
		
		_spriteBottomText.GetComponent<TweenAlpha>().ResetToBeginning();
		_spriteBottomText.GetComponent<TweenAlpha>().enabled = true;
		_spriteBottomText.GetComponent<TweenScale>().ResetToBeginning();
		_spriteBottomText.GetComponent<TweenScale>().enabled = true;
		_spriteBottomText.gameObject.SetActive( true );
		
		_spriteText.GetComponent<TweenAlpha>().ResetToBeginning();
		_spriteText.GetComponent<TweenAlpha>().enabled = true;
		_spriteText.GetComponent<TweenScale>().ResetToBeginning();
		_spriteText.GetComponent<TweenScale>().enabled = true;
		_spriteText.gameObject.SetActive( true );
				
		gameObject.GetComponent<TweenPosition>().ResetToBeginning();
		gameObject.GetComponent<TweenPosition>().enabled = true;
		
		gameObject.SetActive( true );
	}
	
	public void ShowCeremonyAni()
	{
		_raceState = RACE_STATE.CEREMONY;
		Init();
		
		_spriteText.spriteName = "winner_text";
		_spriteText2.spriteName = "winner_text2";
		
		
		_spriteBG.GetComponent<TweenAlpha>().ResetToBeginning();
		_spriteBG.GetComponent<TweenAlpha>().enabled = true;
		_spriteBG.gameObject.SetActive( true );
		
		_spriteBottomText.GetComponent<TweenAlpha>().ResetToBeginning();
		_spriteBottomText.GetComponent<TweenAlpha>().enabled = true;
		_spriteBottomText.GetComponent<TweenScale>().ResetToBeginning();
		_spriteBottomText.GetComponent<TweenScale>().enabled = true;
		_spriteBottomText.gameObject.SetActive( true );
		
		_spriteText.GetComponent<TweenAlpha>().ResetToBeginning();
		_spriteText.GetComponent<TweenAlpha>().enabled = true;
		_spriteText.GetComponent<TweenScale>().ResetToBeginning();
		_spriteText.GetComponent<TweenScale>().enabled = true;
		_spriteText.gameObject.SetActive( true );
				
		gameObject.GetComponent<TweenPosition>().ResetToBeginning();
		gameObject.GetComponent<TweenPosition>().enabled = true;
		
		gameObject.SetActive( true );
	}
	
	public void HideAni()
	{
		Init();
		
		gameObject.SetActive( false );
	}
	
	public void MoveAniEnd()
	{
		// The sprite may carry several alpha tweens, and all of them restart together.
		TweenAlpha[] tweenAlpha = _spriteText2.GetComponents<TweenAlpha>();
		for(int i = 0; i < tweenAlpha.Length; ++i)
		{
			tweenAlpha[i].ResetToBeginning();
			tweenAlpha[i].enabled = true;
		}
		
		_spriteText2.gameObject.SetActive( true );
	}
		
	public void TextAniEnd()
	{
		// Replay swaps the second line for the third text. The ceremony keeps the second line and
		// adds the winner number.
		if( _raceState == RACE_STATE.REPLAY )
		{
			_spriteText2.gameObject.SetActive( false );
			_spriteReplayText3.gameObject.SetActive( true );
		}
		else if( _raceState == RACE_STATE.CEREMONY )
		{
			_spriteWinnerNum.spriteName = "winner_num_"+_nWinnerHorseNum.ToString();
			_spriteWinnerNum.GetComponent<TweenAlpha>().ResetToBeginning();
			_spriteWinnerNum.GetComponent<TweenAlpha>().enabled = true;
			_spriteWinnerNum.GetComponent<TweenScale>().ResetToBeginning();
			_spriteWinnerNum.GetComponent<TweenScale>().enabled = true;
			_spriteWinnerNum.gameObject.SetActive( true );
			
		}
	}
	
	public void WinnerNumAniEnd()
	{
		// The first run happens at once and then repeats every 7 seconds. Init deactivates the
		// object, which calls OnDisable, so HideAni or a new Show call stops the loop.
		InvokeRepeating("WinnerNumAni", 0f, 7f);		
	}
	
	void WinnerNumAni()
	{		
		WinnerLightAni1();
		// Within each 7-second cycle the lights start at 0, 0.8 and 1.6 seconds.
		Invoke("WinnerLightAni2", 0.8f );
		Invoke("WinnerLightAni3", 1.6f );
	}
	
	void WinnerLightAni1()
	{		
		WinnerLightAni( 0 );
	}
	
	void WinnerLightAni2()
	{
		WinnerLightAni( 1 );
	}
	
	void WinnerLightAni3()
	{
		WinnerLightAni( 2 );
	}
	
	void WinnerLightAni( int idx )
	{
		// Each light restarts its scale tween and all of its alpha tweens. Once shown, it stays
		// active until Init hides it.
		_spriteWinnerLight[idx].GetComponent<TweenScale>().ResetToBeginning();
		_spriteWinnerLight[idx].GetComponent<TweenScale>().enabled = true;
		
		TweenAlpha[] tweenAlpha = _spriteWinnerLight[idx].GetComponents<TweenAlpha>();
		for(int i = 0; i < tweenAlpha.Length; ++i)
		{
			tweenAlpha[i].ResetToBeginning();
			tweenAlpha[i].enabled = true;
		}
		
		_spriteWinnerLight[idx].gameObject.SetActive( true );		
	}
}
