/*
 * Fills one row of a scrolling ranking list from a HorseRace_RankingInfo: the name and world
 * label, the rank, the score with its icon, the medal, the club sprite and an own-row highlight.
 * Each row listens for profile-photo downloads of the member it shows. It swaps that listener
 * whenever the member changes and drops it on destroy. While the list panel has vertical momentum,
 * Update rechecks visibility. The row then tells its populator when it goes hidden or comes near
 * the end of the data.
 */
using UnityEngine;

/// <summary>
/// 일반랭킹 리스트
/// </summary>
public class RankingItemBehavior : DerbyInfiniteItemBehavior
{
	#region UnityProperty
	[SerializeField]
	private UISprite					backgroundSprite;
	[SerializeField]
	private UITexture					profilePhoto;
	[SerializeField]
	private UILabel						IdWorldText;
	[SerializeField]
	private UILabel						Ranking;
	[SerializeField]
	private UILabel						RankPoint;
	[SerializeField]
	private GameObject					objMyMark;
	[SerializeField]
	private UISprite					spMedal;
	[SerializeField]
	private UISprite					spPointIcon;
	[SerializeField]
	private UISprite					spClubK;
	#endregion // UnityProperty

	#region Propertys
	// panel, itemNumber, itemDataIndex, the collider and the visibility are the list row's (DerbyInfiniteItemBehavior)

	public new RankingListPopulator		listPopulator { get { return (RankingListPopulator)base.listPopulator; } }

	public long							llUserNo;

	private long						_llMemberNo;

	#endregion // Propertys

	#region Unity API

	void Start()
	{
		thisCollider = GetComponentInChildren<BoxCollider>();
		transform.localScale = new Vector3(1, 1, 1);

	}

	/// <summary>
	/// A row of the list: a rank of the ranking its list shows (nRankingType).
	/// </summary>
	public override void SetData(object data)
	{
		// Passing 0 as nMyRank makes SetRankingItem find the own row by user number.
		SetRankingItem((HorseRace_RankingInfo)data, 0, (ENUM_RANKING_TYPE)listPopulator.nRankingType);
	}

	public void SetRankingItem(HorseRace_RankingInfo rankInfo, int nMyRank, ENUM_RANKING_TYPE eRankType)
	{
		// Gives text such as "[Lv.12]Name(World)", with the world name looked up under the key
		// "World" plus the world number.
		IdWorldText.text = string.Format("[Lv.{0}]{1}({2})", rankInfo.nLevel, rankInfo.strNickName, MonoSingleton<Global>.Inst.GetLocalizationValue("World"+rankInfo.nWorld.ToString()));
		var strRank = MonoSingleton<Global>.Inst.GetLocalizationValue ("NumberRank");
		llUserNo = rankInfo.llUserNo;
		SetMemberNo (rankInfo.llMemberNo);
		// Rank 0 shows "-" and the raw score. Other ranks use the "NumberRank" format and a
		// grouped score, for example 1234567 becomes "1,234,567".
		if (rankInfo.nRank == 0)
		{
			Ranking.text = "-";
			RankPoint.text = string.Format("{0}",rankInfo.llScore);
		}
		else 
		{
			Ranking.text = string.Format(strRank, rankInfo.nRank);      
			RankPoint.text = string.Format("{0:0,0}",rankInfo.llScore);
		}

		// These race-point values are kept for any ranking type not matched below.
		int nPointX = 38;
		int nPointY = 38;
		string strPointSprite = "icon_point_race";

		if (eRankType == ENUM_RANKING_TYPE.ERT_RACE)
		{
			strPointSprite = "icon_point_race";
			nPointX = 38;
			nPointY = 38;
		}
		else if (eRankType == ENUM_RANKING_TYPE.ERT_RESOURCE)
		{
			strPointSprite = "icon_gold";
			nPointX = 36;
			nPointY = 37;
		}
		else if (eRankType == ENUM_RANKING_TYPE.ERT_CARROTBOX)
		{
			strPointSprite = "icon_point_carrot";
			nPointX = 38;
			nPointY = 38;
		}

		spPointIcon.spriteName = strPointSprite;
		spPointIcon.width = nPointX;
		spPointIcon.height = nPointY;
		// The left anchor is offset by the icon's width, so the icon sits just left of the anchor
		// target.
		spPointIcon.leftAnchor.absolute = -1 * nPointX;
		spPointIcon.rightAnchor.absolute = 0;
		spPointIcon.bottomAnchor.absolute = -4;
		spPointIcon.topAnchor.absolute = 2;

		// With nMyRank 0, the row counts as the player's own when its user number matches.
		// Otherwise it counts as own when the rank numbers match.
		if (nMyRank == 0)
		{
			if (Singleton<GlobalData>.Inst.GetMyUserNo() == rankInfo.llUserNo)
			{
				SetMyRank(true);
			}
			else
			{
				SetMyRank(false);
			}
		}
		else if (nMyRank == rankInfo.nRank)
		{
			SetMyRank(true);
		}
		else 
		{
			SetMyRank(false);
		}

		// Ranks past 3 pass an empty sprite name, and SetMedal still turns the medal object on.
		string strMedal = string.Empty;
		if (rankInfo.nRank == 1)
		{
			strMedal = "icon_medal_gold";
		}
		else if (rankInfo.nRank == 2)
		{
			strMedal = "icon_medal_silver"; 
		}
		else if (rankInfo.nRank == 3)
		{
			strMedal = "icon_medal_bronze";
		}

		SetMedal(strMedal);

		// Only club values from 1 to 10 pick a sprite. Any other value hides the club object.
		if (rankInfo.nClubK <= 0 || rankInfo.nClubK > 10)
		{
			spClubK.gameObject.SetActive(false);
		}
		else
		{
			spClubK.spriteName = MonoSingleton<Global>.Inst.GetClubKSpriteName(rankInfo.nClubK);
		}

	}

