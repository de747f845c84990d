/*
 * Shows a popup that sets a just-completed rookie mission beside the next one, with slot 0 of each
 * UI array for the completed mission and slot 1 for the next. Create swaps in a fresh prefab
 * instance and keeps it in the shared static slot. Destroy, the close button and OnDestroy all
 * clear that slot, so Inst is null once the popup is gone. After Create, the caller passes both
 * missions to SetRookieMission, which fills the stage text, stars, rewards, content and location.
 */
using System;
using UnityEngine;
using XDR;

public class RookieCompletePopup : PopupBase
{
	[SerializeField]
	private UILabel lbStage;

	[SerializeField]
	private UILabel lbLevel;

	[SerializeField]
	private UISprite[] spCompleteStar;

	[SerializeField]
	private UISprite[] spNextStar;

	[SerializeField]
	private UILabel[] lbRookieContent;

	[SerializeField]
	private UILabel[] lbRookieLocation;

	[SerializeField]
	private GameObject[] objStageReward;

	[SerializeField]
	private GameObject[] objReward;

	[SerializeField]
	private UILabel[] lbRewardCount;

	[SerializeField]
	private UILabel[] lbStageRewardCount;

	protected static RookieCompletePopup s_instance;

	public static RookieCompletePopup Inst
	{
		get
		{
			return RookieCompletePopup.s_instance;
		}
	}

	/// <summary>
	/// Destroys any earlier popup before instantiating, so s_instance refers to at most one popup.
	/// </summary>
	public static RookieCompletePopup Create()
	{
		if (null != RookieCompletePopup.s_instance)
		{
			UnityEngine.Object.Destroy(RookieCompletePopup.s_instance.gameObject);
		}
		RookieCompletePopup.s_instance = MibeRel.Instantiate_UIRoot<RookieCompletePopup>("Prefabs/Popups/RookieCompletePopup");
		return RookieCompletePopup.s_instance;
	}

	public static void Destroy()
	{
		if (null != RookieCompletePopup.s_instance)
		{
			UnityEngine.Object.Destroy(RookieCompletePopup.s_instance.gameObject);
			RookieCompletePopup.s_instance = null;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// The identity check matters because Object.Destroy is deferred: the replaced popup's
		// OnDestroy runs after Create has stored the new one, and must not null it.
		if (this == RookieCompletePopup.s_instance)
		{
			RookieCompletePopup.s_instance = null;
		}
	}

	private void Start()
	{
	}

	public void OnClickClose()
	{
		RookieCompletePopup.Destroy();
	}

	public void SetRookieMission(Rookie_Mission_info rmUpdate, Rookie_Mission_info rmNextRookie)
	{
		// If either mission is missing, nothing is written and the prefab's current texts stay.
		if (rmUpdate == null || rmNextRookie == null)
		{
			return;
		}
		this.lbStage.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("RookieMissionLevel"), rmUpdate.nStage);
		this.lbLevel.text = string.Format("({0}/5)", rmUpdate.nOrder);
		// Each row has three stars: a difficulty of 2 turns stars 0 and 1 on and star 2 off, so
		// both star arrays need at least three entries.
		for (int i = 0; i < 3; i++)
		{
			if (rmUpdate.nDifficulty > i)
			{
				this.spCompleteStar[i].spriteName = "icon_rookiestar_on";
			}
			else
			{
				this.spCompleteStar[i].spriteName = "icon_rookiestar_off";
			}
			if (rmNextRookie.nDifficulty > i)
			{
				this.spNextStar[i].spriteName = "icon_rookiestar_on";
			}
			else
			{
				this.spNextStar[i].spriteName = "icon_rookiestar_off";
			}
		}
		this.SetReward(rmUpdate, 0);
		this.SetReward(rmNextRookie, 1);
		this.lbRookieContent[0].text = Singleton<RookieMissionManager>.Inst.GetMissionContent(rmUpdate);
		this.lbRookieContent[1].text = Singleton<RookieMissionManager>.Inst.GetMissionContent(rmNextRookie);
		this.lbRookieLocation[0].text = MonoSingleton<Global>.Inst.GetLocalizationRookieMission(string.Format("{0}_Location", rmUpdate.nMissionNo));
		this.lbRookieLocation[1].text = MonoSingleton<Global>.Inst.GetLocalizationRookieMission(string.Format("{0}_Location", rmNextRookie.nMissionNo));
	}

	public void SetReward(Rookie_Mission_info rmRookie, int nIndex)
	{
		this.lbRewardCount[nIndex].text = string.Format("{0:n0}", rmRookie.nRewardCount);
		// Order 5 is the last mission of a stage, so the stage reward appears and the mission
		// reward moves left to make room. For example, stage 3 reads entry 2 of the stage reward
		// list, but only when the manager reports that index as valid; otherwise that label keeps
		// its old text.
		if (rmRookie.nOrder == 5)
		{
			this.objStageReward[nIndex].SetActive(true);
			this.objReward[nIndex].transform.localPosition = new Vector3(-116f, -21f, 0f);
			if (Singleton<RookieMissionManager>.Inst.IsValidStageRewardIndex(rmRookie.nStage - 1))
			{
				this.lbStageRewardCount[nIndex].text = Singleton<GlobalData>.Inst._RookieMissionInfo.vecStageRewardInfo[rmRookie.nStage - 1].nRewardCount.ToString();
			}
		}
		else
		{
			this.objStageReward[nIndex].SetActive(false);
			this.objReward[nIndex].transform.localPosition = new Vector3(-65f, -21f, 0f);
			this.lbRewardCount[nIndex].text = string.Format("{0:n0}", rmRookie.nRewardCount);
		}
	}
}
