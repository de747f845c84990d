/*
 * While enabled, restarts the sprite animation every five seconds, the first time five seconds
 * after enabling.
 */
using UnityEngine;

public class SpriteGoldAni : MonoBehaviour
{
	void OnEnable()
	{
		InvokeRepeating("OnGoldAni", 5f, 5f);
	}

	void OnDisable()
	{
		CancelInvoke();
	}

	void OnGoldAni()
	{
		GetComponent<UISpriteAnimation>().ResetToBeginning();
		GetComponent<UISpriteAnimation>().enabled = true;
	}

}
