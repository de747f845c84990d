/*
 * Shows a 28-day attendance board as four weeks. Days one to six of each week sit in a grid, and
 * each seventh day sits in a separate column that also carries a club reward. Create, Destroy and
 * OnDestroy keep a single instance in a static field. CreateItems builds the board once from the
 * global daily-reward list. SetAttendCount marks attended days complete, can animate the newest
 * one, sets the bonus button look and chooses which buttons show. It runs once until Reset, so
 * whichever caller reaches it first, Start or code calling after Create, decides the animation and
 * layout.
 */
using UnityEngine;

public class PopupAttendEventCtrl : PopupBase
{
	[SerializeField]
	private EventListView _EventListView;

	public GameObject objItems;
	public GameObject obj7thItems;
	[SerializeField]
    private AttendEvent7thDayItem day7ItemPrefab;
	[SerializeField]
	private AttendEventDayItem dayItemPrefab;
	/// <summary>
	/// Indexed by absolute day, so the slots for each seventh day (6, 13, 20, 27) stay null. Those
	/// days are kept in day7thItems, indexed by week.
	/// </summary>
	AttendEventDayItem[] dayItems = new AttendEventDayItem[28];
	AttendEvent7thDayItem[] day7thItems = new AttendEvent7thDayItem[4];

	/// <summary>
	/// Grid origin. Each day of a week sits 130 to the right of the previous one, and each week
	/// sits 122 lower.
	/// </summary>
	Vector3 vItemPos = new Vector3(-359.0f - 165, 168.0f + 26, 0.0f);
	Vector3 v7thItemPos = new Vector3(221.0f + 73, 168.0f + 26, 0.0f);
	float fGapWidth = 130.0f;
	float fGapHight = 122.0f;

	public UILabel labelTitleSeason;
	public UISprite spBonusButtonBack;
	public UISprite spBonusIcon;
	public UISprite spBonusIconBottom;
	public UISprite spBonusDecoLeft;
	public UISprite spBonusDecoCenter;
	public UISprite spBonusDecoRight;
	public UILabel labelBonusReward;
	public UILabel labelBonusCount;
	[SerializeField]
	private UnityEngine.Animation aniBonusLight;
	[SerializeField]
	private UnityEngine.Animation aniBonusComplete;

	[SerializeField]
	private GameObject objBackButton;
	[SerializeField]
	private GameObject objOKButton;
	[SerializeField]
	private GameObject objBlackSkin;

	bool _bCreateItem = false;

	public static PopupAttendEventCtrl Inst { get { return s_instance; } }
	protected static PopupAttendEventCtrl s_instance = null;

	public static PopupAttendEventCtrl Create()
	{
		// Calling Create while an instance exists fails the assertion and returns the existing
		// instance.
		if (null == s_instance)
		{
			s_instance = MibeRel.Instantiate_UIRoot<PopupAttendEventCtrl>("Prefabs/Popups/PopupAttendEventCtrl");
		}
		else
		{
			CAssert.Test(false);
		}
		return s_instance;
	}

	public static void Destroy()
	{
		if (null != s_instance)
		{
			GameObject.Destroy(s_instance.gameObject);
			s_instance = null;
		}
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		if (this == s_instance)
		{
			s_instance = null;
		}
	}

	private void Start()
	{
		CreateItems();

		// The bonus count is taken from the fifth club reward and is only set when the list has
		// exactly five entries.
		if(null != Singleton<GlobalData>.Inst._vecClubKReward &&  Singleton<GlobalData>.Inst._vecClubKReward.Count == 5)
		{
			labelBonusCount.text = Singleton<GlobalData>.Inst._vecClubKReward[4].nCount.ToString();
		}
		SetAttendCount(Singleton<GlobalData>.Inst._nAttendanceCount, false, false);
	}

	protected override void OnReceiveEscape()
	{
		// When an event list view is attached, Escape is passed to it instead of closing the
		// popup.
		if(_EventListView)
		{
			_EventListView.OnBackBtnClicked();
		}
		else
		{
			Destroy();
		}
	}

	private void CreateItems()
	{
		// Builds only once. A null daily-reward list leaves _bCreateItem false, so a later call
		// can try again.
		if (true == _bCreateItem)
			return;

		if (null == Singleton<GlobalData>.Inst._vecDailyReward)
			return;

		int nIndex;
		int nLine;

		for (int i = 0; i < Singleton<GlobalData>.Inst._vecDailyReward.Count; i++)
		{
			// Example: i = 13 gives nIndex 6 and nLine 1, the second week's seventh-day item. i =
			// 9 gives nIndex 2 and nLine 1, a grid day at x = -524 + 260 = -264 and y = 194 - 122
			// = 72.
			nIndex = i % 7;
			nLine = i / 7;

			if (nIndex == 6)
			{
				day7thItems[nLine] = GameObject.Instantiate(day7ItemPrefab) as AttendEvent7thDayItem;

				Transform tr = day7thItems[nLine].transform;
				tr.parent = obj7thItems.transform;
				tr.name = string.Format("ObjEvent7thItem_({0})", i);
				tr.localScale = Vector3.one;
				tr.localPosition = new Vector3(v7thItemPos.x, v7thItemPos.y - fGapHight * nLine, v7thItemPos.z);

				day7thItems[nLine].SetData(
								i + 1,
								Singleton<GlobalData>.Inst._vecDailyReward[i].nRewardType,
								Singleton<GlobalData>.Inst._vecDailyReward[i].nCount
								);
				// Reads the club reward at the week index, so the club list needs an entry for
				// each week that is built.
				day7thItems[nLine].SetClubKData(
					Singleton<GlobalData>.Inst._vecClubKReward[nLine].nRewardType,
					Singleton<GlobalData>.Inst._vecClubKReward[nLine].nCount);
				// Kì·¯½º
				if (4 > Singleton<GlobalData>.Inst._myInfo.UserDetailInfo.nClubK)
				{
					day7thItems[nLine].DisableClubK();
				}                
			}
			else
			{
				dayItems[i] = GameObject.Instantiate(dayItemPrefab) as AttendEventDayItem;

				Transform tr = dayItems[i].transform;
				tr.parent = objItems.transform;
				tr.name = string.Format("ObjEventItem_({0})", i);
				tr.localScale = Vector3.one;
				tr.localPosition = new Vector3(vItemPos.x + (nIndex * fGapWidth), vItemPos.y - fGapHight * nLine, vItemPos.z);

				dayItems[i].SetData(
								i + 1,
								Singleton<GlobalData>.Inst._vecDailyReward[i].nRewardType,
								Singleton<GlobalData>.Inst._vecDailyReward[i].nCount
								);
			}
		}

		_bCreateItem = true;

		labelTitleSeason.text = string.Format("DK{0}", Singleton<GlobalData>.Inst._myInfo.CurrentSeasonInfo.nSeasonNo);
	}

