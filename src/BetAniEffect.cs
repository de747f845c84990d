/*
 * Sizes and places the bet-placed effect to fit the kind of betting button it appears on, then
 * starts its animation. SetBetType picks one layout: text scale, light and line sprite sizes, and
 * ticket position. It then chooses the animation clip through IsBetEffectEmphasis, which compares
 * the ticket count against a threshold for the current channel level.
 */
using UnityEngine;

public class BetAniEffect : MonoBehaviour
{
	[SerializeField] private GameObject objTicket;
	[SerializeField] private UISprite spriteLight;
	[SerializeField] private UISprite spriteLine;
	[SerializeField] private GameObject objXpText;
	[SerializeField] private GameObject objXpTextEmphasis;
	
	public void SetBetType(bool bQuick, ENUM_BETTING_TYPE eBetType, long llBetTicketCount)
	{
		// Quick betting takes priority, so its layout is used whatever eBetType holds.
		if (bQuick == true)
		{	// 퀵배팅
			objXpText.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			objXpTextEmphasis.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			
			spriteLight.width = 148;
			spriteLight.height = 89;
			
			spriteLine.width = 158;
			spriteLine.height = 103;
			
			objTicket.transform.localPosition = new Vector3(-43.0f, 17.0f, 0.0f);
		}
		else
		{	// 배팅 타입
			if (eBetType == ENUM_BETTING_TYPE.BT_ODDEVEN ||
				eBetType == ENUM_BETTING_TYPE.BT_HIGHLOW)
			{	// 홀짝, 고저
				objXpText.transform.localScale = Vector3.one;
				objXpTextEmphasis.transform.localScale = Vector3.one;
				
				spriteLight.width = 220;
				spriteLight.height = 145;
				
				spriteLine.width = 235;
				spriteLine.height = 161;
				
				objTicket.transform.localPosition = Vector3.zero;
			}
			else 
			if (eBetType == ENUM_BETTING_TYPE.BT_SHOW ||
				eBetType == ENUM_BETTING_TYPE.BT_WIN)
			{	// 승식, 연식
				objXpText.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				objXpTextEmphasis.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				
				spriteLight.width = 161;
				spriteLight.height = 104;
				
				spriteLine.width = 170;
				spriteLine.height = 122;
				
				objTicket.transform.localPosition = new Vector3(-31.6f, 20.0f, 0.0f);
			} else 
			if (eBetType == ENUM_BETTING_TYPE.BT_QUINELLA)
			{	// 복승
				objXpText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				objXpTextEmphasis.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				spriteLight.width = 135;
				spriteLight.height = 60;
				
				spriteLine.width = 148;
				spriteLine.height = 73;
				
				objTicket.transform.localPosition = new Vector3(-31.0f, 33.0f, 0.0f);
			}
		}
		
		
		// A bet type matched by no branch above leaves the previous layout in place, and only the
		// animation below still runs.
		Animation ani = GetComponent<Animation>();
		ani.enabled = true;
		
		if (IsBetEffectEmphasis(llBetTicketCount) == true)
		{
			ani.Play("BetBetting_Ani_MoreXP");
		}
		else
		{
			ani.Play("BetBetting_Ani");
		}
	}
	
	public bool IsBetEffectEmphasis(long llBetCount)
	{
		bool bResult = false;
		
		int[] xpMinNum = {25, 250, 1000};
		// The channel level is reduced by one to index xpMinNum, so it must be 1 to 3. For
		// example, level 2 selects 250, and a count of 300 then returns true.
		int xpMinNext = Singleton<GlobalData>.Inst.GetChannelLevel() - 1;
		
		if (xpMinNum[xpMinNext] <= llBetCount)
		{	// 현재 배팅 금액이 승급 조건을 넘겼으면 강조 UI.
			bResult = true;
		}
		
		return bResult;
	}
}
