/*
 * Shows the logged-in player's profile card: nickname, world, level, ClubK badge, best-level
 * ranking and photo. On Start, when logged in, each label updater is registered with Global for
 * its update type and then run once, so the card is filled at once. After that the photo handler
 * is hooked up and profile and ranking data are requested. OnDestroy removes the same handlers,
 * first checking that the Global and photo manager instances still exist.
 */
using UnityEngine;

public class CarrotBoxProfile : MonoBehaviour
{
	public UITexture	_texPhoto;
	public UILabel	_labelID;
	public UILabel	_labelLevelTitle;
	public UILabel	_labelWorldTitle;
	public UILabel	_labelLevel;
	public UILabel	_labelWorld;
	public UILabel	_labelRankAllTitle;
	public UILabel	_labelRankWorldTitle;
	public UILabel	_labelAllTopRatio;
	public UILabel	_labelWorldTopRatio;
	public UILabel	_labelWorldRanking;
	public UILabel	_labelAllTopRanking;
	public UILabel	_labelRankInfo;
	[SerializeField]
	private		UILabel		_labelClubKTitle;										// ClubK 타이틀
	[SerializeField]
	private		UILabel		_labelNoClubK;												// ClubK가 없을 때 보여줄 문구
	[SerializeField]
	private		UISprite	_spriteClubK;												// ClubK 스프라이트
	[SerializeField]
	private		Transform	_goButtonClubK;

	void Start()
	{
		if(Global.Inst.IsLogined())
		{
			Global.Inst.AddDelegate(UPDATE_TYPE.Nickname, UpdateNickname);
			Global.Inst.AddDelegate(UPDATE_TYPE.World, UpdateWorld);
			Global.Inst.AddDelegate(UPDATE_TYPE.MyRankingInfo, UpdateMyRankingInfo);
			Global.Inst.AddDelegate(UPDATE_TYPE.ClubK, UpdateClubK);
			Global.Inst.AddDelegate(UPDATE_TYPE.Level, UpdateLevel);

			UpdateNickname();
			UpdateWorld();
			UpdateMyRankingInfo();
			UpdateClubK();
			UpdateLevel();

			MonoSingleton<PlayerPhotoManager>.Inst.AddMyPhotoHandler(OnMyPhotoDownload);

			Singleton<DerbyHSP>.Inst.OneBuildLoadMyProfile();

			// 내 랭킹정보 요청
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_MyRankingInfo_Req();
		}
	}

