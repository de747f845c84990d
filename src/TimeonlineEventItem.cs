/*
 * One reward row of the connection-time event. It shows the item icon, the count, a time label and
 * a claim button in one of three looks: unreached, claimable or claimed. The popup fills it with
 * SetItem and marks it with SetComplete after a claim. The popup also reads GetHour and
 * IsRewardEnable to match server answers and to decide the new mark.
 */
using UnityEngine;

public class TimeonlineEventItem : MonoBehaviour
{
	[SerializeField]
	private UISprite spItem;

	[SerializeField]
	private UILabel labelItemCount;

	[SerializeField]
	private UIButton btnGetReward;

	[SerializeField]
	private GameObject objStamp;

	[SerializeField]
	private UILabel labelButtonText;

	[SerializeField]
	private GameObject objDisableButton;

	[SerializeField]
	private UILabel labelTime;

	private int _nHour;

	public void SetItem(int nHour, int nItem, int nCount, bool bShowButton, int nState)
	{
		_nHour = nHour;
		string spriteName = string.Empty;
		// Item codes 1 to 4 map to the ticket, gold, gem and carrot icons. Any other code gives an
		// empty sprite name.
		switch (nItem)
		{
		case 4:
			spriteName = "icon_carrot";
			break;
		case 1:
			spriteName = "icon_ticket";
			break;
		case 2:
			spriteName = "icon_gold";
			break;
		case 3:
			spriteName = "icon_gem";
			break;
		}
		spItem.spriteName = spriteName;
		// The value 30 is labelled in minutes and every other value in hours. For example, 2 gives
		// "2" followed by the hour word.
		if (nHour == 30)
		{
			labelTime.text = $"{nHour}{MonoSingleton<Global>.Inst.GetLocalizationValue("TimeonlineEvent_Minute")}";
		}
		else
		{
			labelTime.text = $"{nHour}{MonoSingleton<Global>.Inst.GetLocalizationValue("TimeonlineEvent_Hour")}";
		}
		labelItemCount.text = "x " + Singleton<GlobalData>.Inst.GetStringCommaNumber(nCount);
		btnGetReward.gameObject.SetActive(bShowButton);
		if (bShowButton)
		{
			// A positive nState means the reward was already received.
			if (0 < nState)
			{
				SetComplete();
			}
			else
			{
				objStamp.SetActive(value: false);
				btnGetReward.isEnabled = true;
				labelButtonText.effectStyle = UILabel.Effect.Shadow;
				labelButtonText.color = new Color(0.003921569f, 0.23137255f, 0.22745098f);
				labelButtonText.effectColor = new Color(0.24705882f, 0.8235294f, 0.8156863f);
			}
		}
		else
		{
			objStamp.SetActive(value: false);
			labelButtonText.effectStyle = UILabel.Effect.None;
			labelButtonText.color = new Color(0.19215687f, 0.2901961f, 0.50980395f);
		}
		// Unreached rows show the disabled overlay instead of the button.
		objDisableButton.SetActive(!bShowButton);
	}

	public void SetComplete()
	{
		objStamp.SetActive(value: true);
		btnGetReward.isEnabled = false;
		labelButtonText.effectStyle = UILabel.Effect.Shadow;
		labelButtonText.color = new Color(0.11764706f, 0.11764706f, 0.11764706f);
		labelButtonText.effectColor = new Color(0.53333336f, 0.53333336f, 0.53333336f);
	}

	public int GetHour()
	{
		return _nHour;
	}

	/// <summary>
	/// A row is claimable only when its button is shown and enabled, which means it is reached and
	/// not yet received.
	/// </summary>
	public bool IsRewardEnable()
	{
		if (btnGetReward.gameObject.activeSelf)
		{
			return btnGetReward.isEnabled;
		}
		return false;
	}
}
