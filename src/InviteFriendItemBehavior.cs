/*
 * Shows one external friend as a row in an infinite list, with a nickname and an invite button.
 * SetData binds an ExternalFriend and restores the invited look from its m_ExtraField2. The
 * m_bInvited setter switches the overlay, button and nickname colours, and writes the flag back
 * into the data. Pressing the button hands this row to the scene's FriendListView, which Awake
 * finds once.
 */
using UnityEngine;

public class InviteFriendItemBehavior : DerbyInfiniteItemBehavior
{
	private const string INVITE_BUTTON_ENABLE_SPRITE	= "btn_blue(15.15)(15.15)";
	private const string INVITE_BUTTON_DISABLE_SPRITE	= "btn_gray(15.15)(15.15)";

	#region Attribute
	[SerializeField]
	private UILabel				_LabelNickname			= null;
	[SerializeField]
	private UILabel				_LabelInviteButton		= null;
	[SerializeField]
	private UISprite			_SpriteDisableBG		= null;
	[SerializeField]
	private UISprite			_SpriteInviteBtnBG		= null;
	[SerializeField]
	private BoxCollider			_ColliderInviteBtn		= null;

	private FriendListView		_FriendListView			= null;

	/// <summary>
	/// Bound friend record. The popup reads m_ExtraField1 as the SMS target, and m_ExtraField2
	/// holds the boxed invited flag.
	/// </summary>
	[HideInInspector]
	public ExternalFriend		m_data					= null;

	private bool				__bInvited				= false;
	private readonly Color		INVITE_BUTTON_ENABLE_FONT_COLOR			= new Color(0.090196081f, 0.14901961f, 0.24705882f, 1);
	private readonly Color		INVITE_BUTTON_ENABLE_FONT_EFFECT_COLOR	= new Color(0.52156866f, 0.74509805f, 0.99607843f, 1);
	private readonly Color		INVITE_BUTTON_DISABLE_FONT_COLOR		= new Color(0.11764706f, 0.11764706f, 0.11764706f, 1);
	private readonly Color		INVITE_BUTTON_DISABLE_FONT_EFFECT_COLOR	= new Color(0.53333336f, 0.53333336f, 0.53333336f, 1);
	private readonly Color		NICKNAME_ENABLE_FONT_COLOR		 		= new Color(1, 1, 1, 1);
	private readonly Color		NICKNAME_DISABLE_FONT_COLOR		 		= new Color(0.40784314f,0.4862745f,0.6627451f,1);

	/// <summary>
	/// The setter restyles the row (grey overlay, disabled button, dimmed nickname) and copies the
	/// flag into m_data.m_ExtraField2, so the state survives when the row is rebound through
	/// SetData. m_data must be set before this is assigned.
	/// </summary>
	[HideInInspector]
	public bool					m_bInvited
	{
		set
		{
			_SpriteDisableBG.gameObject.SetActive(value);
			SetInviteButton(!value);
			SetNicknameFont(!value);
			__bInvited = value;
			m_data.m_ExtraField2 = value;
		}
		get
		{
			return __bInvited;
		}
	}
	#endregion Attribute

	#region UnityEvent
	private void Awake()
	{
		// Looks up the scene's FriendListView once; if none exists, the error is logged and the
		// field stays null.
		_FriendListView = FindObjectOfType<FriendListView>();
		if (_FriendListView == null)
		{
			Debug.LogError("_FriendListView is null!");
			return;
		}
	}
	#endregion UnityEvent
	#region Virtual

	/// <summary>
	/// 이 아이템이 보이는지 검사한다.
	/// </summary>
	/// <returns>
	/// 보일지 여부
	/// </returns>
	public override bool verifyVisibility()
	{
		return panel.IsVisible(_LabelNickname);
	}

	/// <summary>
	/// 보여질 때만 Collider를 활성화하도록 한다.
	/// </summary>
	protected override void CheckVisibilty()
	{
		// Acts only when visibility changes: the row's collider follows visibility, and a row
		// leaving view is reported to the list populator with its itemNumber.
		bool newVisibility = panel.IsVisible(_LabelNickname);
		if (newVisibility != isVisible)
		{
			isVisible = newVisibility;
			thisCollider.enabled = isVisible;

			if (!isVisible)
			{
				StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
			}
		}
	}

	public override void SetData(object data)
	{
		// data must be an ExternalFriend whose m_ExtraField2 holds a bool. Assigning m_bInvited
		// here reapplies the invited styling when a row is reused for another friend.
		m_data = (ExternalFriend)data;
		m_bInvited = (bool)(m_data.m_ExtraField2);
		SetNickname(m_data.m_strID);
	}

	#endregion Virtual

	#region Public

	private void SetNickname(string strNickname)
	{
		_LabelNickname.text = strNickname;
	}

	private void SetNicknameFont(bool bEnable)
	{
		if (bEnable)
		{
			_LabelNickname.color = NICKNAME_ENABLE_FONT_COLOR;
		}
		else
		{
			_LabelNickname.color = NICKNAME_DISABLE_FONT_COLOR;
		}
	}

	private void SetInviteButton(bool bEnable)
	{
		// Turning off the collider stops clicks on an invited row's button, along with the grey
		// sprite and font colours.
		_ColliderInviteBtn.enabled = bEnable;

		if (bEnable)
		{
			_SpriteInviteBtnBG.spriteName = INVITE_BUTTON_ENABLE_SPRITE;
		}	
		else
		{
			_SpriteInviteBtnBG.spriteName = INVITE_BUTTON_DISABLE_SPRITE;
		}

		SetInviteButtonFont(bEnable);
	}

	private void SetInviteButtonFont(bool bEnable)
	{
		if (bEnable)
		{
			_LabelInviteButton.color = INVITE_BUTTON_ENABLE_FONT_COLOR;
			_LabelInviteButton.effectColor = INVITE_BUTTON_ENABLE_FONT_EFFECT_COLOR;	
		}
		else
		{
			_LabelInviteButton.color = INVITE_BUTTON_DISABLE_FONT_COLOR;
			_LabelInviteButton.effectColor = INVITE_BUTTON_DISABLE_FONT_EFFECT_COLOR;	
		}
	}
	#endregion Public

	#region Callback

	public void OnInviteBtnClicked()
	{
		// Passes this row to FriendListView, which handles the click; the row sends nothing
		// itself.
		_FriendListView.OnInviteFriendItemClicked(this);
	}

	#endregion Callback
}