	void SetActivetBonusButton()
	{
		spBonusButtonBack.spriteName = "btn_navy(15.15)(15.15)";
		spBonusIcon.spriteName = "icon_gem_daily";
		spBonusIconBottom.spriteName = "icon_bottom";
		spBonusDecoLeft.spriteName = "icon_deco_violet";
		spBonusDecoCenter.spriteName = "icon_deco2_violet";
		spBonusDecoRight.spriteName = "icon_deco_violet";
		labelBonusReward.effectColor = new Color(57.0f / 255.0f, 60.0f / 255.0f, 170.0f / 255.0f);
		labelBonusCount.effectColor = new Color(56.0f / 255.0f, 64.0f / 255.0f, 149.0f / 255.0f);
		aniBonusLight.gameObject.SetActive(false);
		aniBonusComplete.gameObject.SetActive(false);
	}

	void SetDisableBonusButton()
	{
		spBonusButtonBack.spriteName = "btn_gray(15.15)(15.15)";
		spBonusIcon.spriteName = "icon_gem_daily_dis";
		spBonusIconBottom.spriteName = "icon_bottom_dis";
		spBonusDecoLeft.spriteName = "icon_deco_violet_dis";
		spBonusDecoCenter.spriteName = "icon_deco2_violet_dis";
		spBonusDecoRight.spriteName = "icon_deco_violet_dis";
		labelBonusReward.effectColor = new Color(104.0f / 255.0f, 104.0f / 255.0f, 104.0f / 255.0f);
		labelBonusCount.effectColor = new Color(102.0f / 255.0f, 102.0f / 255.0f, 102.0f / 255.0f);
		aniBonusLight.gameObject.SetActive(true);
		aniBonusComplete.gameObject.SetActive(true);
	}

	bool _bSetAttend = false;

	public void Reset()
	{
		_bSetAttend = false;
	}

	public void SetAttendCount(int nAttendCount, bool bAni, bool bFirstPopup)
	{
		if (true == _bSetAttend)
			return;

		_bSetAttend = true;

		CreateItems();

		// Counts above 28 are clamped so the loop stays on the board. The null checks skip items
		// that were never built.
		if (nAttendCount > 28)
		{
			nAttendCount = 28;
		}

		int nIndex;
		int nLine;

		for (int i = 0; i < nAttendCount; i++)
		{
			nIndex = i % 7;
			nLine = i / 7;

			if (nIndex == 6)
			{
				if (day7thItems[nLine])
				{
					day7thItems[nLine].Complete();
				}
			}
			else if (dayItems[i])
			{
				dayItems[i].Complete();
			}
		}

		// A count of zero or less returns here, before the bonus button and the button layout are
		// set.
		if (0 >= nAttendCount)
		{
			return;
		}

		// Below 28 the bonus button gets the navy look with the light and complete animation
		// objects hidden. At 28 it turns gray, both objects are shown and no day animation plays.
		if (28 > nAttendCount)
		{
			if (true == bAni)
			{
				MonoSingleton<SoundManager>.Inst.PlayEffect(COMMON_EFFECT_LIST.EFFECTACHIEVE_COMPLETE);

				// Example: a count of 14 gives last index 13, a seventh day, so week 1's
				// seventh-day item animates. A count of 10 animates dayItems[9].
				int nLastIndex = nAttendCount - 1;

				if (6 == nLastIndex % 7)
				{
					if (day7thItems[nLastIndex / 7])
					{
						day7thItems[nLastIndex / 7].CompleteAni();
					}
				}
				else if (dayItems[nLastIndex])
				{
					dayItems[nLastIndex].CompleteAni();
				}
			}

			SetActivetBonusButton();
		}
		else
		{
			SetDisableBonusButton();
		}

		// A first popup shows the OK button and the black background and hides the back button.
		// Otherwise it is the reverse.
		objOKButton.SetActive(bFirstPopup);
		objBlackSkin.SetActive(bFirstPopup);
		objBackButton.SetActive(!bFirstPopup);
	}

	public void OnClickClose()
	{
		Destroy();
	}
}
