/*
 * Drives one digit of a roulette result display. SetNumber stores the target digit, starts the
 * Animation and sets isAnim, after which each Update cycles the full and half digit sprites
 * through 0 to 9 for a rolling look. OnAnimEnd stops the cycling, hides the default and half
 * sprites, shows the stored digit and passes this GameObject to m_callback_OnAnimEnd.
 * SetNumberNoAni shows a digit directly, without rolling.
 */
using UnityEngine;

public class RouletteOutcomeNum : MonoBehaviour
{
	[SerializeField] private Animation anim;
	[SerializeField] private UISprite defaultNum;
	[SerializeField] private UISprite fullNum;
	[SerializeField] private UISprite halfNum;
	[SerializeField] private UISprite rotateBG;
	
	private int number;
	
	private bool isAnim;
	private int animNumber;
	private float animTime;
	
	public System.Action<GameObject> m_callback_OnAnimEnd = null;
	
	public void Init()
	{
		defaultNum.gameObject.SetActive(true);
		fullNum.gameObject.SetActive(false);
		halfNum.gameObject.SetActive(false);
		rotateBG.gameObject.SetActive(false);
	}
	
	public void SetNumberNoAni(int num)
	{
		defaultNum.gameObject.SetActive(false);
		halfNum.gameObject.SetActive(false);
		fullNum.gameObject.SetActive(true);
		SetSprite(fullNum, num);
	}
	
	public void SetNumber(int num)
	{
		number = num;
		anim.Play();
		isAnim = true;
		animNumber = 0;
	}
	
	public void SetDot()
	{
		fullNum.spriteName = "Icon_Numdot";
		fullNum.gameObject.SetActive(true);
	}
	
	void Update()
	{
		if(isAnim == true)
			UpdateAnim();
	}
	
	private void UpdateAnim()
	{
		// Time accumulates across frames and only 0.02 is subtracted per step, so leftover time
		// carries over: a frame with deltaTime 0.05 steps once and leaves 0.03, which steps again
		// on the next frame. At most one step runs per frame.
		animTime += Time.deltaTime;
		if(animTime < 0.02f)
			return;
		animTime -= 0.02f;
		
		switch(animNumber)
		{
		case 0:
			fullNum.spriteName = "Icon_Num0";
			halfNum.spriteName = "Icon_Num1half";
			animNumber = 1;
			break;
		case 1:
			fullNum.spriteName = "Icon_Num1";
			halfNum.spriteName = "Icon_Num2half";
			animNumber = 2;
			break;
		case 2:
			fullNum.spriteName = "Icon_Num2";
			halfNum.spriteName = "Icon_Num3half";
			animNumber = 3;
			break;
		case 3:
			fullNum.spriteName = "Icon_Num3";
			halfNum.spriteName = "Icon_Num4half";
			animNumber = 4;
			break;
		case 4:
			fullNum.spriteName = "Icon_Num4";
			halfNum.spriteName = "Icon_Num5half";
			animNumber = 5;
			break;
		case 5:
			fullNum.spriteName = "Icon_Num5";
			halfNum.spriteName = "Icon_Num6half";
			animNumber = 6;
			break;
		case 6:
			fullNum.spriteName = "Icon_Num6";
			halfNum.spriteName = "Icon_Num7half";
			animNumber = 7;
			break;
		case 7:
			fullNum.spriteName = "Icon_Num7";
			halfNum.spriteName = "Icon_Num8half";
			animNumber = 8;
			break;
		case 8:
			fullNum.spriteName = "Icon_Num8";
			halfNum.spriteName = "Icon_Num9half";
			animNumber = 9;
			break;
		// Case 9 lands here and wraps the cycle back to 0.
		default:
			fullNum.spriteName = "Icon_Num9";
			halfNum.spriteName = "Icon_Num0half";
			animNumber = 0;
			break;
		}
	}
	
	private void SetSprite(UISprite sprite, int num)
	{
		// A digit of 7 gives the sprite name Icon_Num7, and no range check is made.
		sprite.spriteName = "Icon_Num" + num;
	}
	
	private void OnAnimEnd()
	{
		isAnim = false;
		defaultNum.gameObject.SetActive(false);
		halfNum.gameObject.SetActive(false);
		SetSprite(fullNum, number);
		
		if (m_callback_OnAnimEnd != null)
			m_callback_OnAnimEnd(gameObject);
	}
}
