/*
 * Draws invitation progress toward four reward milestones at 10, 20, 30 and 40 friends. Start
 * writes the milestone labels. Each assignment to m_nInviteFriendCount updates the count label,
 * the present icons and the gauge fill together, so callers only need to set that property.
 */
using UnityEngine;

public class InviteProgress : MonoBehaviour
{
	private const string PRESENT_ON_SPRITE_NAME	 = "icon_event_friend_on";
	private const string PRESENT_OFF_SPRITE_NAME = "icon_event_friend_nor";
	/// <summary>
	/// Count at which the gauge is full and every present icon is on; it also fills the fourth
	/// milestone label.
	/// </summary>
	private const int INVITE_COUNT_MAX = 40;

	#region Attribute
	[SerializeField]
	private UILabel		_LabelInviteFriendCount		= null;

	[SerializeField]
	private UISprite	_SpritePresent_10People		= null;
	[SerializeField]
	private UISprite	_SpritePresent_20People		= null;
	[SerializeField]
	private UISprite	_SpritePresent_30People		= null;
	[SerializeField]
	private UISprite	_SpritePresent_40People		= null;

	[SerializeField]
	private UISprite	_SpriteGuage				= null;

	[SerializeField]
    private UILabel _LabelTenPeople = null;
    [SerializeField]
    private UILabel _LabelTwentyPeople = null;
    [SerializeField]
    private UILabel _LabelThirtyPeople = null;
    [SerializeField]
    private UILabel _LabelFortyPeople = null;


	private int			__nInviteFriendCount			= 0;

	/// <summary>
	/// The setter logs and ignores negative values; otherwise it stores the count and redraws the
	/// label, icons and gauge.
	/// </summary>
	public int m_nInviteFriendCount
	{
		get
		{
			return __nInviteFriendCount;
		}
		set
		{
			if (value < 0)
			{
				Debug.LogError("value is smaller than zero!, value : " + value);
				return;
			}

			__nInviteFriendCount = value;
			SetInviteFriendCountLabel(value);
			SetPresentSprite(value);
			// Fill ratio: for example, 25 invites give 25 / 40 = 0.625, and 40 gives 1.
			_SpriteGuage.fillAmount = (float)value / INVITE_COUNT_MAX;
		}
	}

	#endregion Attribute

	#region UnityEvent

	private void Start()
	{
        _LabelTenPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 10);
        _LabelTwentyPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 20);
        _LabelThirtyPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), 30);
        _LabelFortyPeople.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), INVITE_COUNT_MAX);
	}

	#endregion UnityEvent
	#region Private
	private void SetInviteFriendCountLabel(int nCount)
	{
		// Shows the raw count in the same localized format as the milestone labels.
		_LabelInviteFriendCount.text = string.Format(MonoSingleton<Global>.Inst.GetLocalizationValue("Event_Friend_Invitation_Popup_PeopleCount"), nCount);
	}

	private void SetPresentSprite(int nCount)
	{
		// All four icons are first reset to off, so a lower count also turns icons off. Then each
		// milestone at or below the count is lit: 25 lights 10 and 20, and 9 lights none.
		_SpritePresent_40People.spriteName = PRESENT_OFF_SPRITE_NAME;
		_SpritePresent_30People.spriteName = PRESENT_OFF_SPRITE_NAME;
		_SpritePresent_20People.spriteName = PRESENT_OFF_SPRITE_NAME;
		_SpritePresent_10People.spriteName = PRESENT_OFF_SPRITE_NAME;

		if (nCount >= INVITE_COUNT_MAX)
		{
			_SpritePresent_40People.spriteName = PRESENT_ON_SPRITE_NAME;
			_SpritePresent_30People.spriteName = PRESENT_ON_SPRITE_NAME;
			_SpritePresent_20People.spriteName = PRESENT_ON_SPRITE_NAME;
			_SpritePresent_10People.spriteName = PRESENT_ON_SPRITE_NAME;
		}	
		else if (nCount >= 30)
		{
			_SpritePresent_30People.spriteName = PRESENT_ON_SPRITE_NAME;
			_SpritePresent_20People.spriteName = PRESENT_ON_SPRITE_NAME;
			_SpritePresent_10People.spriteName = PRESENT_ON_SPRITE_NAME;
		}
		else if (nCount >= 20)
		{
			_SpritePresent_20People.spriteName = PRESENT_ON_SPRITE_NAME;
			_SpritePresent_10People.spriteName = PRESENT_ON_SPRITE_NAME;
		}
		else if (nCount >= 10)
		{
			_SpritePresent_10People.spriteName = PRESENT_ON_SPRITE_NAME;
		}
	}
	#endregion Private
}
