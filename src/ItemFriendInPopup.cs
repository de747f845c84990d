/*
 * Renders one selectable friend row inside a popup. SetData casts the supplied object to
 * HorseRace_FriendInfo, keeps the row index and fills labels, icons and the photo. OnClickSelect
 * reports that index through BtnClickDelegate, and SelectItem switches between the selected and
 * unselected look. The member photo arrives through a PlayerPhotoManager handler that is swapped
 * on each fill and removed in OnDestroy.
 */
using UnityEngine;

public class ItemFriendInPopup : MonoBehaviour {

    [SerializeField]
    protected UISprite _spriteBG;

    [SerializeField]
    protected UILabel _labelNick;

    [SerializeField]
    protected UILabel _labelBottom1;

    [SerializeField]
    protected UILabel _labelBottom2;

	[SerializeField]
	protected UISprite _spriteOnline;

    [SerializeField]
    protected GameObject _btnSelect;

    [SerializeField]
    protected UISprite _spriteCheck;

	[SerializeField]
	protected UISprite _spriteClubK;

	[SerializeField]
	protected UITexture _texPhoto;

	[SerializeField]
	private UILabel _labelLevel;

    public Defines.BtnClickDelegate BtnClickDelegate;
    private int _index;
    public HorseRace_FriendInfo _itemData;

    private long _llMemberNo;
    private string _strNick;

    public void SetData(object data, int i)
    {
        // The cast throws if data is not a HorseRace_FriendInfo.
        _itemData = (HorseRace_FriendInfo)data;
        _index = i;
        SetFriendItem(_itemData);
    }

	public void SetFriendItem(HorseRace_FriendInfo itemData)
    {
		// Detaches the handler for the previously shown member before registering for the new one;
		// unlike ItemFriend, this and a new photo request happen on every call, even for the same
		// member.
		PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);

		_labelNick.text = itemData.strNickName;
        _labelBottom1.text = string.Empty;
		_labelBottom2.text = string.Empty;
		
		_strNick = itemData.strNickName;
		
		if (itemData.bIsOnline)
			_spriteOnline.spriteName = "icon_online_on";
		else
			_spriteOnline.spriteName = "icon_online_off";
		
		// Each refill resets the buttons to the unselected state, but the background sprite is
		// changed only in SelectItem.
		_btnSelect.SetActive(true);
		_spriteCheck.gameObject.SetActive(false);
		
		string world = MonoSingleton<Global>.Inst.GetLocalizationValue("World" + itemData.nWorld.ToString());
		_labelBottom1.text = string.Format("{0} : {1}", MonoSingleton<Global>.Inst.GetLocalizationValue("World"), world);

		if (itemData.nClubK == 0)
		{
			_spriteClubK.gameObject.SetActive(false);
		}
		else
		{
			_spriteClubK.gameObject.SetActive(true);
			_spriteClubK.spriteName = MonoSingleton<Global>.Inst.GetClubKSpriteName(itemData.nClubK);
		}
		
		_llMemberNo = itemData.llMemberNo;
		
		PlayerPhotoManager.Inst.AddPlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
		PlayerPhotoManager.Inst.GetPlayerPhoto(_llMemberNo);
		
		_labelLevel.text = string.Format("[Lv.{0}]", itemData.nLevel);
    }

	private void OnDestroy()
	{
		if (null != PlayerPhotoManager.GetInstance())
			PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
	}

	private void OnPlayerPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		// Only the photo for the currently shown member is applied; guest photos are replaced with
		// the default guest texture.
		if (_llMemberNo == llMemberNo)
		{
			if (PlayerPhotoManager.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType(), 3))
				_texPhoto.mainTexture = 
					PlayerPhotoManager.Inst.GetDefaultGuestTexture();
			else
				_texPhoto.mainTexture = texPhoto;
		}
	}

    public void OnClickSelect()
    {
        // Does nothing when no owner has assigned the delegate.
        if (BtnClickDelegate != null)
        {
            BtnClickDelegate(_index);
        }
    }

    public void SelectItem(bool bSelect)
    {
        // Selected rows swap the select button for the check mark and use the alternate background
        // sprite; unselected rows restore both.
        if (bSelect)
        {
            _spriteBG.spriteName = "skin_list_bg_02(20.20)(20.20)";
            _btnSelect.SetActive(false);
            _spriteCheck.gameObject.SetActive(true);
            
        }
        else
        {
            _spriteBG.spriteName = "skin_list_bg(20.20)(20.20)";
            _btnSelect.SetActive(true);
            _spriteCheck.gameObject.SetActive(false);
        }
    }
}
