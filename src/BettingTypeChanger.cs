/*
 * Switches the UISprite on the same GameObject to the image for a betting type, using the enum's
 * integer value as the index into a name table.
 */
using UnityEngine;

	
public class BettingTypeChanger : MonoBehaviour
{
	private UISprite spBetType;

	//ENUM_BETTING_TYPE 테이블 순으로 넣어야함.
	private string[] strSpriteNames = new string[7] {string.Empty,
													"bet_popup_dan",
													"bet_popup_yeon",
													"bet_popup_bok",
													"bet_popup_ssang",
													"bet_popup_bok2",
													"bet_popup_sam" 
													};
	
	void Awake()
	{
		spBetType = transform.GetComponent<UISprite>();
	}

	
	public void SetBettingType(ENUM_BETTING_TYPE eType)
	{
		//none dosen't exist Betting Type.
		if(eType <= ENUM_BETTING_TYPE.BT_NONE || (int)eType >= strSpriteNames.Length) {
			Debug.LogWarning("[BettingTypeChanger : SetBettingType] Unknown Betting Type : " + eType);
			return;
		}

		spBetType.spriteName = strSpriteNames[(int)eType];
	}
	
}
