/*
 * Popup for the daily connection-time event. Start asks the server for the event info, and the
 * info answer fills the date range, four progress dots and four reward rows. Clicking a row's
 * button sends a claim for that row's hour. The claim answer marks the matching row as claimed and
 * sets the event new mark if any other row can still be claimed.
 */
using UnityEngine;
using XDR;

public class TimeonlineEventPopup : PopupBase
{
	[SerializeField]
	private UISprite[] spMyHourDot;

	[SerializeField]
	private UISprite[] spAddItemBubble;

	[SerializeField]
	private UILabel labelEventDuring;

	/// <summary>
	/// The info loop indexes four rows and four entries of each answer array.
	/// </summary>
	[SerializeField]
	private TimeonlineEventItem[] RewardItem = new TimeonlineEventItem[4];

	private void Start()
	{
		MonoSingleton<ProtocolConvertor>.Inst.SetNetworkLayer();
		MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ConnectionTimeEventInfo_Req();
	}

	private void Cmd_HorseRace_ConnectionTimeReward_Ans(IMessage msg)
	{
		Cmd_HorseRace_ConnectionTimeReward_Ans cmd_HorseRace_ConnectionTimeReward_Ans = (Cmd_HorseRace_ConnectionTimeReward_Ans)msg;
		bool bActive = false;
		// A non-zero error code leaves the rows and the new mark unchanged.
		if (cmd_HorseRace_ConnectionTimeReward_Ans.nErrorCode == 0)
		{
			for (int i = 0; i < RewardItem.Length; i++)
			{
				// Rows are matched by hour, not by index.
				if (cmd_HorseRace_ConnectionTimeReward_Ans.nRewardHour == RewardItem[i].GetHour())
				{
					RewardItem[i].SetComplete();
				}
				else if (RewardItem[i].IsRewardEnable())
				{
					bActive = true;
				}
			}
			Singleton<GlobalData>.Inst.SetEventNewMark(ENUM_EVENT_NEWMARK.NEWMARK_TIMEONLINE, bActive);
		}
	}

	private void Cmd_HorseRace_ConnectionTimeEventInfo_Ans(IMessage msg)
	{
		Cmd_HorseRace_ConnectionTimeEventInfo_Ans cmd_HorseRace_ConnectionTimeEventInfo_Ans = (Cmd_HorseRace_ConnectionTimeEventInfo_Ans)msg;
		// Shows the start and end as month/day, e.g. "9/2~9/15".
		labelEventDuring.text = string.Format("{0}/{1}", Global.ConvertFromTime_T(cmd_HorseRace_ConnectionTimeEventInfo_Ans.tmBeginDate).Month, Global.ConvertFromTime_T(cmd_HorseRace_ConnectionTimeEventInfo_Ans.tmBeginDate).Day) + "~" + string.Format("{0}/{1}", Global.ConvertFromTime_T(cmd_HorseRace_ConnectionTimeEventInfo_Ans.tmEndDate).Month, Global.ConvertFromTime_T(cmd_HorseRace_ConnectionTimeEventInfo_Ans.tmEndDate).Day);
		// Today's connection time is divided by 60 before GetTimeOnlineIndex turns it into the
		// number of reached steps. Steps below that index are lit and get a claim button.
		int timeOnlineIndex = MonoSingleton<Global>.Inst.GetTimeOnlineIndex(cmd_HorseRace_ConnectionTimeEventInfo_Ans.nTodayConnectionTime / 60);
		bool bShow = true;
		for (int i = 0; i < 4; i++)
		{
			if (i < timeOnlineIndex)
			{
				bShow = true;
				spMyHourDot[i].spriteName = "icon_gauge_on";
				spMyHourDot[i].width = 59;
				spMyHourDot[i].height = 59;
				// Bubble sprite names use even hours, so steps 0 to 3 give 2h, 4h, 6h and 8h.
				spAddItemBubble[i].spriteName = $"icon_event_time{(i + 1) * 2}h_on";
			}
			else
			{
				bShow = false;
				spMyHourDot[i].spriteName = "icon_gauge_nor";
				spMyHourDot[i].width = 39;
				spMyHourDot[i].height = 39;
				spAddItemBubble[i].spriteName = $"icon_event_time{(i + 1) * 2}h_nor";
			}
			RewardItem[i].SetItem(cmd_HorseRace_ConnectionTimeEventInfo_Ans.vecRewardHours[i], cmd_HorseRace_ConnectionTimeEventInfo_Ans.vecRewardTypes[i], cmd_HorseRace_ConnectionTimeEventInfo_Ans.vecRewardValues[i], bShow, cmd_HorseRace_ConnectionTimeEventInfo_Ans.vecReceivedStates[i]);
		}
	}

	public void OnClickGetReward(TimeonlineEventItem item)
	{
		// Unity's null check: if the item is missing, no request is sent.
		if ((bool)item)
		{
			MonoSingleton<SendPacketProcessing>.Inst.Cmd_HorseRace_ConnectionTimeReward_Req(item.GetHour());
		}
	}
}