	void OnDestroy()
	{
		if(MonoSingleton<Global>.GetInstance())
		{
			Global.Inst.RemoveDelegate(UPDATE_TYPE.Nickname, UpdateNickname);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.World, UpdateWorld);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.MyRankingInfo, UpdateMyRankingInfo);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.ClubK, UpdateClubK);
			Global.Inst.RemoveDelegate(UPDATE_TYPE.Level, UpdateLevel);
		}

		// This is checked apart from Global, so the photo handler is removed whenever the photo
		// manager still exists.
		if(PlayerPhotoManager.GetInstance() != null)
			PlayerPhotoManager.Inst.RemoveMyPhotoHandler(OnMyPhotoDownload);
	}

	public void UpdateNickname()
	{
		_labelID.text = GlobalData.Inst.GetMyNickname();
	}

	public void UpdateClubK()
	{
		// A ClubK index of 0 means no ClubK: the placeholder text is shown instead of the sprite,
		// and the button moves to x -273 instead of -289.
		if(GlobalData.Inst.GetMyClubKIndex() != 0)
		{
			_labelNoClubK.gameObject.SetActive(false);
			_spriteClubK.gameObject.SetActive(true);
			_spriteClubK.spriteName = Global.Inst.GetMyClubKSpriteName();

			Vector3 vPos = _goButtonClubK.localPosition;
			vPos.x = -289f;
			_goButtonClubK.localPosition = vPos;
		}
		else
		{
			_labelNoClubK.gameObject.SetActive(true);
			_spriteClubK.gameObject.SetActive(false);

			Vector3 vPos = _goButtonClubK.localPosition;
			vPos.x = -273f;
			_goButtonClubK.localPosition = vPos;
		}
	}

	public void UpdateLevel()
	{
		_labelLevel.text = string.Format("{0}", GlobalData.Inst.GetMyLevel());
	}

	public void UpdateMyRankingInfo()
	{
		// Until ranking info has been received, all four rank labels show a dash.
		if(GlobalData.Inst.IsReceiveMyRankingInfo() == true)
		{
			const int nCLEAR_BEST_LV = (int)CLEAR_INFO.BEST_LV;

			// Only the BEST_LV entry of _vecMyRankingInfo is shown; a rank of 0 shows a dash for
			// both the rank and its percentage.
			if(GlobalData.Inst._vecMyRankingInfo[nCLEAR_BEST_LV].nAllRank == 0)
			{
				_labelAllTopRanking.text = "-";
				_labelAllTopRatio.text	= "-";
			}
			else
			{
				// The localized NumberRank text is used as a format string that takes the rank
				// number as its first argument.
				_labelAllTopRanking.text = string.Format(Global.Inst.GetLocalizationValue("NumberRank"), GlobalData.Inst._vecMyRankingInfo[(int)CLEAR_INFO.BEST_LV].nAllRank);
				_labelAllTopRatio.text	= GetPercentageString(GlobalData.Inst._vecMyRankingInfo[(int)CLEAR_INFO.BEST_LV].fAllPercent);
			}

			if(GlobalData.Inst._vecMyRankingInfo[nCLEAR_BEST_LV].nWorldRank == 0)
			{
				_labelWorldRanking.text	= "-";
				_labelWorldTopRatio.text	= "-";
			}
			else
			{
				_labelWorldRanking.text	= string.Format(Global.Inst.GetLocalizationValue("NumberRank"), GlobalData.Inst._vecMyRankingInfo[(int)CLEAR_INFO.BEST_LV].nWorldRank);
				_labelWorldTopRatio.text	= GetPercentageString(GlobalData.Inst._vecMyRankingInfo[(int)CLEAR_INFO.BEST_LV].fWorldPercent);
			}
		}
		else
		{
			_labelAllTopRanking.text		= "-";
			_labelAllTopRatio.text		= "-";
			_labelWorldRanking.text		= "-";
			_labelWorldTopRatio.text	= "-";
		}
	}

	private string GetPercentageString(float fPercentage)
	{
		// The localized RankingTop text comes before the value, which has at most two decimals:
		// 12.345 gives "12.35%" and 5 gives "5%".
		string str	= Global.Inst.GetLocalizationValue("RankingTop") + string.Format("{0:0.##}%", fPercentage);
		return str;
	}

	public void UpdateWorld()
	{
		_labelWorld.text = GlobalData.Inst.GetMyWorld();
	}

	public void OnClickRanking()
	{
		Global.Inst.ShowQuickMenuWnd(Global.QUICKMENUWND_TYPE.RANKING);
	}

	public void SetProfileInfo()
	{
	}

	public void OnClickClubK()
	{
		PopupClubK.Create().InstantShow();
	}

	private void OnMyPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		// A missing photo is logged as an error and ignored; a missing thumbnail is ignored
		// without a log, even though only texPhoto is used below.
		if(texPhoto == null)
		{
			Debug.LogError("texPhoto is null");
			return;
		}

		if(texThumbnail == null)
			return;					

		// Photos for any member number other than the local player's leave the card unchanged.
		if (llMemberNo == Global.Inst._llMemberNo)
		{
			// A photo that counts as a guest photo for the current login type is replaced by the
			// default guest texture.
			if(PlayerPhotoManager.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType()))
			{
				_texPhoto.mainTexture = PlayerPhotoManager.Inst.GetDefaultGuestTexture();
			}
			else
			{
				_texPhoto.mainTexture = texPhoto;
			}
		}
	}
}
