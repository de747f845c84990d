/*
 * Shows the player's nickname line and Club K badge. Both refresh on enable when logged in, and
 * again on Nickname and ClubK updates until disable.
 */
using UnityEngine;

public class MyInfo_NicknameInfo : MonoBehaviour
{
	[SerializeField]
	private UILabel _lableNicknameInfo;

    [SerializeField]
    private UISprite _spriteClubK;

	void OnEnable()
	{
        if (Global.Inst.IsLogined() == true)
        {
            Global.Inst.AddDelegate(UPDATE_TYPE.ClubK, new Global.CallFunc(UpdateClubK));
            Global.Inst.AddDelegate(UPDATE_TYPE.Nickname, new Global.CallFunc(UpdateNickname));

            UpdateClubK();
            UpdateNickname();
        }
	}

	void OnDisable()
	{
		if(Global.GetInstance() != null)
		{
            Global.Inst.RemoveDelegate(UPDATE_TYPE.Nickname, new Global.CallFunc(UpdateNickname));
            Global.Inst.RemoveDelegate(UPDATE_TYPE.ClubK, new Global.CallFunc(UpdateClubK));
		}
	}

    public void UpdateNickname()
    {
        // The localized MyInfo_Info string is the format, with the nickname filling {0}.
        string strText = string.Format(Global.Inst.GetLocalizationValue("MyInfo_Info"), GlobalData.Inst.GetMyNickname());
        _lableNicknameInfo.text = strText;
    }

    public void UpdateClubK()
    {
        int nClubKIndex = GlobalData.Inst.GetMyClubKIndex();
        // For example, index 3 shows the sprite named by GetMyClubKSpriteName, while 0 or 11 hides
        // the badge.
        if (nClubKIndex >= 1 && nClubKIndex <= 10)      // 1~10위 클럽K
        {
            _spriteClubK.spriteName = Global.Inst.GetMyClubKSpriteName();
            _spriteClubK.gameObject.SetActive(true);
        }
        else
        {
            _spriteClubK.gameObject.SetActive(false);
        }
    }
}
