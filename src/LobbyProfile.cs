/*
 * Fills the lobby profile panel with the player's nickname, ClubK sprite, level text, experience
 * bar, percentage and level-reward gift marker from GlobalData, Global and EventMasterManager.
 * While enabled and logged in, it listens for three Global update types and refreshes each part at
 * once. The click handlers only open the matching window, popup or shop.
 */
using UnityEngine;
using XDR;

public class LobbyProfile : MonoBehaviour
{
    /// <summary>
    /// Width in pixels of the experience bar at 100 percent.
    /// </summary>
    private const float EXP_BAR_MAX_WIDTH = 182f;

    [SerializeField]
	private UILabel 			_labelID;

    [SerializeField]
    private UILabel             _labelLevel;

	[SerializeField]
	private UISprite            _spriteClubK;
	
	[SerializeField]
    private UISprite            _spriteClubKBG;

    [SerializeField]
    private GameObject          _goLevelRewardGift;

    [SerializeField]
    private UISprite            _spriteExpBar;

    [SerializeField]
    private UILabel             _labelExpBarPercent;

	int nGem;
	long llGCoin;
	long llTicket;
    int nLevel;
    int nWorld;

    void OnEnable()
    {
        // Registers and refreshes only when logged in; OnDisable removes the same three delegates.
        if (MonoSingleton<Global>.Inst.IsLogined())
        {
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.Nickname, this.UpdateNickname);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.ClubK, this.UpdateClubK);
            MonoSingleton<Global>.Inst.AddDelegate(UPDATE_TYPE.Level, this.UpdateLevel);

            this.UpdateNickname();
            this.UpdateClubK();
            this.UpdateLevel();
        }
    }
    void OnDisable()
    {
        if (MonoSingleton<Global>.GetInstance() != null)
        {
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.Nickname, this.UpdateNickname);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.ClubK, this.UpdateClubK);
            MonoSingleton<Global>.Inst.RemoveDelegate(UPDATE_TYPE.Level, this.UpdateLevel);
        }
    }
    
	public void UpdateNickname()
	{
		_labelID.text = Singleton<GlobalData>.Inst.GetMyNickname();
	}

	public void UpdateClubK()
	{
		_spriteClubK.spriteName = MonoSingleton<Global>.Inst.GetMyClubKSpriteName();
	}

    public void UpdateLevel()
    {
	    int nLevel = Singleton<GlobalData>.Inst.GetMyLevel();
        _labelLevel.text = Singleton<GlobalData>.Inst.GetMyLevelString();

        // Set exp bar graph and percent
        HorseRace_UserDetailInfo detailInfo = Singleton<GlobalData>.Inst._myInfo.UserDetailInfo;
        // fPercent is scaled as 0 to 100 here: 50 gives a width of 50 * 182 / 100 = 91, with the
        // cast truncating any fraction.
        float fPercent = Singleton<GlobalData>.Inst.GetLevelExpPercentage(detailInfo.nLevel, detailInfo.llExp);
        _spriteExpBar.width = (int)(fPercent * EXP_BAR_MAX_WIDTH / 100);

		// (int)(p * 100) / 100 uses integer division and yields p's whole part. A whole value such
		// as 50 shows as "50%", while 37.254 gives 37, which differs, so it shows as "37.25%".
		int val = (int)(fPercent * 100) / 100;
		if (val == fPercent)
		{
			_labelExpBarPercent.text = string.Format("{0}%", fPercent);
		}
		else
		{
			_labelExpBarPercent.text = string.Format("{0:0.00}%", fPercent);
		}
        // Uses the level from GetMyLevel, not detailInfo.nLevel, to decide whether the gift marker
        // shows.
        bool bVisibleRewardGift = Singleton<EventMasterManager>.Inst.IsRewardNextLevel( nLevel );
        ShowLevelRewardGift( bVisibleRewardGift );
    }
    
	public void OnClickProfile()
	{
        MonoSingleton<Global>.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.MYINFO);
	}

	public void OnClickClubK()
	{
		PopupClubK.Create().InstantShow();
	}

	public void OnClickNewMessage()
	{
        PopupFriendList.Create().InstantShow();
	}

	public void OnClickGemShop()
	{
        MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Gem);
	}

	public void OnClickGCoinShop()
	{
        MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.GCoin);
	}

	public void OnClickTicketShop()
	{
        MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Ticket);
	}

    public void OnClickCarrotShop()
    {
        MonoSingleton<Global>.Inst.GoToShop(SHOPTYPE.Carrot);
    }


    public void ShowLevelRewardGift( bool bShow )
    {
        _goLevelRewardGift.SetActive(bShow);
    }

    public void OnClickLevelRewardGift()
	{
		
    }
}
