/*
 * Every time the object is enabled, tweens its alpha to 0 over m_fDuration seconds, then back to 1
 * over the same time, then calls NextFuncCall.
 */
using UnityEngine;
using System.Collections;

public class FadeEvent : MonoBehaviour {	
	public float m_fDuration = 3.0f;
	
	
	void OnEnable()
	{
		StartCoroutine(FadeOut());
	}

	IEnumerator FadeOut()
	{
		TweenAlpha.Begin(this.gameObject, m_fDuration, 0f);

		yield return new WaitForSeconds(m_fDuration);
		
		TweenAlpha.Begin(this.gameObject, m_fDuration, 1f);
		
		yield return new WaitForSeconds(m_fDuration);
		
		NextFuncCall();
	}
	
	void NextFuncCall()
	{

	}
}
