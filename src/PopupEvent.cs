/*
 * Shows either the time-online or the friend-invitation event popup, setting the sprite, the title
 * text and which content object is visible from the event type. Create instantiates the prefab and
 * stores it in the static slot for its type, asserting that slot is empty. OnDestroy clears that
 * slot again. Closing with the toggle on saves today's date under a PlayerPrefs key for the event
 * type.
 */
using UnityEngine;

public class PopupEvent : PopupBase
{
	[SerializeField]
	private GameObject _timeonlineLabels;

	public UILabel labelEventDate;
	public UISprite spEvent;
	public GameObject objTimeOnline;
	public GameObject objInviteFriends;
	public UIToggle toggleDontShow;
	public UILabel[] labelPeopleCount = new UILabel[4];

	public int EventType { get { return _nEventType; } }
	int _nEventType;

	protected static PopupEvent s_inviteFriend = null;

	public static PopupEvent InviteFriend { get { return s_inviteFriend; } }
	protected static PopupEvent s_timeOnline;

	public static PopupEvent TimeOnline { get { return s_timeOnline; } }

	public static PopupEvent Create(int nEventType, string strDate)
	{
		PopupEvent pe = MibeRel.Instantiate_UIRoot<PopupEvent>("Prefabs/Popups/PopupEvent");
		pe.SetEventDate(nEventType, strDate);

		// Any other type fails the assertion, and the popup is returned without being stored in
		// either slot.
		if (nEventType == (int)EVENT_TYPE.TIMEONLINE)
		{
			CAssert.Test(null == s_timeOnline);
			s_timeOnline = pe;
		}
		else if (nEventType == (int)EVENT_TYPE.INVITEFRIEND)
		{
			CAssert.Test(null == s_inviteFriend);
			s_inviteFriend = pe;
		}
		else
		{
			CAssert.Test(false, nEventType, ", ", strDate);
		}
		return pe;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();

		// A popup that is in neither slot fails the assertion when it is destroyed.
		if (this == s_inviteFriend)
		{
			s_inviteFriend = null;
		}
		else if (this == s_timeOnline)
		{
			s_timeOnline = null;
		}
		else
		{
			CAssert.Test(false, name);
		}

	}

	void Start()
	{
		// All four labels format the same localized text, with 10, 20, 30 and 40.
		labelPeopleCount[0].text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 10);
		labelPeopleCount[1].text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 20);
		labelPeopleCount[2].text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 30);
		labelPeopleCount[3].text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 40);
	}

	public bool IsShow(int nEventType)
	{
		// Returns true only when this popup holds the given type and the base IsShow reports it as
		// shown.
		if(_nEventType == nEventType && IsShow() == true)
		{
			return true;
		}
		return false;
	}

	public void SetEventDate(int nEventType, string strDate)
	{
		_nEventType = nEventType;

		bool bTimeOnlineEvent = false;

		if (nEventType == (int)EVENT_TYPE.TIMEONLINE)
		{
			bTimeOnlineEvent = true;

			spEvent.spriteName = "img_popup_time";
			labelEventDate.text = MonoSingleton<Global>.Inst.GetLocalizationValue("TimeOnlineEventMsg2");
			_timeonlineLabels.SetActive(true);
		}
		else if (nEventType == (int)EVENT_TYPE.INVITEFRIEND)
		{
			spEvent.spriteName = "img_popup_friends";
			labelEventDate.text = MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_Title");
			_timeonlineLabels.SetActive(false);
		}

		// Any type other than time-online shows the invite-friends object, even when neither
		// branch above ran.
		objTimeOnline.SetActive(bTimeOnlineEvent);
		objInviteFriends.SetActive(!bTimeOnlineEvent);
	}

	public void DontShowToday()
	{
	}

	public void OnShowEventDetail()
	{
		// Stores the event type in m_nEventSceneStatus before switching to EventScene.
		Singleton<GlobalData>.Inst.m_nEventSceneStatus = _nEventType;
		MonoSingleton<Global>.Inst.SceneControl.GoToScene(SCENE.EventScene);
	}

	public void OnClickClose()
	{
		if (toggleDontShow.value)
		{
			if (_nEventType == (int)EVENT_TYPE.TIMEONLINE)
			{
				// The saved value is the year followed by a two-digit month and a two-digit day,
				// so month 3 and day 7 are written as "03" and "07".
				PlayerPrefs.SetString("TimeonlineEventNotShowToday",
					string.Format("{0}{1:D2}{2:D2}", System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day));
			}
			else if (_nEventType == (int)EVENT_TYPE.INVITEFRIEND)
			{
				PlayerPrefs.SetString("InvateFriendEventNotShowToday",
					string.Format("{0}{1:D2}{2:D2}", System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day));
			}
		}
		else
		{
			PlayerPrefs.DeleteKey("TimeonlineEventNotShowToday");
		}

		Destroy();
	}
}
