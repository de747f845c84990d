/*
 * Acts as a section row in the same infinite friend list. Like the item rows, it tracks visibility
 * through its background sprite, and it forwards its more-contacts button to the FriendListView
 * found once in Awake.
 */
using UnityEngine;

public class InviteFriendSectionBehavior : DerbyInfiniteSectionBehavior
{
	#region Attribute
	[SerializeField]
	private UISprite				_SpriteBG			= null;

	private FriendListView			_FriendListView		= null;
	#endregion Attribute

	#region UnityEvent
	private void Awake()
	{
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
		return panel.IsVisible(_SpriteBG);
	}

	/// <summary>
	/// 보여질 때만 Collider를 활성화하도록 한다.
	/// </summary>
	protected override void CheckVisibilty()
	{
		// Only a change in visibility toggles the collider, and when the row hides, its itemNumber
		// is reported to the list populator.
		bool newVisibility = panel.IsVisible(_SpriteBG);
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
	#endregion Virtual

	#region Callback

	public void OnMoreContactBtnClicked()
	{
		_FriendListView.OnMoreContactBtnClicked();
	}
	#endregion Callback
}
