/*
 * Loops the title emblem animation. Each cycle resets the emblem after a random 3 to 5 seconds and
 * plays the three lights at 0.8, 1.5 and 2.2 seconds.
 */
using UnityEngine;

public class TitleSceneUI : MonoSingleton<TitleSceneUI>
{
	public GameObject _goEmblem;
	public GameObject[] _goLight = new GameObject[3];
	// Use this for initialization
	void Start () {
		ShowEmblemAni();
	}
	
	void EmblemAni()
	{
		_goEmblem.GetComponent<UISpriteAnimation>().ResetToBeginning();
		
		// Rescheduling here keeps the cycle going. Since the emblem waits at least 3 s, all three
		// lights fire before the next cycle starts. OnDestroy cancels any pending invokes.
		ShowEmblemAni();
	}
	
	void ShowEmblemAni()
	{
		float fTime = Random.Range(3f, 5f);
		Invoke("EmblemAni", fTime);
		Invoke("LightAni1", 0.8f);
		Invoke("LightAni2", 1.5f);
		Invoke("LightAni3", 2.2f);
	}
	
	void LightAni1()
	{
		LightAni(0);
	}
	
	void LightAni2()
	{
		LightAni(1);
	}
	
	void LightAni3()
	{
		LightAni(2);
	}
	
	/// <summary>
	/// Replays every alpha tween and the scale tween on the chosen light.
	/// </summary>
	void LightAni(int idx)
	{
		_goLight[idx].SetActive(true);
		
		TweenAlpha[] tAlpha = _goLight[idx].GetComponents<TweenAlpha>();
		for(int i = 0; i < tAlpha.Length; ++i)
		{
			tAlpha[i].ResetToBeginning();
			tAlpha[i].enabled = true;	
		}
		
		_goLight[idx].GetComponent<TweenScale>().ResetToBeginning();
		_goLight[idx].GetComponent<TweenScale>().enabled = true;
	}
	
	void OnDestroy()
	{
		CancelInvoke();
	}
}