	void OnDestroy()
	{
		// The photo manager may already be gone when the row is destroyed, so the handler is
		// removed only if an instance still exists.
		if (null != MonoSingleton<PlayerPhotoManager>.GetInstance ()) 
		{
			MonoSingleton<PlayerPhotoManager>.Inst.RemovePlayerPhotoHandler (_llMemberNo, OnPlayerPhotoDownload);
		}
	}

	private void OnPlayerPhotoDownload(long llMemberNo, Texture2D texPhoto, Texture2D texThumbnail)
	{
		// Downloads for a member this row no longer shows are ignored.
		if (_llMemberNo == llMemberNo)
		{
			if (MonoSingleton<PlayerPhotoManager>.Inst.IsGuestPhoto(texPhoto, HSPCore.GetInstance().GetLoginType(), 3)) {
				profilePhoto.mainTexture = MonoSingleton<PlayerPhotoManager>.Inst.GetDefaultGuestTexture ();
			} else {
				profilePhoto.mainTexture = texPhoto;
			}
		}
	}

	public void SetMyRank(bool bMyRank)
	{
		if (bMyRank)
		{
			objMyMark.gameObject.SetActive(true);
			backgroundSprite.spriteName ="skin_list_bg_02(20.20)(20.20)";
		}
		else
		{
			objMyMark.gameObject.SetActive(false);
			backgroundSprite.spriteName = "skin_list_bg(20.20)(20.20)";
		}
	}

	public void SetMedal(string strMedal)
	{
		spMedal.gameObject.SetActive(true);
		spMedal.spriteName = strMedal;
	}
		
	public void SetMemberNo(long llMemberNo)
	{
		// A reused row drops its handler for the previous member first, so it receives only the
		// current member's photos.
		MonoSingleton<PlayerPhotoManager>.Inst.RemovePlayerPhotoHandler (_llMemberNo, OnPlayerPhotoDownload);
		_llMemberNo = llMemberNo;

		MonoSingleton<PlayerPhotoManager>.Inst.AddPlayerPhotoHandler (_llMemberNo, OnPlayerPhotoDownload);
		MonoSingleton<PlayerPhotoManager>.Inst.GetPlayerPhoto (_llMemberNo);
	}

	private void Update()
	{
		// if we are moving, then evaluate visibility of this entry
		if (listPopulator)
		{
			// Visibility is checked only while the panel is moving vertically.
			if (Mathf.Abs(listPopulator.draggablePanel.currentMomentum.y) > 0)
			{
				CheckVisibilty();
			}
		}
	}
	#endregion //Unity API

	#region Utility
	/// <summary>
	/// Checks whether this item is inside the panel's visible area
	/// </summary>
	/// <returns><c>true</c>, if the item is visible, <c>false</c> otherwise.</returns>
	public override bool verifyVisibility()
	{
		return panel.IsVisible(this.IdWorldText);
	}
	#endregion // Utility

	#region Events

	private void OnClick()
	{
		// send ourselves beck to the controller as one that we care about
		listPopulator.itemClicked(itemDataIndex);
	}
	void OnDrag(Vector2 delta)
	{
	}

	private void OnPress(bool isDown)
	{
		listPopulator.itemIsPressed(itemDataIndex, isDown);
	}

	#endregion // Events

	#region Private Methods
	/// <summary>
	/// Check visibilty and activate or deactivate item based on current state.
	/// </summary>
	protected override void CheckVisibilty()
	{	
		// The background sprite decides visibility here.
		bool currentValue = panel.IsVisible(this.backgroundSprite);

		// has the value changed?
		if (currentValue != isVisible)
		{
			// then set it and act accordingly
			isVisible = currentValue;
			// A hidden row's collider is turned off, so it takes no clicks.
			thisCollider.enabled = isVisible;
			if (!isVisible)
			{
				StartCoroutine (listPopulator.ItemIsInvisible (itemNumber));
			}

			// This runs on either change of visibility. With 50 items, an index above 40 asks the
			// populator for the end of the list.
			if (itemDataIndex > listPopulator.GetListCount() - 10)
			{
				listPopulator.ScrollViewEndItem ();
			}
		}

	}
	#endregion // Private Methods
}
