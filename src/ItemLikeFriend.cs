/*
 * Drives one slot in a like list; a slot holds a liked user's nickname and photo, or is empty, or
 * is a gift slot. SetLikeItem fills the slot and subscribes to PlayerPhotoManager for that
 * member's photo, and EmptyLikeItem clears it. InitLikeFriend switches the icons, background and
 * collider for each state. Clicking a filled slot asks for that user's details. Clicking an empty
 * slot sends a like for the user set by SetTargetUserNo, checking the list chosen by
 * SetLikeListType.
 */
using UnityEngine;

public class ItemLikeFriend : MonoBehaviour
{
    [SerializeField]
    protected UISprite _spriteBG;
    [SerializeField]
    protected UISprite _spriteIconLike;
    [SerializeField]
    protected UISprite _spriteIconLikeGold;
    [SerializeField]
    protected UISprite _spriteIconGift;
    [SerializeField]
    protected UILabel _labelNick;
    [SerializeField]
    protected UITexture _texPhoto;
    [SerializeField]
    protected BoxCollider _boxCollider;
	
    /// <summary>
    /// Member number the photo handler is registered under; SetLikeItem and OnDestroy unregister by
    /// it.
    /// </summary>
    long _llMemberNo;
    string _strMemberId;

	/// <summary>
	/// Null when the slot is empty, which sends clicks to the like branch.
	/// </summary>
	HorseRace_LikeInfo _likeInfo;
	long _llTargetUserNo;

	LIKELIST_TYPE _likeListType = LIKELIST_TYPE.LIST1;

    void OnDestroy()
    {
		if (null != PlayerPhotoManager.GetInstance())
		{
			PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
		}
    }

    void OnPlayerPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
    {
        // Ignores downloads for other members; guest-type photos are swapped for the default guest
        // texture.
        if (_llMemberNo == llMemberNo)
        {
            if (PlayerPhotoManager.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType()))
            {
                _texPhoto.mainTexture = PlayerPhotoManager.Inst.GetDefaultGuestTexture();
            }
            else
            {
                _texPhoto.mainTexture = texPhoto;
            }
        }
    }

    public void OnClickItem()
    {
		if (_likeInfo != null)
		{
			// Clicking one's own filled slot does nothing.
			if (_likeInfo.llUserNo != Singleton<GlobalData>.Inst.GetMyUserNo())
				SendPacketProcessing.Inst.Cmd_HorseRace_UserDetailInfo_Req(_likeInfo.llUserNo, true);
		}
		else
		{
			if (_llTargetUserNo != Singleton<GlobalData>.Inst.GetMyUserNo())	//내 등록은 하지 않는다.
			{
				bool bDuplicatedCheck = false;

				//Add시 이미 등록된 자는 Add하지 않는다.
				System.Collections.Generic.List<HorseRace_LikeInfo> likeInfo = Singleton<GlobalData>.Inst._vecLikeInfo1;
				// Any list type other than LIST2 uses the first like list.
				if(_likeListType == LIKELIST_TYPE.LIST2)
				{
					likeInfo = Singleton<GlobalData>.Inst._vecLikeInfo2;
				}

				// The scan looks for the current user's own number in the chosen list. A hit shows
				// the localized Like_Duplicated notice with button type 0 instead of sending the
				// request.
				for (int i = 0; i < likeInfo.Count; i++)
				{
					if (likeInfo[i].llUserNo == Singleton<GlobalData>.Inst.GetMyUserNo())
					{
						bDuplicatedCheck = true;
						break;
					}
				}

				if (!bDuplicatedCheck)
				{
					SendPacketProcessing.Inst.Cmd_HorseRace_Set_Like_Req(_llTargetUserNo);
				}
				else
				{
					MsgBox msgBox = PopupManager.CreateMsgBox();

					if (msgBox != null)
					{
						msgBox.SetButtonType(0);
						msgBox.SetMsg(Global.Inst.GetLocalizationValue("Like_Duplicated"));
						msgBox.InstantShow();
					}
				}
			}
		}
    }

	public void SetTargetUserNo(long llTargetUserNo)
	{
		_llTargetUserNo = llTargetUserNo;
	}

    public void SetLikeItem(HorseRace_LikeInfo likeInfo)
    {
        // Drops the handler for the slot's previous member before switching, so a reused slot
        // doesn't receive that member's photo.
        PlayerPhotoManager.Inst.RemovePlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);

		_likeInfo = likeInfo;

		// Set before InitLikeFriend, which compares this label with the player's nickname to
		// disable the collider on their own entry.
		_labelNick.text = likeInfo.strNickName;

        InitLikeFriend(LIKE_TYPE.EXIST);

        _strMemberId = likeInfo.strNickName;

        _llMemberNo = likeInfo.llMemberNo;

        PlayerPhotoManager.Inst.AddPlayerPhotoHandler(_llMemberNo, OnPlayerPhotoDownload);
        // The handler is registered before the request, so it is in place whenever the photo
        // arrives.
        PlayerPhotoManager.Inst.GetPlayerPhoto(_llMemberNo);
    }

	public void SetLikeListType(LIKELIST_TYPE likeListType)
	{
		_likeListType = likeListType;
	}

    public void EmptyLikeItem()
    {
        _likeInfo = null;
        InitLikeFriend(LIKE_TYPE.EMPTY);
    }

    public void InitLikeFriend(LIKE_TYPE type)
    {
        if (type == LIKE_TYPE.EMPTY)
        {
            _spriteIconLike.gameObject.SetActive(true);
            _spriteIconLikeGold.gameObject.SetActive(false);
			_texPhoto.gameObject.SetActive(false);
            _spriteIconGift.gameObject.SetActive(false);
            _spriteBG.spriteName = "btn_like_nor(20.20)(20.20)";
            _labelNick.text = string.Empty;
			_boxCollider.enabled = true;
        }
        else if (type == LIKE_TYPE.EXIST)
        {
            _spriteIconLike.gameObject.SetActive(false);
            _spriteIconLikeGold.gameObject.SetActive(true);
			_texPhoto.gameObject.SetActive(true);
            _spriteIconGift.gameObject.SetActive(false);
            _spriteBG.spriteName = "btn_like_sel(20.20)(20.20)";
			if (_labelNick.text == Singleton<GlobalData>.Inst.GetMyNickname())
				_boxCollider.enabled = false;
			else
				_boxCollider.enabled = true;
        }
        else if (type == LIKE_TYPE.GIFT)
        {
            _spriteIconLike.gameObject.SetActive(false);
            _spriteIconLikeGold.gameObject.SetActive(false);
            _texPhoto.gameObject.SetActive(false);
            _spriteIconGift.gameObject.SetActive(true);
            _spriteBG.spriteName = "btn_like_nor(20.20)(20.20)";
			_labelNick.text = string.Empty;
			_boxCollider.enabled = true;
        }
    }
}
